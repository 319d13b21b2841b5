using System;
using System.IO;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// In-room play through the start's scene: the game in a room it created, a library player beside it
// as the other player, the server's console `send` line for what only a server starts, and the
// console's `sendmessage` for GameManager's public calls that scripts not in the checkout make.
public class PlayTests : Harness
{
	string room, me;

	static int Field()
	{
		return int.Parse(Screen().Split('\n').First(l => l.Contains(" TextField ")).Trim().Split(' ')[0]);
	}

	// Creates a server through the screens (logged in already or as a guest): The Docks in CTP
	// when ctp, else the first map in its first mode.
	void Create(bool ctp = false)
	{
		if (Screen().Contains("Play as Guest")) Cmd("click Play as Guest");
		Shows("CREATE SERVER");
		Cmd("click CREATE SERVER");
		if (ctp) Cmd("click >");
		Cmd("click NEXT");
		Cmd("type " + Field() + " Alpha");
		if (ctp) Cmd("click >");
		Cmd("click CREATE NOW");
		Deployable();
		me = GameManager.yourPlayerID;
		room = Server.Command("rooms").Split(' ')[0];
	}

	static void Deployable()
	{
		Until(() => GameManagerMenu.thisInstance.displayScreenType == GameManagerMenu.DisplayScreenTypes.Deploy, "no Deploy screen");
	}

	static void DeployNow()
	{
		Shows("DEPLOY NOW");
		Cmd("click DEPLOY NOW");
	}

	// The other player, in the room and seen by the game.
	Peer Other()
	{
		Peer other = Join(Guest("Guest2"), "Guest2", room);
		Until(() => GameObject.Find("Guest2") != null, "no proxy of Guest2");
		return other;
	}

	// A message's first arguments, as text.
	static string Args(Message m, int count)
	{
		return string.Join(" ", Enumerable.Range(0, count).Select(i => m[(uint)i]));
	}

	// The server console's send line to the game's player.
	void Send(string line)
	{
		Assert.StartsWith("sent", Server.Command("send " + room + " " + me + " " + line));
	}

	[Fact]
	public void ChatGoesToTheOtherPlayersAndServerEventsToTheLog()
	{
		Create();
		Peer other = Other();
		DeployNow();
		Cmd("key Tab");
		Cmd("click ENTER CHATROOM");
		Cmd("type " + Field() + " hello all");
		Cmd("click SEND MESSAGE");
		Assert.Equal(me + " hello all", Args(other.Wait("Chat"), 2));
		other.Connection.Send("Chat", "hi back");
		Shows("\"Guest2: hi back\"");
		// The sender's own line is shown once: the server sends it to the others only.
		Assert.Single(Screen().Split('\n'), l => l.Contains(me + ": hello all"));

		Cmd("click CLOSE");
		Shows("\"Guest2: hi back\"  [window 6]");
		Server.Command("send " + room + " * ServerEventMessage \"Double XP this round\"");
		Shows("\"Double XP this round\"  [window 5]");
	}

	[Fact]
	public void CombatFromTheServerAndTheGamesDamageCalls()
	{
		Create();
		DeployNow();
		Peer other = Other();
		GameObject proxy = GameObject.Find("Guest2");

		// Shooting from a player not (or no longer) in the game is passed over.
		Send("Shooting Guest9");
		Send("Shooting Guest2");
		Until(() => proxy.GetComponent<AudioSource>().lastPlayed == "m4Shooting", "Guest2 did not shoot");
		Send("ApplyDamageToNetworkPlayer Guest2 " + me + " i:70");
		Shows("HP: 70");
		Send("ApplyDamageToNetworkPlayerHS Guest2 " + me + " i:40");
		Shows("HP: 40");
		Send("SetYourPlayerHealth i:90");
		Shows("HP: 90");
		Send("ApplyDamageFromNPC i:55");
		Shows("HP: 55");

		// GameManager's calls reach the server, which answers with what the handlers read.
		Cmd("sendmessage PlayerIOSettings ApplyDamageFromNPC");
		Shows("HP: 90");
		Cmd("sendmessage PlayerIOSettings ApplyDamageToMob Zombie7");
		Assert.Equal(me + " Zombie7 25", Args(other.Wait("ApplyDamageToMob"), 3));
		Cmd("sendmessage PlayerIOSettings ApplyDamageToMob100 Zombie7");
		Assert.Equal(me + " Zombie7 100", Args(other.Wait("ApplyDamageToMob"), 3));
		Cmd("sendmessage PlayerIOSettings KilledMob Zombie7");
		Assert.Equal("Zombie7", other.Wait("KilledMob").GetString(5));
		other.Connection.Send("KilledMob", "Zombie8");
		Until(() => GameManager.players["Guest2"].score == 5, "Guest2's mob kill not counted");
		Cmd("sendmessage PlayerIOSettings ApplyDamageToNetworkPlayer Guest2");
		Assert.Equal(me + " Guest2 80", Args(other.Wait("ApplyDamageToNetworkPlayer"), 3));

		// Another's death: the splash where the proxy was, its fall and the kill log.
		Cmd("sendmessage PlayerIOSettings ApplyDamageToNetworkPlayerHS Guest2");
		Cmd("sendmessage PlayerIOSettings ApplyDamageToNetworkPlayerHS Guest2");
		Assert.Equal(me, other.Wait("PlayerWasKilled").GetString(0));
		Until(() => GameObject.Find("killing object Guest2") != null, "no dead splash");
		Assert.True(proxy.transform.position.y < -50, "the proxy did not fall");
		Shows(me + " has killed Guest2");
		other.Connection.Send("IWasKilledByZombie", "999");
		Shows("Guest2 has been killed.");
		// A kill by a player not in the game goes to the kill log too.
		Send("PlayerWasKilled Guest9 i:1 i:0 i:0 i:0 Guest2 i:1 i:0 i:2 i:5 T1 T2");
		Shows("Guest9 has killed Guest2");

		// Your own death: Die, the Deploy screen and its timer.
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		Shows("DEPLOY IN 1 SECONDS");
		Assert.Equal("Guest2 has killed me.", GameManagerMenu.thisInstance.loginTitleMessage.Replace(me, "me"));
		Shows("DEPLOY NOW");

		// FFA Survival MMO has one team: Guest2 and its kills are on the scoreboard, and on the final one.
		Shows("\"Team 1 - 2 Kills ( 2 )\"");
		Assert.Contains("\"1 / 2\"", Screen());
		Send("GameEnded i:0 \"Round over\" T2");
		Shows("\"Round over ( 2 )\"");
		Assert.Contains("\"1 / 2\"", Screen());
	}

	[Fact]
	public void LocalDamageShowsTheOverlayAndReportsTheDeath()
	{
		Create();
		DeployNow();
		// Alive one second after the spawn.
		Cmd("wait 1.5");
		Peer other = Other();
		GUITexture overlay = GameObject.Find("HealthOverlay").GetComponent<GUITexture>();
		Cmd("sendmessage GlobalPlayerHealth PlayerDamage 30");
		Shows("HP: 70");
		Until(() => overlay.enabled && Math.Abs(overlay.color.a - 0.3f) < 0.001f, "no red overlay");
		// Dead at exactly 0.
		Cmd("sendmessage GlobalPlayerHealth PlayerDamage 70");
		Assert.Equal(me, other.Wait("IWasKilledByZombie").GetString(0));
		Deployable();

		// Damage in the first second after a spawn is ignored.
		DeployNow();
		Cmd("sendmessage GlobalPlayerHealth PlayerDamage 10");
		Assert.Equal(100, GlobalPlayerHealth.hitPoints);
		Cmd("wait 1.5");
		Cmd("sendmessage GlobalPlayerHealth PlayerDamage 10");
		Assert.Equal(90, GlobalPlayerHealth.hitPoints);
	}

	[Fact]
	public void SwitchTeamAndCapturePoints()
	{
		Create(true);
		Assert.Equal(GameManager.GameModeTypes.CTP, GameManager.currentGameMode);
		Peer other = Other();
		TextMesh[] a = { GameObject.Find("CapturePointID0/NameTag").GetComponent<TextMesh>(), GameObject.Find("CapturePointID0/PercentTag").GetComponent<TextMesh>() };
		Assert.Equal("A", a[0].text);
		Func<int, Color> colour = i => GameObject.Find("CapturePointID" + i + "/NameTag").GetComponent<MeshRenderer>().material.color;

		// Guest2 (team 2) takes A; spawning beside it puts the game's player in range too: with both
		// teams there A stays theirs, until Guest2 leaves it.
		other.Connection.Send("CapturePointState", 0, true);
		Until(() => colour(0) == Color.red, "A not theirs");
		other.Wait("CapturePointsUpdate");
		DeployNow();
		Assert.Equal(200, other.Wait("CapturePointsUpdate").GetInt(0));
		other.Connection.Send("CapturePointState", 0, false);
		Until(() => colour(0) == Color.cyan, "A not ours");
		Send("CapturePointsUpdate i:0 i:200 i:40 i:100 i:100 T1 T2");
		Until(() => GameObject.Find("CapturePointID2/PercentTag").GetComponent<TextMesh>().text == "60%", "no C percentage");
		Assert.Equal(new Color(0.5f, 1f, 1f), colour(2));

		Assert.Equal("X", GameObject.Find("Guest2/TeamIcon").GetComponent<TextMesh>().text);
		Cmd("key Tab");
		Cmd("click MENU");
		Cmd("click SWITCH TEAM");
		Assert.Equal(me + " 2", Args(other.Wait("SwitchPlayerTeam"), 2));
		Until(() => GameManager.myTeamID == 2, "still team 1");
		Assert.Equal("+", GameObject.Find("Guest2/TeamIcon").GetComponent<TextMesh>().text);
		// A switch of a player with no proxy here is passed over.
		Send("SwitchPlayerTeam Guest9 i:1");
		other.Connection.Send("SwitchPlayerTeam");
		Until(() => GameObject.Find("Guest2").tag == "Team1", "Guest2 did not switch");
		Assert.Equal("X", GameObject.Find("Guest2/TeamIcon").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AJoiningPlayerSeesTheCapturePointsAlreadyTaken()
	{
		Create(true);
		Peer other = Other();
		Send("ForcedDisconnect " + me + " \"You were kicked.\"");
		Shows("REFRESH");
		// Guest2 (team 2) takes A while the game is out; joining again, the game sees it theirs.
		other.Connection.Send("CapturePointState", 0, true);
		other.Wait("CapturePointsUpdate");
		Cmd("click REFRESH");
		Shows("Alpha");
		Cmd("click JOIN");
		Until(() => GameObject.Find("CapturePointID0/NameTag") != null && GameObject.Find("CapturePointID0/NameTag").GetComponent<MeshRenderer>().material.color == Color.red, "A not shown as theirs");
	}

	[Fact]
	public void RoundEndShowsTheFinalScoreboardThenDeploy()
	{
		Create(true);
		Peer other = Other();
		DeployNow();
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		Until(() => GameManager.players["Guest2"].kills == 1, "no kill");
		Server.Command("send " + room + " * GameEnded i:2 \"Team 1 - 0 Kills\" \"Team 2 - 1 Kills\"");
		Shows("READY FOR NEXT ROUND");
		string[] lines = Screen().Split('\n');
		int team1 = Array.FindIndex(lines, l => l.Contains("\"Team 1 - 0 Kills ( 1 )\"")), team2 = Array.FindIndex(lines, l => l.Contains("\"Team 2 - 1 Kills ( 1 )\""));
		Assert.True(team1 >= 0 && team1 < team2, Screen());
		Assert.Contains("\"1 / 0\"", lines[team2 + 2]);
		Cmd("click READY FOR NEXT ROUND");
		Deployable();
		Assert.Equal(0, GameManager.players["Guest2"].kills);
		// The next round counts from zero: one kill shows 1 / 0 and its score.
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		other.Connection.Send("ApplyDamageToNetworkPlayerHS", me);
		Shows("\"1 / 0\"");
		Assert.Contains("\"10\"", Screen());
	}

	[Fact]
	public void ItemsShowAndArePickedUp()
	{
		Create();
		Peer other = Other();
		PickupItemPoint point = GameObject.Find("x100|y10|z112").GetComponent<PickupItemPoint>();
		DeployNow();
		Until(() => point.itemGameObject != null, "no item shown");
		Assert.Equal(point.itemType, point.itemGameObject.transform.Find("NameTag").GetComponent<TextMesh>().text);
		Assert.Contains(Engine.Log, l => l.StartsWith("SetItemType") && l.EndsWith(" = " + point.itemType));

		// Walking up to it: the pickup is asked for, granted, the item goes and the weapon manager hears.
		VehicleManager.currentFPSPlayer.transform.position = new Vector3(100, 10, 110);
		Assert.Equal(me + " x100|y10|z112 True", Args(other.Wait("SetItemPickUp"), 3));
		Until(() => point.itemGameObject == null, "the item stayed");
		Assert.Contains("SendMessage PickupWeapon has no receiver!", Engine.Log.Last(l => l.Contains("PickupWeapon")));
		// A later asker does not get it.
		other.Connection.Send("RequestItemPickup", "x100|y10|z112");
		Assert.Equal("Guest2 x100|y10|z112 False", Args(other.Wait("SetItemPickUp"), 3));
	}

	[Fact]
	public void AnItemTakenBeforeItShowedIsAskedForAgainAfterTheRespawnTime()
	{
		Create();
		Peer other = Other();
		other.Connection.Send("RequestItemPickup", "x100|y10|z112");
		other.Wait("SetItemPickUp");
		DeployNow();
		Cmd("wait 5");
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("SetItemType"));
		// 120 seconds on, near the point: it asks for the item's type again.
		Cmd("wait 120");
		Assert.Contains(Engine.Log, l => l.StartsWith("SetItemType"));
	}

	[Fact]
	public void VehiclesSwitchTheRigAndTheProxy()
	{
		Create();
		DeployNow();
		Peer other = Other();
		GameObject helicopter = GameObject.Find("Guest2/NetworkVehicleManager/Helicopter");
		Assert.False(helicopter.GetComponent<MeshRenderer>().enabled);

		Cmd("sendmessage PlayerIOSettings RequestHelicopter MapHelicopter1");
		Until(() => VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Helicopter, "not in the helicopter");
		Assert.Equal(new Vector3(100, 10, 114), VehicleManager.currentFPSPlayer.transform.position);
		Assert.Equal(me + " MapHelicopter1 2", Args(other.Wait("VehicleEntered"), 3));
		// Taken: nobody else gets in.
		other.Connection.Send("RequestHelicopter", "MapHelicopter1", 2);
		other.Sync();
		Assert.False(other.Has("VehicleEntered"));
		Cmd("sendmessage PlayerIOSettings ExitVehicle");
		Until(() => VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Soldier, "still flying");
		Assert.Equal(new Vector3(100, 10, 114), VehicleManager.currentFPSPlayer.transform.position);
		other.Wait("VehicleLeft");

		// Seen from within the see distance (a proxy waits at x 20000 for its player's first move).
		other.Connection.Send("Move", 90f, 12.5f, 100f, 0f, 0f, 0f, 0);
		other.Connection.Send("RequestHelicopter", "MapHelicopter1", 2);
		Until(() => helicopter.GetComponent<MeshRenderer>().enabled && helicopter.GetComponent<AudioSource>().isPlaying, "Guest2's helicopter not shown");
		// Guest2 dies in it: the helicopter is free again.
		other.Connection.Send("SetVehicleType", 0);
		Assert.Equal("MapHelicopter1", other.Wait("VehicleReset").GetString(0));
		Until(() => !helicopter.GetComponent<MeshRenderer>().enabled, "Guest2's helicopter still shown");
		Cmd("sendmessage PlayerIOSettings RequestHelicopter MapHelicopter1");
		Until(() => VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Helicopter, "the free helicopter was refused");

		Send("SetNetworkPlayerVehicleType Guest2 i:2");
		Until(() => helicopter.GetComponent<MeshRenderer>().enabled, "no helicopter from the server's type");
	}

	[Fact]
	public void AMapSceneDownloadLoadsAfterAFailedOne()
	{
		// What a web page's loader does: a download that fails (the editor's bundle folder is not
		// on this machine), then a bundle at a full path.
		string folder = Path.Combine(Path.GetTempPath(), "Bundles-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(Path.Combine(folder, "Dockyard_Android.unity3d"), new byte[1]);
		Cmd("click Play as Guest");
		Shows("CREATE SERVER");
		AssetBundleSceneLoader loader = GameObject.Find("PlayerIOSettings").GetComponent<AssetBundleSceneLoader>();
		Cmd("sendmessage PlayerIOSettings DownloadScene Dockyard");
		Until(() => loader.progressError != "", "the download did not fail");
		Cmd("sendmessage PlayerIOSettings DownloadScene file://" + folder + "/Dockyard");
		Until(() => GameObject.Find("GlobalPlayerHealth") != null, "the map scene did not load");
		Directory.Delete(folder, true);
	}

	[Fact]
	public void NpcSpawnPointNearThePlayerSpawnsTheNpc()
	{
		Create();
		Engine.Frames(100);
		Assert.Null(GameObject.Find("NPCZombieBasic(Clone)"));
		DeployNow();
		Until(() => GameObject.Find("NPCZombieBasic(Clone)") != null, "no NPC");
		Transform npc = GameObject.Find("NPCZombieBasic(Clone)").transform;
		Assert.Equal("Spawned | x150|y10|z150", npc.parent.name);
		Assert.Equal(new Vector3(150, 10, 150), npc.position);
	}

	[Fact]
	public void ForcedDisconnectAndServerShutdown()
	{
		Register("serveradmin");
		Cmd("type 5 serveradmin");
		Cmd("type 6 pw");
		Cmd("click Login");
		Create();
		Peer other = Other();
		// Another player's disconnect only goes to the log; a player not the admin cannot shut down.
		Send("ForcedDisconnect Guest2 \"Guest2 was kicked.\"");
		other.Connection.Send("ShutdownServer");
		other.Sync();
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Contains(room, Server.Command("rooms"));

		Send("ForcedDisconnect " + me + " \"You were kicked.\"");
		Shows("REFRESH");
		Assert.Equal(me, other.Wait("PlayerLeft").GetString(0));
		Cmd("click REFRESH");
		Shows("Alpha");
		Cmd("click JOIN");
		Deployable();
		Cmd("click SHUTDOWN SERVER");
		Assert.Equal("Guest2", other.Wait("ForcedDisconnect").GetString(0));
		Shows("CREATE SERVER");
		Until(() => Server.Command("rooms") == "no rooms", "the room stayed open");
	}
}
