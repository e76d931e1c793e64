// The start: plays Unity's part (the scene object with Game and Test, frames, a scene load), then calls each
// exported module once as the game's scripts would and prints what comes back.
using System;
using System.Collections.Generic;
using Module;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// The scene object carries Game and Test, and neither runs until a frame sends it Start.
GameObject scene = new GameObject("Main");
scene.AddComponent<Game>();
scene.AddComponent<Test>();
// Game.Start must run before the scene load, because it marks Main with DontDestroyOnLoad. The
// load below therefore keeps Main, and the handler prints one Game.
Frames();
Game.OnSceneLoad += () => Console.WriteLine("scene loaded, roots kept: " + Object.FindObjectsOfType<Game>().Length);
SceneManager.LoadScene("Main");
Frames();
Console.WriteLine("SDK.Installed: " + SDK.Installed);

quicksdk.QuickSDK.getInstance().account = "player1";
// The channel answers on a later frame, so this callback prints during the frames below, with a
// token such as token=<32 hex digits>&uid=player1&channel_code=0.
SDK.Login(token => Console.WriteLine("login: " + token));
Frames();
// For the awaitable form, Completed turns true only after the loop has run behind the answer,
// which happens in the second of the two frames.
Asyncable login = SDK.Login();
Frames();
Console.WriteLine("awaited login completed: " + login.Completed + ", token " + SDK.Token);

var role = new Dictionary<string, string> { { "roleId", "1" }, { "roleName", "hero" }, { "roleLevel", "1" }, { "createTime", "0" } };
// With true the role is reported as created; the next two calls with false report entering the
// game, then an update.
SDK.SetRoleInfo(role, true);
SDK.SetRoleInfo(role, false);
SDK.SetRoleInfo(role, false);
SDK.OnSwitchAccount += token => Console.WriteLine("switched: " + token);
// Calls the listener directly, as the channel would on an account switch. OnSwitchAccount receives
// the new token, and the next SetRoleInfo reports entering the game again.
Object.FindObjectsOfType<EventHandle>()[0].onSwitchAccountSuccess(new quicksdk.UserInfo { uid = "player2", token = "t2" });
SDK.SetRoleInfo(role, false);
// A price of 6 is sent as amount 6 with count 1, and the channel answers the order as failed on
// the next frame.
SDK.Pay(new Dictionary<string, string>(role) { { "orderId", "order1" }, { "productId", "gems" }, { "productName", "60 gems" }, { "price", "6" } });
SDK.OnLogout += () => Console.WriteLine("logout: token " + (SDK.Token ?? "null"));
// The logout answer arrives in the frames below, and by then the token is already dropped, so
// OnLogout prints null.
SDK.Logout();
Frames();
Console.WriteLine("CustomExit: " + SDK.CustomExit);
SDK.Exit();
Frames();

GA.SetAccount("player1");
GA.SetAccountName("hero");
GA.SetAccountType(AccountType.REGISTERED);
GA.SetLevel(1);
GA.SetGameServer("s1");
// The reward callback does not run here; it is delivered at the end of the next frame.
Ad.ShowAd(() => Console.WriteLine("ad watched: rewarded"));
Frames();

// Both hooks must be set before Create or LoadMain asks them for a define.
NPC.GetDefine = resid => new Define();
Player.GetDefine = resid => new Define();
NPC npc = NPC.Create(1, 100);
Console.WriteLine(npc.gameObject.name + " under " + npc.transform.parent.gameObject.name + ", layer " + npc.gameObject.layer);
npc.Destroy();
// Destroy puts the NPC back in its pool, so this Create returns the same instance and prints True.
Console.WriteLine("pooled NPC reused: " + (NPC.Create(2, 100) == npc));
Player main = Player.LoadMain(3, 200);
main.PlayEffect("Effect");
Console.WriteLine(Player.Main.gameObject.name + ", listeners " + Object.FindObjectsOfType<AudioListener>().Length);
Console.WriteLine("setting: " + SettingFile.GetString());

// Answers posted during the first frame are delivered at its end, and any work they queue on the
// loop runs in the second frame's Game.Update.
static void Frames()
{
	Host.Frame();
	Host.Frame();
}

/// <summary>
/// A script's define: a blocking model with an effect under its display.
/// </summary>
class Define : GameActor.Define
{
	public void Birth(Actor actor)
	{
		Console.WriteLine("birth: " + actor.gameObject.name + ", model " + actor.Model.Display.name);
	}

	public void Death(Actor actor)
	{
		Console.WriteLine("death: " + actor.gameObject.name);
	}

	public void Load(Actor actor, Model model)
	{
		// This assumes that a display is loaded, which holds because block is true. PlayEffect
		// later finds this child by the path Effect.
		new GameObject("Effect").AddComponent<ParticleSystem>().transform.parent = model.Display.transform;
	}

	public bool block { get { return true; } }
	public string model { get { return "Models/Hero"; } }
	public string animation { get { return "idle"; } }
	public float runspeed { get { return 5; } }
	public float walkspeed { get { return 2; } }
	public float radius { get { return 0.5f; } }
	public float volume { get { return 1; } }
}
