/*
 * Keeps released instances in one stack per type, through the generic Free<T>. Acquire returns the
 * most recently released instance and builds a new one only when that stack is empty.
 */
using System.Collections.Generic;

/// <summary>
/// 对象池，按类型保存释放的实例
/// </summary>
public static class Pool
{
	private static class Free<T>
	{
		public static readonly Stack<T> items = new Stack<T>();
	}

	/// <summary>
	/// 先取回释放的实例，没有时才新建
	/// </summary>
	public static T Acquire<T>() where T : new()
	{
		return Free<T>.items.Count > 0 ? Free<T>.items.Pop() : new T();
	}

	public static void Release<T>(T obj)
	{
		Free<T>.items.Push(obj);
	}
}
