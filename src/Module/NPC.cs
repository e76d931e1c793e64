/*
 * Builds pooled NPC actors, parents live ones under a persistent "NPC" root and moves released
 * ones under an inactive "FreeNPC" root before returning them to the pool. Create calls GetDefine
 * to resolve the definition for resid, so GetDefine must be assigned before the first Create.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Module
{
	[Export(Export = Export.Sealed)]
	public class NPC : GameActor
	{
		private static int layer = 0;
		private static Transform Actors = null;
		private static Transform FreeActors = null;

		public static DefineFind GetDefine;
		private static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		[NotExport]
		public NPC()
		{
			if (Actors == null)
			{
				GameObject actor = new GameObject("NPC");

				Object.DontDestroyOnLoad(actor);
				Actors = actor.transform;
			}

			transform.parent = Actors;
			gameObject.layer = Layer;
		}

		/// <summary>
		/// A cached value of 0 means the layer has not been looked up yet, so the name lookup runs
		/// once.
		/// </summary>
		public static int Layer { get { if (layer == 0) layer = LayerMask.NameToLayer("NPC"); return layer; } }
		public int Define { get; private set; }

		public static NPC Create(int id, int resid)
		{
			var npc = Pool.Acquire<NPC>();
			npc.transform.parent = Actors;

			npc.Define = resid;
			npc.define = GetDefine(resid);
			npc.Load(id);

			string name;

			// Names are cached per resid, so resid 7 always reuses one "NPC - 7" string.
			if (!names.TryGetValue(resid, out name))
			{
				name = string.Format("NPC - {0}", resid);
				names.Add(resid, name);
			}

			npc.gameObject.name = name;

			return npc;
		}

		protected override void Release()
		{
			if (FreeActors == null)
			{
				GameObject actor = new GameObject("FreeNPC");

				Object.DontDestroyOnLoad(actor);
				// Released actors sit under an inactive root, which keeps them hidden while
				// pooled.
				actor.SetActive(false);
				FreeActors = actor.transform;
			}

			transform.parent = FreeActors;
			Pool.Release(this);
		}
	}
}
