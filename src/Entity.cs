/*
 * Wraps a GameObject whose Display child is loaded from Resources, either at once or on a later
 * loop run. With no callback, Create loads the display before returning. With a callback, the load
 * and the callback are queued on TinyMUD.Loop, so Display stays null until Game.Update runs the
 * loop. Destroy clears both references.
 */
using Module;
using UnityEngine;

/// <summary>
/// 实体：自身的场景对象，其下挂着由资源加载的显示对象
/// </summary>
public class Entity<T>
	where T : Entity<T>, new()
{
	public GameObject gameObject { get; private set; }
	public GameObject Display { get; private set; }

	/// <summary>
	/// 创建实体；没有回调时立即加载显示对象，否则在循环中加载后回调
	/// </summary>
	/// <param name="path">资源路径</param>
	/// <param name="position">相对位置</param>
	/// <param name="rotation">朝向</param>
	/// <param name="onload">加载完成回调</param>
	public static T Create(string path, Vector3 position, Quaternion rotation, Work onload = null)
	{
		T entity = new T();
		entity.gameObject = new GameObject(path);
		entity.gameObject.transform.localPosition = position;
		entity.gameObject.transform.localRotation = rotation;

		if (onload == null)
			entity.load(path);
		else
			TinyMUD.Loop.Idle(() =>
			{
				// 加载前已销毁的实体不再加载
				if (entity.gameObject != null)
				{
					// The gameObject check above stops a queued load for an entity destroyed in
					// the meantime, because Destroy sets gameObject to null.
					entity.load(path);
					onload();
				}
			});

		return entity;
	}

	private void load(string path)
	{
		Display = Resources.Load<GameObject>(path);
		Display.transform.parent = gameObject.transform;
	}

	public void Destroy()
	{
		// DestroyImmediate also destroys the child objects, and the loaded display is one of them.
		Object.DestroyImmediate(gameObject);
		gameObject = null;
		Display = null;
	}
}
