/// <summary>
/// 日志，输出到 Unity 控制台
/// </summary>
public static class Log
{
	public static void Debug(string message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void Error(string message)
	{
		UnityEngine.Debug.LogError(message);
	}
}
