/*
 * Wraps AdService: Init sets it up, and ShowAd plays a rewarded ad that invokes the caller's
 * callback.
 */
using UnityEngine;

namespace Module
{
	/// <summary>
	/// 广告模块
	/// </summary>
	[Export]
	public static class Ad
	{
		[NotExport]
		public static void Init()
		{
			AdService.Init();
		}

		public delegate void RewardCallback();

		public static void ShowAd(RewardCallback callback)
		{
			AdService.ShowRewarded(callback.Invoke);
		}
	}
}
