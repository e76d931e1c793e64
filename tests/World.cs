using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as Unity runs it, started once for all tests: one scene object with Game and Test, and the log.
/// </summary>
static class World
{
	public static readonly List<string> Logs = new List<string>();
	public static readonly GameObject Main = new GameObject("Main");

	static World()
	{
		Application.logMessageReceived += (message, stackTrace, type) => Logs.Add(message);
		Main.AddComponent<Game>();
		Main.AddComponent<Module.Test>();
		Frames();
	}

	/// <summary>
	/// Two frames: the first delivers the answers posted to the game, the second runs what they queued on the loop.
	/// </summary>
	public static void Frames()
	{
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// What the game logs while it does the given work and the frames after it.
	/// </summary>
	public static List<string> Logged(Action work)
	{
		int from = Logs.Count;
		work();
		Frames();
		return Logs.GetRange(from, Logs.Count - from);
	}

	public static EventHandle Listener { get { return UnityEngine.Object.FindObjectsOfType<EventHandle>()[0]; } }
}
