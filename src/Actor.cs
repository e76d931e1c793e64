/*
 * Base for scene characters that own a GameObject named after their runtime type. Load asks the
 * subclass's OnLoad for a Model and the speed, radius and volume values, parents the model under
 * the actor, plays its movement and then calls OnBirth. Destroy calls OnDeath, destroys and drops
 * the model, then calls Release; the actor's own GameObject is kept, so a released actor can be
 * loaded again.
 */
using UnityEngine;

/// <summary>
/// 角色基类：拥有自己的场景对象，加载模型后诞生，销毁时死亡并释放
/// </summary>
public abstract class Actor
	: Object
{
	public readonly GameObject gameObject;

	protected Actor()
	{
		gameObject = new GameObject(GetType().Name);
	}

	public Transform transform { get { return gameObject.transform; } }
	public int Id { get; private set; }
	public Model Model { get; private set; }
	public float RunSpeed { get; private set; }
	public float WalkSpeed { get; private set; }
	public float Radius { get; private set; }
	public float Volume { get; private set; }

	/// <summary>
	/// 加载模型并挂在角色下，然后诞生
	/// </summary>
	public void Load(int id)
	{
		Id = id;

		float runspeed = 0, walkspeed = 0, radius = 0, volume = 0;
		// The four values start at zero and keep zero for any one that OnLoad leaves untouched.
		Model = OnLoad(Vector3.zero, Quaternion.identity, ref runspeed, ref walkspeed, ref radius, ref volume);
		RunSpeed = runspeed;
		WalkSpeed = walkspeed;
		Radius = radius;
		Volume = volume;
		// Reparenting the model's own object after OnLoad puts the model, and its display once
		// loaded, under the actor's transform.
		Model.gameObject.transform.parent = transform;

		// 同步加载时模型在 OnLoad 返回前就已加载，在此补播
		PlayState();
		OnBirth();
	}

	/// <summary>
	/// 死亡，丢弃模型，然后释放
	/// </summary>
	public void Destroy()
	{
		OnDeath();
		Model.Destroy();
		Model = null;
		// Release runs last, after the model is already null, so an actor handed back for reuse
		// carries no old model.
		Release();
	}

	/// <summary>
	/// 在已加载的模型上播放当前的运动
	/// </summary>
	protected void PlayState()
	{
		if (Model != null)
			Model.Play();
	}

	protected abstract Model OnLoad(Vector3 position, Quaternion rotation, ref float runspeed, ref float walkspeed, ref float radius, ref float volume);
	protected abstract void OnBirth();
	protected abstract void OnDeath();
	protected abstract void Release();
}
