/*
 * Checks what the first frames and a scene load leave behind: the SDK is installed, a single
 * EventHandle exists, the channel's init answer is logged, OnSceneLoad fires once, the kept Main
 * object survives and an unkept root is destroyed.
 */
using Module;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class StartTests
{
	[Fact]
	public void StartInitialisesModulesAndSceneLoadKeepsTheRoots()
	{
		World.Frames();
		// Late is a root never marked with DontDestroyOnLoad, so LoadScene destroys it.
		GameObject late = new GameObject("Late");
		int loads = 0;
		Game.OnSceneLoad += () => ++loads;

		SceneManager.LoadScene("Next");
		World.Frames();

		Assert.True(SDK.Installed);
		Assert.Single(Object.FindObjectsOfType<EventHandle>());
		Assert.Contains("QuickSDKListener.onInitSuccess", World.Logs);
		// Only this test's handler counts, and the single LoadScene raises it once.
		Assert.Equal(1, loads);
		Assert.Contains(World.Main, Object.FindObjectsOfType<GameObject>());
		Assert.DoesNotContain(late, Object.FindObjectsOfType<GameObject>());
	}
}
