/*
 * Scene entry behaviour. On its first frame it keeps its object across scene loads, passes each
 * sceneLoaded on to OnSceneLoad, initialises GA, SDK and Ad in that order, and adds EventHandle.
 * On every frame it runs the TinyMUD loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏入口
/// </summary>
public class Game : MonoBehaviour
{
	/// <summary>
	/// 每次场景加载完成时触发
	/// </summary>
	public static event System.Action OnSceneLoad;

	private void Start()
	{
		DontDestroyOnLoad(gameObject);
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			if (OnSceneLoad != null)
				OnSceneLoad();
		};

		Module.GA.Init();
		Module.SDK.Init();
		Module.Ad.Init();
		gameObject.AddComponent<EventHandle>();
	}

	private void Update()
	{
		TinyMUD.Loop.Run();
	}
}
