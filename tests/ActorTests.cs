/*
 * Checks actors against a Define that records its calls. The tests cover NPC and Player names,
 * parents and layers, the Load-then-Birth order, the copied speeds, model loading both at once and
 * on the loop, pooling on Destroy with reuse by the next Create, a single main player, and
 * switching effects by child path. Use first runs two frames, so queued work from earlier tests is
 * finished, and then points both GetDefine hooks at a fresh define.
 */
using System.Collections.Generic;
using Module;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ActorTests
{
	/// <summary>
	/// A script's define, recording what the actor calls; a loaded display gets an "Effect" child as its art would.
	/// </summary>
	private class Define : GameActor.Define
	{
		public readonly List<string> Calls = new List<string>();
		/// <summary>
		/// Block is what the block property reports: true makes the model load inside Create, and
		/// false leaves the load to the loop.
		/// </summary>
		public bool Block = true;

		public void Birth(Actor actor)
		{
			Calls.Add("Birth");
		}

		public void Death(Actor actor)
		{
			Calls.Add("Death");
		}

		public void Load(Actor actor, Model model)
		{
			Calls.Add("Load");
			// The null check keeps Load from failing while no display is loaded yet.
			if (model.Display != null)
				new GameObject("Effect").AddComponent<ParticleSystem>().transform.parent = model.Display.transform;
		}

		public bool block { get { return Block; } }
		public string model { get { return "Models/Hero"; } }
		public string animation { get { return "run"; } }
		public float runspeed { get { return 5; } }
		public float walkspeed { get { return 2; } }
		public float radius { get { return 0.5f; } }
		public float volume { get { return 3; } }
	}

	private static Define Use(bool block = true)
	{
		World.Frames();
		Define define = new Define { Block = block };
		NPC.GetDefine = resid => define;
		Player.GetDefine = resid => define;
		return define;
	}

	[Fact]
	public void NpcCreateLoadsItsModelAndIsBorn()
	{
		Define define = Use();

		NPC npc = NPC.Create(1, 7);

		Assert.Equal("NPC - 7", npc.gameObject.name);
		Assert.Equal("NPC", npc.transform.parent.gameObject.name);
		Assert.Equal(LayerMask.NameToLayer("NPC"), npc.gameObject.layer);
		Assert.Equal(new[] { "Load", "Birth" }, define.Calls);
		// These are the define's values 5, 2, 0.5 and 3, copied through the ref parameters of
		// OnLoad.
		Assert.Equal(new[] { 5f, 2f, 0.5f, 3f }, new[] { npc.RunSpeed, npc.WalkSpeed, npc.Radius, npc.Volume });
		Assert.NotNull(npc.Model.Display);
		// Playing is already "run" because Actor.Load calls PlayState once OnLoad has returned.
		Assert.Equal("run", npc.Model.Playing);
	}

	[Fact]
	public void NonBlockingModelLoadsOnTheLoopAndThenPlays()
	{
		Use(false);

		NPC npc = NPC.Create(2, 8);
		// When block is false, the display is only queued, so it is still null right after Create.
		Assert.Null(npc.Model.Display);
		World.Frames();

		// The display's parent is the model object, and that object's parent is the NPC's
		// transform.
		Assert.Same(npc.transform, npc.Model.Display.transform.parent.parent);
		Assert.Equal("run", npc.Model.Playing);
	}

	[Fact]
	public void DestroyedNpcIsPooledAndShownAgainByTheNextCreate()
	{
		Define define = Use();
		NPC npc = NPC.Create(3, 9);

		npc.Destroy();
		// Index 2 is checked because Load and Birth already fill indexes 0 and 1.
		Assert.Equal("Death", define.Calls[2]);
		Assert.Equal("FreeNPC", npc.transform.parent.gameObject.name);
		// A pooled NPC hangs under FreeNPC and is inactive in the hierarchy.
		Assert.False(npc.gameObject.activeInHierarchy);

		Assert.Same(npc, NPC.Create(4, 9));
		// The reused instance takes the new id, 4.
		Assert.Equal(4, npc.Id);
		Assert.Equal("NPC", npc.transform.parent.gameObject.name);
		Assert.True(npc.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PooledPlayerForgetsTheEffectsOfItsOldModel()
	{
		Use();
		Player player = Player.Create(5, 10);
		player.Active("Effect", true);
		Assert.Equal("Player - 10", player.gameObject.name);
		Assert.Equal(LayerMask.NameToLayer("Player"), player.gameObject.layer);

		player.Destroy();
		Assert.Equal("FreePlayer", player.transform.parent.gameObject.name);
		Assert.Same(player, Player.Create(6, 10));
		Assert.Equal("Player", player.transform.parent.gameObject.name);
		player.Active("Effect", false);

		// The new model has its own Effect child, so this shows that Active reaches the current
		// display and not the old one's.
		Assert.False(player.Model.Display.transform.Find("Effect").gameObject.activeSelf);
	}

	[Fact]
	public void LoadMainKeepsOneMainPlayerWithTheOnlyListener()
	{
		Use();
		new GameObject("Camera").AddComponent<AudioListener>();
		Player first = Player.LoadMain(7, 11);

		Player second = Player.LoadMain(8, 11);

		Assert.Same(second, Player.Main);
		Assert.Equal("MainPlayer", second.gameObject.name);
		// A second LoadMain destroys the first main player's GameObject.
		Assert.DoesNotContain(first.gameObject, Object.FindObjectsOfType<GameObject>());
		// The camera's listener is gone too, so the main player holds the only AudioListener.
		Assert.Same(second.gameObject, Assert.Single(Object.FindObjectsOfType<AudioListener>()).gameObject);
	}

	[Fact]
	public void EffectsSwitchByChildPathAndPlayEffectRestartsTheParticles()
	{
		Use();
		Player player = Player.Create(9, 12);
		GameObject effect = player.Model.Display.transform.Find("Effect").gameObject;

		player.Active("Effect", false);
		Assert.False(effect.activeSelf);
		player.PlayEffect("Effect");

		Assert.True(effect.activeSelf);
		Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
		// A missing path makes Transform.Find return null, and Active then throws
		// NullReferenceException.
		Assert.Throws<System.NullReferenceException>(() => player.Active("Missing", true));
	}
}
