using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// The stand-in server (stubs/GameServer) in-process on free ports, reached through the library's
// own calls; the library's callbacks and room messages arrive on the engine's player loop.
public class ServerTests : Harness
{
	public ServerTests() : base(false)
	{
	}

	[Fact]
	public void LoginsRoomsAndMessagesThroughTheLibrary()
	{
		Client guest = Guest("Guest7");
		Client alice = Register("alice");
		Assert.IsAssignableFrom<Client>(Run(done => PlayerIO.QuickConnect.SimpleConnect("game", "alice", "pw", null, c => done(c), e => done(e))));
		PlayerIOError wrong = (PlayerIOError)Run(done => PlayerIO.QuickConnect.SimpleConnect("game", "alice", "nope", null, c => done(c), e => done(e)));
		Assert.Equal(ErrorCode.InvalidPassword, wrong.ErrorCode);
		Assert.Equal("done", Run(done => PlayerIO.QuickConnect.SimpleRecoverPassword("game", "alice", () => done(null), e => done(e))));
		Assert.Equal(ErrorCode.UnknownUser, ((PlayerIOError)Run(done => PlayerIO.QuickConnect.SimpleRecoverPassword("game", "bob", () => done(null), e => done(e)))).ErrorCode);

		Peer a = Join(alice, "simplealice", "1.2.3.4");
		RoomInfo[] listed = (RoomInfo[])Run(done => guest.Multiplayer.ListRooms("ServerV1009", null, 0, 0, r => done(r), e => done(e)));
		Assert.Equal("1.2.3.4", listed.Single().Id);
		Assert.Equal("1", listed[0].RoomData["CurrentPlayers"]);
		Assert.Equal("simplealice", listed[0].RoomData["ServerCreator"]);

		Peer g = Join(guest, "Guest7", "1.2.3.4");
		Message joined = a.Wait("PlayerJoined");
		Assert.Equal("Guest7", joined.GetString(0));
		Assert.Equal(2, joined.GetInt(7));
		a.Connection.Send("Chat", "hello");
		Message chat = g.Wait("Chat");
		Assert.Equal(new object[] { "simplealice", "hello" }, new[] { chat[0], chat[1] });
		g.Connection.Disconnect();
		Assert.Equal("Guest7", a.Wait("PlayerLeft").GetString(0));
	}

	[Fact]
	public void RefusalsOfRegistrationTokenAndJoinKey()
	{
		Register("alice");
		PlayerIORegistrationError taken = (PlayerIORegistrationError)Run(done => PlayerIO.QuickConnect.SimpleRegister("game", "ALICE", "pw", null, null, null, null, null, null, c => done(c), e => done(e)));
		Assert.NotNull(taken.UsernameError);
		PlayerIORegistrationError empty = (PlayerIORegistrationError)Run(done => PlayerIO.QuickConnect.SimpleRegister("game", "bob", "", null, null, null, null, null, null, c => done(c), e => done(e)));
		Assert.Null(empty.UsernameError);
		Assert.NotNull(empty.PasswordError);
		Assert.IsType<PlayerIOError>(Run(done => PlayerIO.QuickConnect.KongregateConnect("game", "42", "", null, c => done(c), e => done(e))));

		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:" + Server.HttpPort + "/api/30") { Content = new ByteArrayContent(new byte[0]) };
		request.Headers.Add("playertoken", "forged");
		Assert.Equal(0, new HttpClient().Send(request).Content.ReadAsByteArrayAsync().Result[0]);

		PlayerIOError badKey = (PlayerIOError)Run(done => new Connection(new ServerEndpoint("127.0.0.1", Server.TcpPort), "forged", null, c => done(c), e => done(e)));
		Assert.Contains("join key", badKey.Message);
	}

	[Fact]
	public void RelaysReachTheOthersAndNotTheSender()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "r"), b = Join(Guest("Guest2"), "Guest2", "r");
		a.Connection.Send("Move", 1f, 2f, 3f, 0f, 90f, 0f, 1);
		a.Connection.Send("ShootingUpdate", 1);
		a.Connection.Send("SetVehicleType", 2);
		Message move = b.Wait("Move");
		Assert.Equal(new object[] { "Guest1", 1f, 2f, 3f, 0f, 90f, 0f, 1 }, Enumerable.Range(0, 8).Select(i => move[(uint)i]));
		Assert.Equal(1, b.Wait("ShootingUpdate").GetInt(1));
		Assert.Equal(2, b.Wait("SetNetworkPlayerVehicleType").GetInt(1));
		a.Sync();
		Assert.False(a.Has("Move") || a.Has("ShootingUpdate") || a.Has("SetNetworkPlayerVehicleType"));

		// A later joiner sees where the others are.
		Peer c = Join(Guest("Guest3"), "Guest3", "r");
		Message seen = c.Wait("PlayerJoined");
		Assert.Equal(new object[] { "Guest1", 1f, 2f }, new[] { seen[0], seen[1], seen[2] });
	}

	[Fact]
	public void DamageKillsCapturePointsAndItemsFollowTheRoomState()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "r"), b = Join(Guest("Guest2"), "Guest2", "r");
		a.Connection.Send("ApplyDamageToNetworkPlayerHS", "Guest2");
		Assert.Equal(50, b.Wait("ApplyDamageToNetworkPlayerHS").GetInt(2));
		a.Connection.Send("ApplyDamageToNetworkPlayerHS", "Guest2");
		Message killed = b.Wait("PlayerWasKilled");
		Assert.Equal(new object[] { "Guest1", 1, "Guest2", 1 }, new[] { killed[0], killed[2], killed[5], killed[8] });

		// Team 1 alone takes point 2 (0); once team 2 is in range too the point holds.
		a.Connection.Send("CapturePointState", 2, true);
		Assert.Equal(0, b.Wait("CapturePointsUpdate").GetInt(2));
		b.Connection.Send("CapturePointState", 2, true);
		Assert.Equal(0, b.Wait("CapturePointsUpdate").GetInt(2));
		a.Connection.Send("CapturePointState", 2, false);
		Assert.Equal(200, b.Wait("CapturePointsUpdate").GetInt(2));

		a.Connection.Send("RequestItemType", "x1|y2|z3");
		b.Connection.Send("RequestItemType", "x1|y2|z3");
		a.Sync();
		b.Sync();
		Message typeA = a.Got.Single(x => x.Type.StartsWith("SetItemType")), typeB = b.Got.Single(x => x.Type.StartsWith("SetItemType"));
		Assert.Equal(new[] { typeA.Type, typeA[1] }, new[] { typeB.Type, typeB[1] });
		a.Connection.Send("RequestItemPickup", "x1|y2|z3");
		Assert.True(b.Wait("SetItemPickUp").GetBoolean(2));
		b.Connection.Send("RequestItemPickup", "x1|y2|z3");
		Assert.False(b.Wait("SetItemPickUp").GetBoolean(2));
	}

	[Fact]
	public void EditorRoomsKeepTheirMapObjects()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "3.1", "EditorV1009");
		Assert.True(a.Wait("SetIsEditorServer").GetBoolean(0));
		a.Connection.Send("RequestAddMapObjectDetailed", "House", 5f, 0f, 6f, 90f, false);
		string id = a.Wait("AddMapObject").GetString(0);
		a.Connection.Send("RequestUpdateMapObjectPosition", id, 7f, 0f, 8f);
		a.Sync();
		Peer b = Join(Guest("Guest2"), "Guest2", "3.1", "EditorV1009");
		Message added = b.Wait("AddMapObject");
		Assert.True(b.Wait("UpdateAllowEveryoneToEdit").GetBoolean(0));
		Assert.Equal(new object[] { id, "House", false, 7f, 0f, 8f, 90f }, Enumerable.Range(0, 7).Select(i => added[(uint)i]));

		// Only the creator locks objects and closes editing to the others.
		b.Connection.Send("RequestUpdateMapObjectIsLocked", id, true);
		b.Connection.Send("RequestUpdateAllowEveryoneToEdit", false);
		b.Sync();
		Assert.False(b.Has("UpdateMapObjectIsLocked") || b.Has("UpdateAllowEveryoneToEdit"));
		a.Connection.Send("RequestUpdateAllowEveryoneToEdit", false);
		Assert.False(b.Wait("UpdateAllowEveryoneToEdit").GetBoolean(0));
		b.Connection.Send("RequestRemoveMapObject", id);
		b.Sync();
		Assert.False(b.Has("RemoveMapObject"));
	}

	[Fact]
	public void ClansFollowTheirRanks()
	{
		Peer a = Join(Register("alice"), "simplealice", "r"), b = Join(Register("bob"), "simplebob", "r");
		a.Connection.Send("CreateClan", "Wolves", "WLF", "d", "s");
		Assert.True(a.Wait("CreateClan").GetBoolean(1));
		a.Wait("ExtendedPlayerProfile");
		b.Connection.Send("CreateClan", "wolves", "OTH", "d", "s");
		Assert.False(b.Wait("CreateClan").GetBoolean(1));

		b.Connection.Send("RequestClanListByAlphabet", "W", "X");
		Assert.Equal("Wolves", b.Wait("ClanList").GetString(0));
		b.Connection.Send("RequestClanProfileByName", "Wolves");
		string clanId = b.Wait("ClanProfile").GetString(0);
		b.Connection.Send("ApplyToClan", clanId);
		b.Wait("ApplyToClan");
		a.Connection.Send("RequestClanApplications");
		Assert.Equal("simplebob", a.Wait("ClanApplications").GetString(0));
		a.Connection.Send("AcceptClanApplication", "simplebob");
		Assert.True(a.Wait("AcceptClanApplication").GetBoolean(1));

		// A recruit (rank 1) can neither kick the founder nor promote anyone.
		b.Connection.Send("KickFromClan", "simplealice");
		Assert.False(b.Wait("KickFromClan").GetBoolean(1));
		b.Connection.Send("ClanPromote", "simplebob");
		b.Wait("ClanPromote");
		a.Connection.Send("ClanGameServersPromote", "simplebob");
		a.Wait("ClanGameServersPromote");
		a.Connection.Send("RequestExtendedPlayerProfile", "simplebob");
		Message profile = a.Wait("ExtendedPlayerProfile");
		Assert.Equal(32u, profile.Count);
		Assert.Equal(new object[] { clanId, 1, 2, "Wolves", "r" }, new[] { profile[5], profile[6], profile[7], profile[9], profile[26] });
	}

	[Fact]
	public void OnlyTheCreatorOrTheAdminRemovesPlayers()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "r"), b = Join(Guest("Guest2"), "Guest2", "r");
		b.Connection.Send("AdminServerKick", "Guest1");
		b.Connection.Send("VoteServerKick", "Guest1");
		a.Wait("ServerEventMessage");
		Assert.False(a.Has("ForcedDisconnect"));
		a.Connection.Send("AdminServerKick", "Guest2");
		Assert.Equal("Guest2", b.Wait("ForcedDisconnect").GetString(0));
		a.Wait("ForcedDisconnect");
		Assert.Equal("Guest2", a.Wait("PlayerLeft").GetString(0));

		Peer admin = Join(Register("serveradmin"), "simpleserveradmin", "r");
		a.Connection.Send("ShutdownServer");
		a.Sync();
		Assert.False(admin.Has("ForcedDisconnect"));
		admin.Connection.Send("ShutdownServer");
		Assert.Equal("Guest1", a.Wait("ForcedDisconnect").GetString(0));
		Assert.Equal("no rooms", Server.Command("rooms"));
	}

	[Fact]
	public void VoiceRoomsGroupsAndPackets()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "2.1", "ClanServerVoiceV1015", "0"), b = Join(Guest("Guest2"), "Guest2", "2.1", "ClanServerVoiceV1015", "0");
		Assert.Equal(1, a.Wait("PlayerJoined").GetInt(14));
		b.Connection.Send("ChangeGroup", 3);
		Assert.Equal(3, a.Wait("ChangeGroup").GetInt(1));
		b.Connection.Send("VoiceChat", 4, new byte[] { 1, 2, 3, 4 }, 1, 160, 8000);
		Message voice = a.Wait("VoiceChat");
		Assert.Equal("Guest2", voice.GetString(0));
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, voice.GetByteArray(2));
		Assert.Equal(8000, voice.GetInt(5));
		b.Sync();
		Assert.False(b.Has("VoiceChat"));
	}

	[Fact]
	public void ConsoleSendsTypedArguments()
	{
		Peer a = Join(Guest("Guest1"), "Guest1", "r");
		Assert.StartsWith("sent", Server.Command("send r * PlayerWasKilled Guest2 i:3 f:1.5 b:true s:\"two words\" word"));
		Message m = a.Wait("PlayerWasKilled");
		Assert.Equal(new object[] { "Guest2", 3, 1.5f, true, "two words", "word" }, Enumerable.Range(0, 6).Select(i => m[(uint)i]));
		Assert.StartsWith("no player", Server.Command("send r Guest9 Ping"));
		Assert.Contains("Guest1 (team 1)", Server.Command("rooms"));
	}
}
