// Stand-in for QuickSDK, the channel SDK (sign-in, billing, role reports). No channel is here: it signs in the
// account that the host sets, answers every payment unpaid and logs the role reports. Like the real one, it
// answers the listener on a later frame, never inside the call.
using System;
using UnityEngine;

namespace quicksdk
{
	public class ErrorMsg
	{
		public string errMsg;
	}

	public class UserInfo
	{
		public string uid;
		public string token;
	}

	public class PayResult
	{
		public string cpOrderId;
	}

	public class OrderInfo
	{
		public string goodsID, goodsName, goodsDesc, quantifier, cpOrderID, extrasParams;
		public int count;
		public double amount, price;
	}

	public class GameRoleInfo
	{
		public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel, roleCreateTime;
		public string gameRoleGender, gameRolePower, partyId, professionId, profession, partyRoleId, partyRoleName, friendlist;
	}

	public abstract class QuickSDKListener : MonoBehaviour
	{
		public abstract void onInitSuccess();
		public abstract void onInitFailed(ErrorMsg errMsg);
		public abstract void onLoginSuccess(UserInfo userInfo);
		public abstract void onLoginFailed(ErrorMsg errMsg);
		public abstract void onSwitchAccountSuccess(UserInfo userInfo);
		public abstract void onLogoutSuccess();
		public abstract void onPaySuccess(PayResult payResult);
		public abstract void onPayCancel(PayResult payResult);
		public abstract void onPayFailed(PayResult payResult);
		public abstract void onExitSuccess();
	}

	public class QuickSDK
	{
		private static readonly QuickSDK instance = new QuickSDK();
		private QuickSDKListener listener;

		/// <summary>
		/// The account that the user types into the channel's sign-in; null when none is typed.
		/// </summary>
		public string account;

		public static QuickSDK getInstance()
		{
			return instance;
		}

		public void setListener(QuickSDKListener listener)
		{
			this.listener = listener;
			Host.Post(listener.onInitSuccess);
		}

		public void login()
		{
			if (account == null)
			{
				Host.Post(() => listener.onLoginFailed(new ErrorMsg { errMsg = "no account" }));
				return;
			}

			UserInfo user = new UserInfo { uid = account, token = Guid.NewGuid().ToString("N") };
			Host.Post(() => listener.onLoginSuccess(user));
		}

		public void logout()
		{
			Host.Post(listener.onLogoutSuccess);
		}

		public void pay(OrderInfo order, GameRoleInfo role)
		{
			Debug.Log(string.Format("QuickSDK.pay:{0} amount={1} count={2}", order.cpOrderID, order.amount, order.count));
			report("pay", role);
			Host.Post(() => listener.onPayFailed(new PayResult { cpOrderId = order.cpOrderID }));
		}

		public void createRole(GameRoleInfo role)
		{
			report("createRole", role);
		}

		public void enterGame(GameRoleInfo role)
		{
			report("enterGame", role);
		}

		public void updateRole(GameRoleInfo role)
		{
			report("updateRole", role);
		}

		private void report(string what, GameRoleInfo role)
		{
			Debug.Log(string.Format("QuickSDK.{0}:{1} {2} {3}", what, role.gameRoleID, role.gameRoleName, role.gameRoleLevel));
		}

		public void exit()
		{
			Host.Post(listener.onExitSuccess);
		}

		public void exitGame()
		{
			Debug.Log("QuickSDK.exitGame");
		}

		/// <summary>
		/// The channel's code: 0, no channel.
		/// </summary>
		public int channelType()
		{
			return 0;
		}

		public bool isChannelHasExitDialog()
		{
			return false;
		}
	}
}
