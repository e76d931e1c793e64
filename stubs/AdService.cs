// Stand-in for the channel's rewarded-ad service: no ad network is here, so a shown ad counts as watched on the
// next frame.
using System;
using UnityEngine;

public static class AdService
{
	private static bool started;

	public static void Init()
	{
		started = true;
		Debug.Log("AdService.Init");
	}

	public static void ShowRewarded(Action onWatched)
	{
		if (!started)
		{
			Debug.LogError("AdService not started");
			return;
		}

		Debug.Log("AdService.ShowRewarded");
		Host.Post(onWatched);
	}
}
