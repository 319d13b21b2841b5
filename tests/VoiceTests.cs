using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// Voice chat servers through the start's scene: the top navigation's VOICE CHAT SERVERS, the voice
// server list and creator, the voice menu's groups and push to talk, with library players beside
// the game in the same voice room.
public class VoiceTests : Harness
{
	const string VoiceType = "ClanServerVoiceV1015";

	// The number of the first control of this kind on the screen.
	static int Control(string kind)
	{
		string line = Screen().Split('\n').First(l => l.Contains(" " + kind + " "));
		return int.Parse(line.Trim().Split(' ')[0]);
	}

	static void OpenVoiceServers()
	{
		Cmd("click Play as Guest");
		Shows("VOICE CHAT SERVERS");
		Cmd("click VOICE CHAT SERVERS");
		Shows("Voice Servers - ");
	}

	// The game creates a voice server and a library player joins it.
	static Peer CreateWithPeer()
	{
		OpenVoiceServers();
		Cmd("click CREATE SERVER");
		Cmd("type " + Control("TextField") + " Lounge");
		Cmd("click CREATE NOW");
		Shows("GROUP 1 ( 1 / 8 )");
		Peer peer = Join(Guest("Guest2"), "Guest2", GameManager.currentVoiceRoomID, VoiceType, "0");
		Shows("2: Guest2");
		return peer;
	}

	[Fact]
	public void VoiceServersAreCreatedListedAndJoined()
	{
		Peer peer = CreateWithPeer();
		string room = GameManager.currentVoiceRoomID;
		Assert.StartsWith("2.", room);
		Assert.Contains(room + " " + VoiceType + " \"Lounge\": ", Server.Command("rooms"));
		Assert.NotNull(GameObject.Find("Guest2Voice").GetComponent<VoiceChatNetworkProxy>());
		Assert.Equal(GameManager.yourPlayerID, peer.Wait("PlayerJoined").GetString(0));

		Cmd("click SERVER LIST");
		Shows("1 Voice Servers - 2 Chatters");
		Assert.Contains("\"" + room + "\"", Screen());
		// The voice prefab, with the recorder, is loaded once.
		Cmd("click VOICE CHAT SERVERS");
		Assert.Equal(1, GameObject.Find("GameSettings").transform.childCount);
		Assert.Same(GameObject.Find("VoiceChat(Clone)").GetComponent<VoiceChatRecorder>(), VoiceChatRecorder.Instance);

		// JOIN leaves the joined server first, here to come back to it.
		Cmd("click SERVER LIST");
		Shows("JOIN");
		Cmd("click JOIN");
		Assert.Equal(GameManager.yourPlayerID, peer.Wait("PlayerLeft").GetString(0));
		Assert.Equal(GameManager.yourPlayerID, peer.Wait("PlayerJoined").GetString(0));
		Shows("Server " + room + " ( 2 )");
		Shows("2: Guest2");
		Assert.Same(GameManager.voicePlayers["Guest2"].playerGameObject, GameObject.Find("Guest2Voice"));
	}

	[Fact]
	public void VoiceMenuGroupsLeaversPingAndEvents()
	{
		Peer peer = CreateWithPeer();
		string room = GameManager.currentVoiceRoomID;

		peer.Connection.Send("ChangeGroup", 4);
		Shows("GROUP 4 ( 1 / 8 )");
		Cmd("click GROUP 3 ( 0 / 8 )");
		Assert.Equal("Guest2", peer.Wait("ChangeGroup").GetString(0));
		Message moved = peer.Wait("ChangeGroup");
		Assert.Equal(new object[] { GameManager.yourPlayerID, 3 }, new[] { moved[0], moved[1] });
		Until(() => GameManager.yourVoiceGroupID == 3, "not moved to group 3");
		// Neither your own group nor a full one is asked for.
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " ServersSettings b:false s: s: s: i:1");
		Shows("GROUP 4 ( 1 / 1 )");
		Cmd("click GROUP 3 ( 1 / 1 )");
		Cmd("click GROUP 4 ( 1 / 1 )");
		peer.Sync();
		Assert.False(peer.Has("ChangeGroup"));

		Cmd("click SHOW BUTTONS");
		Assert.Contains("Voice Volume", Screen());
		Cmd("click HIDE BUTTONS");
		Assert.DoesNotContain("Voice Volume", Screen());

		GameManager.yourVoicePing = -1;
		Server.Command("send " + room + " " + GameManager.yourPlayerID + " Ping");
		Until(() => GameManager.yourVoicePing >= 0, "no YourPing");

		Server.Command("send " + room + " * ServerEventMessage \"Server restarts soon\"");
		peer.Connection.Disconnect();
		Until(() => GameObject.Find("Guest2Voice") == null, "Guest2Voice left");
		Shows("GROUP 4 ( 0 / 1 )");
		// Mini events are drawn in a game room only; the voice room's land in the same list.
		ArrayList events = (ArrayList)typeof(GameManagerMenu).GetField("miniEventEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameManagerMenu.thisInstance);
		Assert.Equal(new[] { "Server restarts soon", "Guest2 has left the Voice Server." }, events.Cast<ChatEntry>().Skip(events.Count - 2).Select(e => e.text));
	}

	[Fact]
	public void PushToTalkSendsPacketsToTheOtherPlayersProxy()
	{
		Peer peer = CreateWithPeer();
		Assert.False(VoiceChatRecorder.Instance.IsTransmitting);

		Cmd("click PUSH TO TALK");
		Assert.Contains("\"[TALKING]\"", Screen());
		Assert.True(VoiceChatRecorder.Instance.IsTransmitting);
		Message packet = peer.Wait("VoiceChat");
		Assert.Equal(new object[] { GameManager.yourPlayerID, 640, 0, 320, 16000 }, new[] { packet[0], packet[1], packet[3], packet[4], packet[5] });
		Assert.Equal(640, packet.GetByteArray(2).Length);
		// Released, the recorder stops: that one frame made the only packet.
		Assert.False(VoiceChatRecorder.Instance.IsTransmitting);
		Assert.Contains("\"PUSH TO TALK\"", Screen());
		peer.Sync();
		Assert.False(peer.Has("VoiceChat"));

		peer.Connection.Send("VoiceChat", 640, new byte[640], 0, 320, 16000);
		VoiceChatNetworkProxy proxy = GameObject.Find("Guest2Voice").GetComponent<VoiceChatNetworkProxy>();
		Until(() => proxy.packetsReceived == 1, "no packet on Guest2Voice");
		Assert.Equal(640, proxy.bytesReceived);

		// The HUD names the last speaker and shows that you stream while the button is down.
		Cmd("click PUSH TO TALK");
		Engine.Command("sendmessage PlayerIOSettings ShowMenu");
		Shows("Server Voice: Guest2 [ You are Streaming ]");
	}

	[Fact]
	public void VoiceChatOffNeitherTalksNorPlaysAndAKickLeavesTheServer()
	{
		Peer peer = CreateWithPeer();
		string room = GameManager.currentVoiceRoomID;
		GameManager.allowVoiceChat = false;

		Cmd("click PUSH TO TALK");
		Assert.False(VoiceChatRecorder.Instance.IsTransmitting);
		peer.Connection.Send("VoiceChat", 640, new byte[640], 0, 320, 16000);
		Until(() => GameManager.thisInstance.usernameOfVoiceSpeaker == "Guest2", "no VoiceChat from Guest2");
		Assert.Equal(0, GameObject.Find("Guest2Voice").GetComponent<VoiceChatNetworkProxy>().packetsReceived);
		peer.Sync();
		Assert.False(peer.Has("VoiceChat"));

		Server.Command("send " + room + " * ForcedDisconnect s:" + GameManager.yourPlayerID + " \"s:You were kicked\"");
		Shows("Voice Servers - ");
		Assert.False(GameManager.joinedVoiceRoom);
		Assert.Null(GameObject.Find("Guest2Voice"));
		Assert.Equal(GameManager.yourPlayerID, peer.Wait("PlayerLeft").GetString(0));
	}
}
