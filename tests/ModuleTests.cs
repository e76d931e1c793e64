/*
 * Checks analytics, rewarded ads and the setting text through the World harness. The tests cover
 * the account reports logged in call order, the errors logged when no account is set, the reward
 * arriving only after frames, and the setting matching the file shipped beside the build.
 */
using System;
using System.IO;
using Module;
using Xunit;

public class ModuleTests
{
	[Fact]
	public void AnalyticsStartsWithTheCustomIdsAndReportsTheAccount()
	{
		var logs = World.Logged(() =>
		{
			GA.SetAccount("acc1");
			GA.SetAccountName("hero");
			GA.SetAccountType(AccountType.REGISTERED);
			GA.SetLevel(7);
			GA.SetGameServer("s1");
		});

		// The whole log is searched, not logs, because OnStart was logged when Game.Start ran,
		// before this test.
		Assert.Contains("TalkingDataGA.OnStart:" + Custom.GAAppId + " " + Custom.GAChannelId, World.Logs);
		Assert.Equal(new[] { "TDGAAccount.SetAccount:acc1 acc1", "TDGAAccount.SetAccountName:acc1 hero", "TDGAAccount.SetAccountType:acc1 REGISTERED",
			"TDGAAccount.SetLevel:acc1 7", "TDGAAccount.SetGameServer:acc1 s1" }, logs);
	}

	[Fact]
	public void AnalyticsWithoutAccountLogsAnErrorAndSendsNothing()
	{
		GA.SetAccount("acc2");
		// Once the account is cleared, each later call only logs the error account == null.
		GA.Clear();

		var logs = World.Logged(() =>
		{
			GA.SetAccountName("hero");
			GA.SetAccountType(AccountType.ANONYMOUS);
			GA.SetLevel(1);
			GA.SetGameServer("s1");
		});

		Assert.Equal(new[] { "account == null", "account == null", "account == null", "account == null" }, logs);
	}

	[Fact]
	public void RewardedAdCallsBackOnceWhenWatched()
	{
		World.Frames();
		int rewards = 0;

		Ad.ShowAd(() => ++rewards);
		// No reward yet: the watched answer is posted for the end of the next frame.
		Assert.Equal(0, rewards);
		World.Frames();

		Assert.Equal(1, rewards);
	}

	[Fact]
	public void SettingIsTheShippedResource()
	{
		Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Setting.txt")), SettingFile.GetString());
	}
}
