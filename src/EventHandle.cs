/*
 * Receives QuickSDK callbacks, logs each one, and forwards account events to Module.SDK. On login
 * and account-switch success it passes a query-style string with the token, the uid and the SDK's
 * channel type. Login failure and logout are forwarded with no data. Payment results are only
 * logged, and exit success asks the SDK to quit the game.
 */
using UnityEngine;

/// <summary>
/// 事件监听者
/// </summary>
public class EventHandle
	: quicksdk.QuickSDKListener
{
	private void Start()
	{
		// Registers this instance with the SDK singleton, so its callbacks reach this listener
		// only after this runs.
		quicksdk.QuickSDK.getInstance().setListener(this);
	}

	public override void onInitSuccess()
	{
		Log.Debug("QuickSDKListener.onInitSuccess");
	}

	public override void onInitFailed(quicksdk.ErrorMsg errMsg)
	{
		Log.Debug("QuickSDKListener.onInitFailed:" + errMsg.errMsg);
	}

	public override void onLoginSuccess(quicksdk.UserInfo userInfo)
	{
		Log.Debug("QuickSDKListener.onLoginSuccess:uid=" + userInfo.uid);

		// Example: token "t1" and uid "42" give "token=t1&uid=42&channel_code=" followed by the
		// channel type.
		string data = string.Format("token={0}&uid={1}&channel_code={2}"
			, userInfo.token
			, userInfo.uid
			, quicksdk.QuickSDK.getInstance().channelType()
			);

		Module.SDK.OnLogin(data);
	}

	public override void onLoginFailed(quicksdk.ErrorMsg errMsg)
	{
		Log.Debug("QuickSDKListener.onLoginFailed:" + errMsg.errMsg);

		Module.SDK.OnLoginFail();
	}

	public override void onSwitchAccountSuccess(quicksdk.UserInfo userInfo)
	{
		Log.Debug("QuickSDKListener.onSwitchAccountSuccess:uid=" + userInfo.uid);

		string data = string.Format("token={0}&uid={1}&channel_code={2}"
			, userInfo.token
			, userInfo.uid
			, quicksdk.QuickSDK.getInstance().channelType()
			);

		Module.SDK.CallOnSwitchAccount(data);
	}

	public override void onLogoutSuccess()
	{
		Log.Debug("QuickSDKListener.onLogoutSuccess");

		Module.SDK.CallOnLogout();
	}

	/// <summary>
	/// Payment outcomes are not forwarded anywhere; only the order id is logged.
	/// </summary>
	public override void onPaySuccess(quicksdk.PayResult payResult)
	{
		Log.Debug("QuickSDKListener.onPaySuccess:" + payResult.cpOrderId);
	}

	public override void onPayCancel(quicksdk.PayResult payResult)
	{
		Log.Debug("QuickSDKListener.onPayCancel:" + payResult.cpOrderId);
	}

	public override void onPayFailed(quicksdk.PayResult payResult)
	{
		Log.Debug("QuickSDKListener.onPayFailed:" + payResult.cpOrderId);
	}

	public override void onExitSuccess()
	{
		Log.Debug("QuickSDKListener.onExitSuccess");
		quicksdk.QuickSDK.getInstance().exitGame();
	}
}
