// Stand-in for the TalkingData game analytics SDK: no analytics server is here, so it logs what it would send.
using UnityEngine;

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
		Debug.Log("TalkingDataGA.OnStart:" + appId + " " + channelId);
	}
}

public class TDGAAccount
{
	private string id;

	public static TDGAAccount SetAccount(string accountId)
	{
		TDGAAccount account = new TDGAAccount { id = accountId };
		account.send("SetAccount", accountId);
		return account;
	}

	public void SetAccountName(string accountName)
	{
		send("SetAccountName", accountName);
	}

	public void SetAccountType(AccountType type)
	{
		send("SetAccountType", type);
	}

	public void SetLevel(int level)
	{
		send("SetLevel", level);
	}

	public void SetGameServer(string gameServer)
	{
		send("SetGameServer", gameServer);
	}

	private void send(string what, object value)
	{
		Debug.Log("TDGAAccount." + what + ":" + id + " " + value);
	}
}
