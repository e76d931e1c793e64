/*
 * Builds pooled Player actors the same way as NPC, and also keeps one main player that LoadMain
 * creates directly rather than taking from the pool. Each new main player takes over the scene's
 * audio listener. Effect objects are looked up by name under the model's display transform and
 * cached per instance. The cache is cleared on release, because a pooled instance may later load a
 * different model.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Module
{
	[Export(Export = Export.Sealed)]
	public class Player : GameActor
	{
		private static int layer = 0;
		private static Transform Actors = null;
		private static Transform FreeActors = null;

		public static DefineFind GetDefine;
		private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		private static Player main = null;
		private readonly Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();

		[NotExport]
		public Player()
		{
			if (Actors == null)
			{
				GameObject actor = new GameObject("Player");

				Object.DontDestroyOnLoad(actor);
				Actors = actor.transform;
			}

			transform.parent = Actors;
			gameObject.layer = Layer;
		}

		public static Player Main { get { return main; } }

		public static Player LoadMain(int id, int resid)
		{
			// The previous main player is destroyed before the new one is built, so at most one
			// exists at a time.
			if (main != null)
				main.Destroy();

			main = new MainPlayer();
			main.Define = resid;
			main.define = GetDefine(resid);
			main.Load(id);
			main.gameObject.name = "MainPlayer";

			return main;
		}

		public static int Layer { get { if (layer == 0) layer = LayerMask.NameToLayer("Player"); return layer; } }
		public int Define { get; private set; }

		public void Active(string name, bool active)
		{
			GameObject go;

			if (!effects.TryGetValue(name, out go))
			{
				// Transform.Find resolves the name relative to the display, so a slash-separated
				// child path works. A missing child makes this line throw.
				go = Model.Display.transform.Find(name).gameObject;
				effects.Add(name, go);
			}

			go.SetActive(active);
		}

		public void PlayEffect(string name)
		{
			GameObject go;

			if (!effects.TryGetValue(name, out go))
			{
				go = Model.Display.transform.Find(name).gameObject;
				effects.Add(name, go);
			}

			go.SetActive(true);

			ParticleSystem ps = go.GetComponent<ParticleSystem>();

			if (ps != null)
			{
				// Stopping before playing restarts the particle effect from the beginning, even if
				// it is still running.
				ps.Stop();
				ps.Play();
			}
		}

		public static Player Create(int id, int resid)
		{
			var player = Pool.Acquire<Player>();
			player.transform.parent = Actors;

			player.Define = resid;
			player.define = GetDefine(resid);
			player.Load(id);

			string name;

			if (!names.TryGetValue(resid, out name))
			{
				name = string.Format("Player - {0}", resid);
				names.Add(resid, name);
			}

			player.gameObject.name = name;

			return player;
		}

		protected override void Release()
		{
			if (FreeActors == null)
			{
				GameObject actor = new GameObject("FreePlayer");

				Object.DontDestroyOnLoad(actor);
				actor.SetActive(false);
				FreeActors = actor.transform;
			}

			transform.parent = FreeActors;

			// The cached objects belong to the current model's display, so they must not survive
			// into the instance's next use.
			effects.Clear();

			Pool.Release(this);
		}

		private class MainPlayer : Player
		{
			public MainPlayer()
			{
				// Every existing AudioListener is removed first, leaving the main player's
				// listener as the only one in the scene.
				var listeners = FindObjectsOfType<AudioListener>();

				for (int i = 0; i < listeners.Length; ++i)
					DestroyImmediate(listeners[i]);

				gameObject.AddComponent<AudioListener>();
				gameObject.name = "Main";
			}

			protected override void Release()
			{
				// The main player is destroyed outright instead of pooled, and Main becomes null.
				DestroyImmediate(gameObject);
				main = null;
			}
		}
	}
}
