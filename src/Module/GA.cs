/*
 * Sends game analytics to TalkingData. Init starts it with the app and channel ids from Custom.
 * SetAccount stores the returned account, and every other setter needs that account. If it is
 * null, for example before SetAccount or after Clear, a setter logs an error and does nothing.
 */
namespace Module
{
	/// <summary>
	/// 游戏分析
	/// </summary>
	[Export]
	public static class GA
	{
		[NotExport]
		public static void Init()
		{
			TalkingDataGA.OnStart(Custom.GAAppId, Custom.GAChannelId);
		}

		public static void Clear()
		{
			account = null;
		}

		public static void SetAccount(string accountId)
		{
			account = TDGAAccount.SetAccount(accountId);
		}

		public static void SetAccountName(string accountName)
		{
			if (account == null)
			{
				Log.Error("account == null");
				return;
			}

			account.SetAccountName(accountName);
		}

		public static void SetAccountType(AccountType type)
		{
			if (account == null)
			{
				Log.Error("account == null");
				return;
			}

			account.SetAccountType(type);
		}

		public static void SetLevel(int level)
		{
			if (account == null)
			{
				Log.Error("account == null");
				return;
			}

			account.SetLevel(level);
		}

		public static void SetGameServer(string gameServer)
		{
			if (account == null)
			{
				Log.Error("account == null");
				return;
			}

			account.SetGameServer(gameServer);
		}

		/// <summary>
		/// Shared by all setters; it is null until SetAccount runs and null again after Clear.
		/// </summary>
		private static TDGAAccount account = null;
	}
}
