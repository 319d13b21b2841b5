/*
 * Drives the start scene with the console commands from Harness (Cmd, Shows, Until), while library
 * players made by Host or Join share rooms with the game on the in-process server. Login,
 * CreateServer and DeployNow walk the screens in the order the game needs: guest login, the two
 * create screens, the Deploy screen, then deploying. RoomOf finds the game's room by its player id
 * in the server's room listing. Each test then checks the drawn screen, the statics of
 * GameManager, GameManagerMenu and VehicleManager, the loaded scene, and the messages the other
 * players receive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// Game servers through the start's scene: the server list, creating and joining a room (the map
// scene loads), deploying in it, and a library player in the same room as a second client.
public class GameServerTests : Harness
{
	static string[] Lines()
	{
		return Screen().Split('\n');
	}

	// The number of the first control of this kind, or of the control just before this text.
	static int Numbered(string kind, string before = null)
	{
		string[] lines = Lines();
		// With no before text, this finds the first line of this kind; otherwise it finds the line
		// just above the quoted text. If nothing matches, FindIndex gives -1 (or -2 with before),
		// so the array access below throws.
		int i = before == null ? Array.FindIndex(lines, l => l.Contains(" " + kind + " ")) : Array.FindIndex(lines, l => l.Contains("\"" + before + "\"")) - 1;
		// A screen line begins with its control's number, so a line reading 7 TextField gives 7.
		return int.Parse(lines[i].Trim().Split(' ')[0]);
	}

	static void Login()
	{
		Cmd("click Play as Guest");
		// CREATE SERVER is drawn only once the guest login has reached the server list.
		Shows("CREATE SERVER");
	}

	static void Deployable()
	{
		Until(() => GameManagerMenu.thisInstance.displayScreenType == GameManagerMenu.DisplayScreenTypes.Deploy, "no Deploy screen");
	}

	// Logs in as a guest and creates a server on the first map through the screens.
	static void CreateServer(string name)
	{
		Login();
		Cmd("click CREATE SERVER");
		Cmd("click NEXT");
		// Only the name is typed into the first text field; every other setting keeps its default.
		Cmd("type " + Numbered("TextField") + " " + name);
		Cmd("click CREATE NOW");
		Deployable();
	}

	static void DeployNow()
	{
		Shows("DEPLOY NOW");
		Cmd("click DEPLOY NOW");
		// After deploying, no menu screen is open.
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.None, GameManagerMenu.thisInstance.displayScreenType);
	}

	string RoomOf(string player)
	{
		// Each line of the listing begins with the room's id; First throws if no room lists this
		// player.
		return Server.Command("rooms").Split('\n').First(l => l.Contains(player)).Split(' ')[0];
	}

	// A room a library player creates with the room data the game writes and lists.
	static Peer Host(string id, string name, string map, string version, string mode, string maxPlayers)
	{
		Peer peer = new Peer { Id = id };
		Dictionary<string, string> data = new Dictionary<string, string> { { "MapID", map }, { "MapVersionNumber", version }, { "MapName", map }, { "ServerName", name },
			{ "GameMode", mode }, { "MaxPlayers", maxPlayers }, { "CurrentPing", "" } };
		Client client = Guest(id);
		// The room id is the server name, so tests can join or find the room by that name.
		peer.Connection = (Connection)Run(done => client.Multiplayer.CreateJoinRoom(name, "ServerV1009", true, data, null, c =>
		{
			// The handler is added inside the join callback, so the room's first messages are not
			// missed.
			c.OnMessage += (sender, m) => peer.Got.Add(m);
			done(c);
		}, e => done(e)));
		// Waiting for YourPlayerID means the room exists before the game lists it.
		peer.Wait("YourPlayerID");
		return peer;
	}

	static void Active(string rig)
	{
		// GameObject.Find returns only active objects, so this checks that the rig is switched on.
		Assert.True(GameObject.Find(rig) != null, rig + " is not active");
	}

	[Fact]
	public void ServerListIsSortedShowsRoomStatesAndFilters()
	{
		// Guest12 joins Busy to make it 2 / 8. Full allows one player. Old (version 100) and Newer
		// (version 103) differ from the 102 the game has for map 10, and Elsewhere uses map 99.
		Peer[] players = { Host("Guest11", "Busy", "The Docks", "101", "2", "8"), Join(Guest("Guest12"), "Guest12", "Busy"), Host("Guest13", "Full", "10", "102", "1", "1"),
			Host("Guest14", "Old", "10", "100", "1", "8"), Host("Guest15", "Newer", "10", "103", "1", "8"), Host("Guest16", "Elsewhere", "99", "101", "1", "8") };
		Login();
		Cmd("click REFRESH");
		// Elsewhere is created last, so once it is drawn the list holds every room.
		Shows("Elsewhere");

		string[] rows = Lines().SkipWhile(l => !l.Contains("Servers - ")).Skip(1).ToArray();
		Assert.Contains("\"JOIN\"", rows[0]);
		// Busy, the only room with two players, comes first. Its JOIN line is followed by six
		// cells, and mode 2 is shown as Team Deathmatch and version 101 as v1.01.
		Assert.Equal(new[] { "2 / 8", "Busy", "Team Deathmatch", "", "Guest11", "The Docks v1.01" }, rows.Skip(1).Take(6).Select(l => l.Split('"')[1]));
		string[] states = { "Full Game", "Old Map", "UPDATE", "UPDATE" };
		string[] names = { "Full", "Old", "Newer", "Elsewhere" };
		for (int i = 0; i < names.Length; i++)
		{
			int row = Array.FindIndex(rows, l => l.Contains("\"" + names[i] + "\""));
			// A room that cannot be joined shows its state two lines above its name, where Busy
			// shows JOIN.
			Assert.Contains("\"" + states[i] + "\"", rows[row - 2]);
		}

		Cmd("click FILTERS");
		// Busy is the only mode 2 room, so turning off the Team Deathmatch filter hides it alone;
		// the second click brings it back.
		Cmd("click " + Numbered("Toggle", "Team Deathmatch"));
		Assert.DoesNotContain("\"Busy\"", Screen());
		Assert.Contains("\"Full\"", Screen());
		Cmd("click " + Numbered("Toggle", "Team Deathmatch"));
		Assert.Contains("\"Busy\"", Screen());

		// Once the last room has closed the list counts none.
		foreach (Peer player in players)
			player.Connection.Disconnect();
		Until(() => Server.Command("rooms") == "no rooms", "the rooms stay open");
		Cmd("click REFRESH");
		Shows("\"0 Servers - 0 Players");
	}

	[Fact]
	public void CreateServerLoadsTheMapAndCreatesTheRoomWithItsData()
	{
		Login();
		Cmd("click CREATE SERVER");
		// The create screen starts on this map.
		Assert.Contains("\"Map: Zombie Mountains [ Large ]\"", Screen());
		Cmd("click NEXT");
		Cmd("type " + Numbered("TextField") + " Alpha");
		// After one click on the max-players arrow, the screen shows 32, which the room data below
		// records as MaxPlayers.
		Cmd("click >");
		Assert.Contains("\"32\"", Screen());
		Cmd("click CREATE NOW");
		Shows("Zombie Mountains");
		Deployable();

		Assert.Equal("ZombieInfestedMountains", Application.loadedLevelName);
		Assert.True(ScenePackageManager.thisInstance.referenceMMOPackage.activeSelf);
		Assert.StartsWith("1.", RoomOf(GameManager.yourPlayerID));
		// A second guest lists the rooms to read the data the game wrote; Single checks there is
		// exactly one room.
		RoomInfo room = ((RoomInfo[])Run(done => Guest("Guest2").Multiplayer.ListRooms("ServerV1009", null, 0, 0, r => done(r), e => done(e)))).Single();
		Assert.Equal(1, room.OnlineUsers);
		foreach (KeyValuePair<string, string> pair in new Dictionary<string, string> { { "ServerName", "Alpha" }, { "MapID", "10" }, { "MapName", "Zombie Mountains" },
			{ "MapVersionNumber", "102" }, { "GameMode", "1" }, { "MaxPlayers", "32" }, { "ServerCreator", GameManager.yourPlayerID } })
			Assert.Equal(pair.Value, room.RoomData[pair.Key]);
		Assert.Contains("DEPLOY", Screen());
	}

	[Fact]
	public void JoinLoadsTheRoomsMapAndEntersIt()
	{
		Peer host = Host("Guest11", "Harbour", "The Docks", "101", "2", "8");
		Login();
		Cmd("click REFRESH");
		Shows("Harbour");
		Cmd("click JOIN");
		Deployable();

		// The host's mode 2 room loads Dockyard with the TDM package, and the joining game is put
		// on team 2.
		Assert.Equal("Dockyard", Application.loadedLevelName);
		Assert.True(ScenePackageManager.thisInstance.referenceTDMPackage.activeSelf);
		Message joined = host.Wait("PlayerJoined");
		Assert.Equal(GameManager.yourPlayerID, joined.GetString(0));
		Assert.Equal(2, GameManager.myTeamID);
		Until(() => GameObject.Find("Guest11") != null, "no proxy of the host");
	}

	[Fact]
	public void DeployResumeSuicideServerListAndPause()
	{
		CreateServer("Alpha");
		// The second player is there only to receive what the game sends on deploying and on
		// suicide.
		Peer other = Join(Guest("Guest2"), "Guest2", RoomOf(GameManager.yourPlayerID));
		Assert.Equal(new Vector3(0, 200, 0), GameObject.Find("InActiveFPSPlayer").transform.position);

		DeployNow();
		Active("SoldierFPSPlayer");
		Assert.Null(GameObject.Find("InActiveFPSPlayer"));
		Assert.Equal(new Vector3(100, 10, 100), VehicleManager.currentFPSPlayer.transform.position);
		// The vehicle type sent is 1 after deploying and 0 after suicide.
		Assert.Equal(1, other.Wait("SetNetworkPlayerVehicleType").GetInt(1));

		Cmd("key Tab");
		Cmd("click RESUME");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.None, GameManagerMenu.thisInstance.displayScreenType);
		Cmd("key Tab");
		Cmd("click MENU");
		Cmd("click SUICIDE");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.Deploy, GameManagerMenu.thisInstance.displayScreenType);
		Active("InActiveFPSPlayer");
		Assert.Equal(0, other.Wait("SetNetworkPlayerVehicleType").GetInt(1));

		Cmd("click MENU");
		Cmd("click GAME SERVERS");
		Shows("Alpha");
		// Going back to GAME SERVERS still lists Alpha; only after pause does the other player get
		// PlayerLeft and joinedroom turn false.
		Cmd("pause");
		Assert.Equal(GameManager.yourPlayerID, other.Wait("PlayerLeft").GetString(0));
		Assert.False(GameManager.joinedroom);
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ServerList, GameManagerMenu.thisInstance.displayScreenType);
	}

	[Fact]
	public void AnotherPlayerAppearsMovesShootsAndLeaves()
	{
		CreateServer("Alpha");
		string room = RoomOf(GameManager.yourPlayerID);
		DeployNow();
		Peer other = Join(Guest("Guest2"), "Guest2", room);
		Until(() => GameObject.Find("Guest2") != null, "no proxy");
		GameObject proxy = GameObject.Find("Guest2");
		Assert.Equal("Team1", proxy.tag);
		Assert.Equal("Guest2", proxy.transform.Find("NameTag").GetComponent<TextMesh>().text);
		Assert.Equal("?", proxy.transform.Find("TeamIcon").GetComponent<TextMesh>().text);

		// Position 30, 12.5, 40, rotation 0, 90, 0, and a final 1 that sets the proxy shooting;
		// the proxy settles at height 10, not 12.5.
		other.Connection.Send("Move", 30f, 12.5f, 40f, 0f, 90f, 0f, 1);
		Until(() => proxy.transform.position == new Vector3(30, 10, 40), "the proxy did not move");
		Assert.True(proxy.GetComponent<AnimationC>().shootingState);
		other.Connection.Send("ShootingUpdate", 0);
		Until(() => !proxy.GetComponent<AnimationC>().shootingState, "still shooting");

		// The server sends YourPing with the int 87, which is drawn. A following Ping makes the
		// game set yourPing to something other than 87.
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " YourPing i:87");
		Shows("Ping: 87");
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " Ping");
		Until(() => GameManager.yourPing != 87, "the ping was not answered");

		other.Connection.Disconnect();
		Until(() => GameObject.Find("Guest2") == null, "the proxy stayed");
	}

	[Fact]
	public void VehicleMessagesSwitchTheLocalRig()
	{
		CreateServer("Alpha");
		string room = RoomOf(GameManager.yourPlayerID);
		DeployNow();
		// VehicleEntered names this object, and the helicopter rig is placed at its position; the
		// int 2 gives the Helicopter type.
		new GameObject("Helicopter1").transform.position = new Vector3(5, 50, 5);
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " VehicleEntered " + GameManager.yourPlayerID + " Helicopter1 i:2");
		Until(() => VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Helicopter, "not in the helicopter");
		Active("HelicopterFPSPlayer");
		Assert.Equal(new Vector3(5, 50, 5), VehicleManager.currentFPSPlayer.transform.position);
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " VehicleLeft " + GameManager.yourPlayerID + " Helicopter1");
		Until(() => VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Soldier, "not on foot");
		Active("SoldierFPSPlayer");
	}
}
