/*
 * Checks the SDK module against the channel's listener and its logs. The tests cover the login
 * token and failure, the awaited login, account switch, logout, payment answers, the create, enter
 * and update order of role reports, and exit. Login runs two frames first, so earlier answers are
 * spent, and two after, so the new answer and its loop work are done.
 */
using System.Collections.Generic;
using Module;
using quicksdk;
using Xunit;

public class SDKTests
{
	private static Dictionary<string, string> Role(string id)
	{
		return new Dictionary<string, string> { { "roleId", id }, { "roleName", "hero" }, { "roleLevel", "3" }, { "createTime", "100" } };
	}

	private static string Login(string account)
	{
		World.Frames();
		QuickSDK.getInstance().account = account;
		// The "none" starting value tells a missing answer apart from a null answer on failure.
		string answer = "none";
		SDK.Login(token => answer = token);
		World.Frames();
		return answer;
	}

	[Fact]
	public void LoginAnswersTheChannelsTokenData()
	{
		string answer = Login("alice");

		// The token is 32 lowercase hex digits, the uid is the account, and channel_code is the
		// channel type, 0.
		Assert.Matches("^token=[0-9a-f]{32}&uid=alice&channel_code=0$", answer);
		Assert.Equal(answer, SDK.Token);
	}

	[Fact]
	public void FailedLoginAnswersNull()
	{
		// With a null account the channel answers onLoginFailed, which gives a null answer and a
		// null token.
		Assert.Null(Login(null));
		Assert.Null(SDK.Token);
	}

	[Fact]
	public void AwaitedLoginCompletesOnlyAfterTheLoopRan()
	{
		World.Frames();
		QuickSDK.getInstance().account = "bob";
		Asyncable login = SDK.Login();

		UnityEngine.Host.Frame();
		// The first frame only delivers the login answer; the loop work it queues finishes in the
		// second frame.
		Assert.False(login.Completed);
		UnityEngine.Host.Frame();

		Assert.True(login.Completed);
		Assert.Contains("&uid=bob&", SDK.Token);
	}

	[Fact]
	public void SwitchAccountRaisesTheEventAndEntersGameAgain()
	{
		SDK.SetRoleInfo(Role("r1"), false);
		string switched = null;
		SDK.OnSwitchAccount += token => switched = token;

		var logs = World.Logged(() =>
		{
			// The switch is delivered synchronously by calling the listener as the channel would.
			World.Listener.onSwitchAccountSuccess(new UserInfo { uid = "carol", token = "t1" });
			SDK.SetRoleInfo(Role("r2"), false);
		});

		Assert.Equal("token=t1&uid=carol&channel_code=0", switched);
		Assert.Equal(switched, SDK.Token);
		// After the switch, SetRoleInfo with false reports entering the game again instead of an
		// update.
		Assert.Contains("QuickSDK.enterGame:r2 hero 3", logs);
	}

	[Fact]
	public void LogoutRaisesTheEventAndDropsTheToken()
	{
		Login("dave");
		bool loggedOut = false;
		SDK.OnLogout += () => loggedOut = true;

		var logs = World.Logged(SDK.Logout);

		Assert.Contains("QuickSDKListener.onLogoutSuccess", logs);
		Assert.True(loggedOut);
		Assert.Null(SDK.Token);
	}

	[Fact]
	public void PaySendsOrderAndRoleAndIsAnsweredUnpaid()
	{
		var order = Role("r3");
		order.Add("orderId", "o1");
		order.Add("productId", "gems");
		order.Add("productName", "60 gems");
		order.Add("price", "6");
		var free = Role("r3");
		// This order has no price, so it is sent with amount 0.
		free.Add("orderId", "o2");

		var logs = World.Logged(() =>
		{
			SDK.Pay(order);
			SDK.Pay(free);
		});

		// Both pay reports are logged inside the calls, and both failure answers arrive together
		// at the frame that follows.
		Assert.Equal(new[] { "QuickSDK.pay:o1 amount=6 count=1", "QuickSDK.pay:r3 hero 3", "QuickSDK.pay:o2 amount=0 count=1", "QuickSDK.pay:r3 hero 3",
			"QuickSDKListener.onPayFailed:o1", "QuickSDKListener.onPayFailed:o2" }, logs);
	}

	[Fact]
	public void RoleReportsCreateThenEnterThenUpdateAndStartOverAfterLogout()
	{
		// Logging out first resets the role-report state, so the next true call reports a
		// creation.
		World.Logged(SDK.Logout);

		var logs = World.Logged(() =>
		{
			SDK.SetRoleInfo(Role("r4"), true);
			SDK.SetRoleInfo(Role("r4"), false);
			SDK.SetRoleInfo(Role("r4"), false);
			SDK.Logout();
		});
		logs.AddRange(World.Logged(() => SDK.SetRoleInfo(Role("r4"), false)));

		Assert.Equal(new[] { "QuickSDK.createRole:r4 hero 3", "QuickSDK.enterGame:r4 hero 3", "QuickSDK.updateRole:r4 hero 3",
			"QuickSDKListener.onLogoutSuccess", "QuickSDK.enterGame:r4 hero 3" }, logs);
	}

	[Fact]
	public void ExitReachesTheChannelAndEndsTheGame()
	{
		Assert.Equal(QuickSDK.getInstance().isChannelHasExitDialog(), SDK.CustomExit);

		var logs = World.Logged(SDK.Exit);

		// The exit answer comes first, and then the game is ended.
		Assert.Equal(new[] { "QuickSDKListener.onExitSuccess", "QuickSDK.exitGame" }, logs);
	}
}
