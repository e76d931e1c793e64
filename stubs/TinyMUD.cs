// Stand-in for TinyMUD, the game framework's async and loop library, which no registry serves: an async step
// that completes when its work resumes it, and the loop's idle queue, run once a frame.
using System;
using System.Collections.Generic;

namespace TinyMUD
{
	public class Async
	{
		public bool Completed { get; private set; }

		/// <summary>
		/// Starts the work at once, handing it the action that resumes the step.
		/// </summary>
		public static Async Create(Action<Action> work)
		{
			Async async = new Async();
			work(() => async.Completed = true);
			return async;
		}
	}

	public static class Loop
	{
		private static readonly Queue<Action> idles = new Queue<Action>();

		public static void Idle(Action action)
		{
			idles.Enqueue(action);
		}

		/// <summary>
		/// Does the work queued before this run; what it queues waits for the next.
		/// </summary>
		public static void Run()
		{
			for (int n = idles.Count; n > 0; --n)
				idles.Dequeue()();
		}
	}
}
