/*
 * Wraps the QuickSDK singleton for login, logout, payment, role reporting and exit. The NotExport
 * handlers receive the SDK's results. They update Token and either hand it to the single pending
 * login callback or raise the switch-account and logout events. Role reporting keeps a flag: the
 * first non-create report after login sends enterGame, and later reports send updateRole. An
 * account switch or logout clears the flag again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Module
{
	[Export]
	public static class SDK
	{
		public static readonly string ReleaseType = "dghwz";
		public delegate void LoginCallback(string token);
		public delegate void Callback();

		public static string Token { get; private set; }

		[NotExport]
		public static void Init()
		{
			Installed = true;
		}

		public static string Type { get { return "quick"; } }
		public static bool Installed { get; private set; }

		public static bool CustomExit { get { return quicksdk.QuickSDK.getInstance().isChannelHasExitDialog(); } }
		private static LoginCallback CurrentLoginCallback;

		public static event LoginCallback OnSwitchAccount;
		public static event Callback OnLogout;

		public static void Login(LoginCallback callback)
		{
			Token = null;
			quicksdk.QuickSDK.getInstance().login();
			// Only one callback is held, so a second Login before a result replaces the first.
			CurrentLoginCallback = callback;
		}

		public static Asyncable Login()
		{
			// The returned Asyncable finishes once a login result arrives, whether it succeeded or
			// failed. Storing Token and resuming are queued through TinyMUD.Loop.Idle.
			return new Asyncable(TinyMUD.Async.Create(action =>
			{
				Login(token =>
				{
					TinyMUD.Loop.Idle(() =>
					{
						Token = token;
						action();
					});
				});
			}));
		}

		public static void Logout()
		{
			Token = null;
			quicksdk.QuickSDK.getInstance().logout();
		}

		[NotExport]
		public static void OnLogin(string token)
		{
			Token = token;

			if (CurrentLoginCallback != null)
			{
				// The callback is cleared before it runs, so it fires at most once. A new Login
				// started inside it is not wiped out afterwards.
				LoginCallback callback = CurrentLoginCallback;
				CurrentLoginCallback = null;
				callback(Token);
			}
		}

		[NotExport]
		public static void OnLoginFail()
		{
			// A failure is reported to the callback as a null token.
			Token = null;

			if (CurrentLoginCallback != null)
			{
				LoginCallback callback = CurrentLoginCallback;
				CurrentLoginCallback = null;
				callback(Token);
			}
		}

		[NotExport]
		public static void CallOnSwitchAccount(string token)
		{
			Token = token;
			// Clearing the flag makes the next SetRoleInfo for the new account send enterGame
			// again.
			RoleInfoUpdate = false;

			if (OnSwitchAccount != null)
				OnSwitchAccount(token);
		}

		[NotExport]
		public static void CallOnLogout()
		{
			Token = null;
			RoleInfoUpdate = false;

			if (OnLogout != null)
				OnLogout();
		}

		public static void Pay(Dictionary<string, string> payInfo)
		{
			string orderId = string.Empty;
			string productId = string.Empty;
			string productName = string.Empty;
			string price = string.Empty;
			string roleId = string.Empty;
			string roleLevel = string.Empty;
			string roleName = string.Empty;
			string createTime = string.Empty;

			// When a key is missing, TryGetValue sets the out variable to null, overwriting the
			// empty-string initial value.
			payInfo.TryGetValue("orderId", out orderId);
			payInfo.TryGetValue("productId", out productId);
			payInfo.TryGetValue("productName", out productName);
			payInfo.TryGetValue("price", out price);
			payInfo.TryGetValue("roleId", out roleId);
			payInfo.TryGetValue("roleLevel", out roleLevel);
			payInfo.TryGetValue("roleName", out roleName);
			payInfo.TryGetValue("createTime", out createTime);

			quicksdk.OrderInfo oinfo = new quicksdk.OrderInfo();
			quicksdk.GameRoleInfo ginfo = new quicksdk.GameRoleInfo();

			oinfo.goodsID = productId;
			oinfo.goodsName = productName;
			// A missing price converts to 0. Text that is not a number in the current culture
			// throws. For example, "6" becomes 6.0.
			oinfo.amount = Convert.ToDouble(price);
			oinfo.count = 1;
			oinfo.cpOrderID = orderId;
			oinfo.extrasParams = string.Empty;
			oinfo.price = 0.0;
			oinfo.quantifier = string.Empty;
			oinfo.goodsDesc = string.Empty;

			// Fields not supplied by the caller are sent as the constant "1".
			ginfo.gameRoleBalance = "1";
			ginfo.gameRoleID = roleId;
			ginfo.gameRoleLevel = roleLevel;
			ginfo.gameRoleName = roleName;
			ginfo.partyName = "1";
			ginfo.serverID = "1";
			ginfo.serverName = "1";
			ginfo.vipLevel = "1";
			ginfo.roleCreateTime = createTime;

			quicksdk.QuickSDK.getInstance().pay(oinfo, ginfo);
		}

		private static bool RoleInfoUpdate;

		public static void SetRoleInfo(Dictionary<string, string> roleInfo, bool isCreate)
		{
			string roleId = string.Empty;
			string roleLevel = string.Empty;
			string roleName = string.Empty;
			string createTime = string.Empty;

			roleInfo.TryGetValue("roleId", out roleId);
			roleInfo.TryGetValue("roleLevel", out roleLevel);
			roleInfo.TryGetValue("roleName", out roleName);
			roleInfo.TryGetValue("createTime", out createTime);

			quicksdk.GameRoleInfo info = new quicksdk.GameRoleInfo();

			info.gameRoleBalance = "1";
			info.gameRoleID = roleId;
			info.gameRoleLevel = roleLevel;
			info.gameRoleName = roleName;
			info.partyName = "1";
			info.serverID = "1";
			info.serverName = "1";
			info.vipLevel = "1";
			info.roleCreateTime = createTime;

			info.gameRoleGender = "1";
			info.gameRolePower = "1";
			info.partyId = "1";
			info.professionId = "1";
			info.profession = "1";
			info.partyRoleId = "1";
			info.partyRoleName = "1";
			info.friendlist = "无";

			// isCreate takes priority. Otherwise the first call sends enterGame and sets the flag,
			// and later calls send updateRole.
			if (isCreate)
				quicksdk.QuickSDK.getInstance().createRole(info);
			else if (RoleInfoUpdate)
				quicksdk.QuickSDK.getInstance().updateRole(info);
			else
			{
				quicksdk.QuickSDK.getInstance().enterGame(info);
				RoleInfoUpdate = true;
			}
		}

		public static void Exit()
		{
			quicksdk.QuickSDK.getInstance().exit();
		}
	}
}
