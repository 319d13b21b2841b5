/*
 * Drives the game's clan, profile and report screens end to end through console commands, while
 * other accounts sit in the same room as library peers that send requests and collect the server's
 * replies. Each test enters a room (a game room, or a voice room), sets up clans either through
 * the screens or through peer messages, then checks both the drawn screen text and what the peers
 * receive. The helpers cover the shared paths: entering and creating a server, creating or joining
 * a clan, and ending a round to reach a player's profile from the scoreboard. Checks also read
 * GameManager's static fields, such as yourClanID and the player tables, directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// Clans, player profiles and reports through the start's scene, in a game room (and a voice room),
// with library players in the same room as the other clan members.
public class ClanTests : Harness
{
	/// <summary>
	/// Read inside Until lambdas, so each poll sees the menu's current screen type rather than a
	/// value captured once.
	/// </summary>
	static GameManagerMenu.DisplayScreenTypes Showing
	{
		get { return GameManagerMenu.thisInstance.displayScreenType; }
	}

	// Logs the game in (a new account, or a guest for null) and creates a Team Deathmatch server on
	// The Docks; returns the room's id.
	string Enter(string name)
	{
		// A null name takes the guest button; any other name registers an account and logs in
		// through the numbered text fields 5 and 6.
		if (name == null)
		{
			Cmd("click Play as Guest");
		}
		else
		{
			Register(name);
			Cmd("type 5 " + name);
			Cmd("type 6 pw");
			Cmd("click Login");
		}
		Shows("CREATE SERVER");
		Cmd("click CREATE SERVER");
		Cmd("click >");
		Cmd("click NEXT");
		Cmd("type 6 Arena");
		Cmd("click CREATE NOW");
		Until(() => Showing == GameManagerMenu.DisplayScreenTypes.Deploy, "no Deploy screen");
		// The room id is the first word of the server's rooms listing, so this relies on the room
		// just created being listed first.
		return Server.Command("rooms").Split(' ')[0];
	}

	/// <summary>
	/// The player id is "simple" followed by the name, which is why later checks use ids such as
	/// "simplebob" while the screens show "bob".
	/// </summary>
	static Peer Member(string name, string room)
	{
		return Join(Register(name), "simple" + name, room);
	}

	static Message Ask(Peer peer, string type, string answer, params object[] args)
	{
		// Earlier messages of the answer type are dropped first, so Wait returns the reply to this
		// request and not an older one; repeated RequestExtendedPlayerProfile calls in one test
		// depend on this.
		peer.Got.RemoveAll(m => m.Type == answer);
		peer.Connection.Send(type, args);
		return peer.Wait(answer);
	}

	static void Invite(Peer founder, string playerID)
	{
		founder.Connection.Send("InviteToClan", playerID);
		// The founder's invite is only counted as sent once the server's event message with this
		// exact text arrives.
		Assert.Equal(playerID + " has been invited to the clan.", founder.Wait("ServerEventMessage").GetString(0));
	}

	// ClanMenu CREATE CLAN, then the creator's CREATE CLAN with a name and a tag.
	static void CreateClan(string name, string tag)
	{
		Cmd("click CLAN");
		Cmd("click CREATE CLAN");
		Cmd("type 10 " + name);
		Cmd("type 11 " + tag);
		// Control 6 submits the form; text fields 10 and 11 hold the clan name and tag typed
		// above.
		Cmd("click 6");
		Shows("The clan " + name + " has been created.");
		Shows("MEMBER LIST");
	}

	// A pending invite accepted with ClanMenu's JOIN CLAN.
	static void JoinByInvite()
	{
		Cmd("click CLAN");
		Shows("JOIN CLAN");
		Cmd("click JOIN CLAN");
		Shows("MEMBER LIST");
	}

	// The round ends (the server's console), and the final scoreboard opens that player's profile.
	void ProfileFromScoreboard(string room, string name, string shown = "Ban Votes: ")
	{
		// The console sends GameEnded to every player in the room ("*"), which brings up the final
		// scoreboard and its READY FOR NEXT ROUND button.
		Server.Command("send " + room + " * GameEnded i:1 \"Team 1\" \"Team 2\"");
		Shows("READY FOR NEXT ROUND");
		// Scoreboard rows are labelled ": " followed by the player's name. The default shown text
		// appears on a full profile; a guest sees other text instead.
		Cmd("click : " + name);
		Shows(shown);
	}

	// The last control with this text (NetPlayerProfile's CLAN tab, below the top navigation's CLAN).
	static void ClickLast(string text)
	{
		// Screen rows quote each control's text, so the match is on the whole label; the first
		// word of the trimmed row is then used as the click target.
		string line = Screen().Split('\n').Last(l => l.Contains("\"" + text + "\""));
		Cmd("click " + line.Trim().Split(' ')[0]);
	}

	static void Has(params string[] texts)
	{
		string screen = Screen();
		foreach (string text in texts)
		{
			// Quoting the text makes "CLAN" not match inside "CREATE CLAN" or "JOIN CLAN".
			Assert.Contains("\"" + text + "\"", screen);
		}
	}

	static void HasNot(params string[] texts)
	{
		string screen = Screen();
		foreach (string text in texts)
		{
			Assert.DoesNotContain("\"" + text + "\"", screen);
		}
	}

	[Fact]
	public void ClanMenuShowsYourClanOnlineMembersAndAPendingInvite()
	{
		Peer bob = Member("bob", Enter("alice"));
		Cmd("click CLAN");
		Shows("CREATE CLAN");
		HasNot("JOIN CLAN", "LEAVE CLAN");

		// Bob creates the clan and invites alice by message, so only the screen's joining path is
		// exercised here.
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "We hunt", "wolves.example");
		Invite(bob, "simplealice");
		Cmd("click CLAN");
		Shows("Clan Invite from: Wolves");
		Cmd("click JOIN CLAN");
		Shows("You have joined the clan Wolves.");
		// The player is in the clan at once: its buttons replace CREATE CLAN.
		Shows("MEMBER LIST");
		HasNot("CREATE CLAN", "JOIN CLAN", "CLAN APPLICATIONS");
		Cmd("click CLAN");
		// Both members are counted online because both are in the room.
		Shows("2 Online - 2 Total - You have joined the clan Wolves.");
		Has("1: alice", "2: bob");
	}

	[Fact]
	public void ClanCreatorCreatesTheClanAndRefusesAnEmptyOrTakenNameOrTag()
	{
		Peer bob = Member("bob", Enter("alice"));
		// Bob takes "Bears"/"BR" first, so the refusals below show the name and tag checks ignore
		// case: "bears" and "br" are both reported as taken.
		Ask(bob, "CreateClan", "CreateClan", "Bears", "BR", "", "");
		Cmd("click CLAN");
		Cmd("click CREATE CLAN");
		// With fields 10 and 11 still empty the submit is refused.
		Cmd("click 6");
		Shows("A clan needs a name and a tag.");
		Cmd("type 10 bears");
		Cmd("type 11 WLF");
		Cmd("click 6");
		Shows("The clan name bears is taken.");
		Cmd("type 10 Wolves");
		Cmd("type 11 br");
		Cmd("click 6");
		Shows("The clan tag br is taken.");

		Cmd("type 11 WLF");
		// Fields 13 and 15 hold the site and description, which come back as elements 5 and 4 of
		// ClanProfile below.
		Cmd("type 13 wolves.example");
		Cmd("type 15 We hunt at night");
		Cmd("click 6");
		Shows("The clan Wolves has been created.");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.ClanMenu, Showing);
		Shows("MEMBER LIST");
		Has("CLAN APPLICATIONS", "LEAVE CLAN");
		Message clan = Ask(bob, "RequestClanProfileByName", "ClanProfile", "Wolves");
		// ClanProfile's first six values are the clan id, the founder's player id, name, tag,
		// description and site.
		Assert.Equal(new object[] { GameManager.yourClanID, "simplealice", "Wolves", "WLF", "We hunt at night", "wolves.example" }, Enumerable.Range(0, 6).Select(i => clan[(uint)i]));
	}

	[Fact]
	public void ClanListByLetterAndBySizeOpensAClanProfileToApplyTo()
	{
		string room = Enter("alice");
		Peer bob = Member("bob", room), carol = Member("carol", room), dave = Member("dave", room);
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "We hunt", "wolves.example");
		Ask(dave, "CreateClan", "CreateClan", "Apes", "APE", "", "");
		Invite(bob, "simplecarol");
		Ask(carol, "AcceptInviteToClan", "AcceptInviteToClan");

		Cmd("click CLAN");
		Cmd("click VIEW LIST OF CLANS");
		// Before a letter is picked the list is empty and the letter range is blank.
		Shows("0 Clans From  To 0 - ");
		Cmd("click W");
		// Wolves counts bob and carol, who accepted the invite.
		Shows("# 1  -  2 Members  -  Wolves");
		Assert.Contains("\"1 Clans From W To X - ", Screen());
		Cmd("click Largest Clans");
		// Largest Clans ranks across all letters: Wolves with 2 members is #1, Apes with 1 member
		// is #2.
		Shows("# 2  -  1 Members  -  Apes");
		Has("# 1  -  2 Members  -  Wolves");

		Cmd("click PROFILE");
		Shows("[ WLF ] Wolves");
		Has("Founder: bob", "Site: wolves.example", "Description: We hunt", "Members: 2 / 50", "Game Servers: 0");
		Cmd("click APPLY TO CLAN");
		Shows("Application sent to Wolves.");
		Has("New Application Sent and Deleted all old Applications.");
		// The application reaches the clan's founder with alice's player id as its first value.
		Assert.Equal("simplealice", Ask(bob, "RequestClanApplications", "ClanApplications").GetString(0));
	}

	[Fact]
	public void ClanApplicationsAreAcceptedAndDeniedAndTheListReloads()
	{
		string room = Enter("alice");
		Peer bob = Member("bob", room), carol = Member("carol", room);
		CreateClan("Wolves", "WLF");
		Ask(bob, "ApplyToClan", "ApplyToClan", GameManager.yourClanID);
		Ask(carol, "ApplyToClan", "ApplyToClan", GameManager.yourClanID);

		Cmd("click CLAN");
		Cmd("click CLAN APPLICATIONS");
		Shows("2 Total - ");
		Has("1: bob", "2: carol");
		// ACCEPT acts on the first row (bob); the list then reloads with carol alone, and DENY
		// acts on her.
		Cmd("click ACCEPT");
		Shows("1 Total - simplebob has joined the clan.");
		Has("1: carol");
		Cmd("click DENY");
		Shows("0 Total - simplecarol's application was denied.");
		// Element 5 of ExtendedPlayerProfile is the player's clan id: bob now has alice's clan.
		Assert.Equal(GameManager.yourClanID, Ask(bob, "RequestExtendedPlayerProfile", "ExtendedPlayerProfile", "simplebob").GetString(5));
		Message denied = Ask(carol, "RequestExtendedPlayerProfile", "ExtendedPlayerProfile", "simplecarol");
		// The denied player's elements 4 and 5 both stay empty.
		Assert.Equal(new[] { "", "" }, new[] { denied.GetString(4), denied.GetString(5) });
	}

	[Fact]
	public void MemberListShowsOnlineAndOfflineMembers()
	{
		string room = Enter("alice");
		Peer bob = Member("bob", room), carol = Member("carol", room);
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "", "");
		Invite(bob, "simplealice");
		Invite(bob, "simplecarol");
		Ask(carol, "AcceptInviteToClan", "AcceptInviteToClan");
		carol.Connection.Disconnect();
		// Waiting until carol leaves the rooms listing makes her count as offline on the member
		// list.
		Until(() => !Server.Command("rooms").Contains("simplecarol"), "carol is still online");

		JoinByInvite();
		Cmd("click MEMBER LIST");
		Shows("3 Total - ");
		string[] lines = Screen().Split('\n');
		// The list is laid out as the online header, two online rows, the offline header and
		// carol's row, so from the "1 Offline" row the online header sits three rows up.
		int offline = Array.FindIndex(lines, l => l.Contains("\"1 Offline\""));
		Assert.Contains("\"2 Online\"", lines[offline - 3]);
		// Each row's label is the text between its first pair of quotes.
		Assert.Equal(new[] { "1: alice", "2: bob", "1 Offline", "1: carol" }, lines.Skip(offline - 2).Take(4).Select(l => l.Split('"')[1]));
	}

	[Fact]
	public void ClanTabInvitesPromotesDemotesAndKicksAndLeaveClanLeaves()
	{
		string room = Enter("alice");
		Peer bob = Member("bob", room);
		CreateClan("Wolves", "WLF");
		ProfileFromScoreboard(room, "bob");
		// ClickLast picks the profile's CLAN tab; the first CLAN on screen is the top
		// navigation's.
		ClickLast("CLAN");
		Cmd("click INVITE TO CLAN");
		Shows("Invite Request Sent");
		Assert.True(Ask(bob, "AcceptInviteToClan", "AcceptInviteToClan").GetBoolean(1));

		Cmd("click CLAN");
		Shows("2: bob");
		Cmd("click 2: bob");
		Shows("Clan Rank: Recruit");
		// Each promote lifts a rank from 1 to 2 and the matching demote lowers it back to 1, each
		// confirmed by its own message.
		string[][] steps = { new[] { "CLAN PROMOTE", "clan rank is now 2" }, new[] { "GAME SERVERS PROMOTE", "game servers rank is now 2" },
			new[] { "VOICE CHAT PROMOTE", "voice servers rank is now 2" }, new[] { "CLAN DEMOTE", "clan rank is now 1" },
			new[] { "GAME SERVERS DEMOTE", "game servers rank is now 1" }, new[] { "VOICE CHAT DEMOTE", "voice servers rank is now 1" } };
		foreach (string[] step in steps)
		{
			Cmd("click " + step[0]);
			Shows("simplebob's " + step[1] + ".");
		}
		Cmd("click KICK FROM CLAN");
		// The kick needs a second, confirming click.
		Cmd("click CONFIRM: KICK FROM CLAN");
		Shows("simplebob has been kicked from the clan.");
		Assert.Equal("", Ask(bob, "RequestExtendedPlayerProfile", "ExtendedPlayerProfile", "simplebob").GetString(5));

		Cmd("click CLAN");
		Cmd("click LEAVE CLAN");
		Shows("You have left the clan Wolves.");
		Shows("CREATE CLAN");
		// Leaving clears the game's own clan id.
		Assert.Equal("", GameManager.yourClanID);
	}

	[Fact]
	public void AMemberRowOpensTheProfileAndJoinsTheirGameAndVoiceServers()
	{
		Enter("alice");
		Client bobClient = Register("bob");
		// Bob's one client is in both the Harbour game room and the Den voice room, so his profile
		// can offer both servers.
		Peer bob = Join(bobClient, "simplebob", "Harbour");
		Peer bobVoice = Join(bobClient, "simplebob", "Den", "ClanServerVoiceV1015", "0");
		Join(Register("carol"), "simplecarol", "Harbour");
		// Five damage messages are sent and the wait for PlayerWasKilled gives bob the kill that
		// shows on his profile as Kills 1 and Score 10.
		for (int shot = 0; shot < 5; shot++)
		{
			bob.Connection.Send("ApplyDamageToNetworkPlayer", "simplecarol");
		}
		bob.Wait("PlayerWasKilled");
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "", "");
		Invite(bob, "simplealice");
		JoinByInvite();

		Cmd("click CLAN");
		Shows("2: bob");
		Cmd("click 2: bob");
		Shows("Kills: 1");
		Has("bob", "Rank: 1", "Score: 10", "Wolves", " - Founder", " - Server: Founder", "Deaths: 0", "Kicked: 0");
		Cmd("click JOIN");
		Cmd("click JOIN THEIR GAME SERVER");
		// Right after the click the loading screen is up; the Deploy screen follows once the join
		// completes.
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.LoadingMapProcessingScreen, Showing);
		Until(() => Showing == GameManagerMenu.DisplayScreenTypes.Deploy, "not in their game server");
		Assert.Equal("ZombieInfestedMountains", Application.loadedLevelName);
		Until(() => bob.Got.Any(m => m.Type == "PlayerJoined" && m.GetString(0) == GameManager.yourPlayerID), "bob saw no PlayerJoined of alice");
		// The rooms listing shows alice added to Harbour beside bob and carol.
		Assert.Contains("Harbour ServerV1009 \"test\": simplebob (team 1), simplecarol (team 2), simplealice", Server.Command("rooms"));

		// Their voice server, before the voice chat screens were ever opened.
		Cmd("click CLAN");
		Cmd("click 2: bob");
		Shows("JOIN THEIR VOICE CHAT SERVER");
		Cmd("click JOIN THEIR VOICE CHAT SERVER");
		// The group counts alice and bob.
		Shows("GROUP 1 ( 2 / 8 )");
		Cmd("click PUSH TO TALK");
		Assert.Equal(GameManager.yourPlayerID, bobVoice.Wait("VoiceChat").GetString(0));
	}

	[Fact]
	public void ReportTabVotesAndReportsAreCountedAndAdminsKickAndBan()
	{
		string room = Enter("alice");
		Peer bob = Member("bob", room);
		Client carolClient = Register("carol");
		Peer carol = Join(carolClient, "simplecarol", room);
		ProfileFromScoreboard(room, "bob");
		Cmd("click REPORT");
		Shows("ADMIN KICK");
		Has("ADMIN IP BAN");
		string[] reports = { "VOTE KICK", "VOTE IP BAN", "REPORT LANGUAGE", "REPORT HACKING" };
		string[] answers = { "voted to kick", "voted to ban", "reported the language of", "reported hacking by" };
		// Each report button is paired with the verb of the event message bob receives for it.
		for (int i = 0; i < reports.Length; i++)
		{
			Cmd("click " + reports[i]);
			Assert.Equal("simplealice has " + answers[i] + " simplebob.", bob.Wait("ServerEventMessage").GetString(0));
		}
		// One vote or report per player: the buttons are gone.
		HasNot(reports);
		Cmd("click DEPLOY");
		Cmd("click READY FOR NEXT ROUND");
		Shows("DEPLOY NOW");
		Cmd("click DEPLOY NOW");
		// The hacking report is shown to alice as an event line once she deploys again.
		Shows("alice has reported hacking by bob.");

		ProfileFromScoreboard(room, "bob");
		// One kick vote and one ban vote; Reported counts the language and hacking reports.
		Has("Kick Votes: 1", "Ban Votes: 1", "Reported: 2", "Kicked: 0");
		Cmd("click ADMIN KICK");
		Assert.Equal("simplebob", bob.Wait("ForcedDisconnect").GetString(0));
		Until(() => !Server.Command("rooms").Contains("simplebob"), "bob is still in the room");

		Cmd("click DEPLOY");
		Cmd("click : carol");
		Shows("ADMIN IP BAN");
		// The ForcedDisconnect messages already held are dropped, so the wait below returns the
		// ban's message.
		carol.Got.RemoveAll(m => m.Type == "ForcedDisconnect");
		Cmd("click ADMIN IP BAN");
		Assert.Equal("simplecarol has been banned from the server.", carol.Wait("ForcedDisconnect").GetString(1));
		Until(() => !Server.Command("rooms").Contains("simplecarol"), "carol is still in the room");
		// Carol's attempt to rejoin fails with a PlayerIOError, so the ban holds after the
		// disconnect.
		object again = Run(done => carolClient.Multiplayer.CreateJoinRoom(room, "ServerV1009", true, null, null, c => done(c), e => done(e)));
		Assert.IsType<PlayerIOError>(again);
		Until(() => !GameManager.players.ContainsKey("simplecarol"), "carol is still shown in the game");
		Assert.True(GameManager.joinedroom);
	}

	[Fact]
	public void FromAVoiceRoomProfilesClanProfilesApplyVotesAndAdminKicks()
	{
		Register("alice");
		Cmd("type 5 alice");
		Cmd("type 6 pw");
		Cmd("click Login");
		Shows("VOICE CHAT SERVERS");
		Cmd("click VOICE CHAT SERVERS");
		Cmd("click CREATE SERVER");
		Cmd("type 5 Den");
		Cmd("click CREATE NOW");
		Shows("GROUP 1 ( 1 / 8 )");
		// Bob joins the voice room by the id the game just created.
		Peer bob = Join(Register("bob"), "simplebob", GameManager.currentVoiceRoomID, "ClanServerVoiceV1015", "0");
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "", "");

		Shows("2: bob");
		Cmd("click 2: bob");
		Shows("Founder");
		// Outside a game room the top navigation has no CLAN: this is the profile's clan button.
		Cmd("click CLAN");
		Shows("[ WLF ] Wolves");
		Cmd("click APPLY TO CLAN");
		Shows("Application sent to Wolves.");

		// The profile is reopened from the voice server list to reach its REPORT tab.
		Cmd("click VOICE CHAT SERVERS");
		Cmd("click 2: bob");
		Cmd("click REPORT");
		Shows("Voice Chat Server");
		Cmd("click VOTE KICK");
		Assert.Equal("simplealice has voted to kick simplebob.", bob.Wait("ServerEventMessage").GetString(0));
		Cmd("click REPORT LANGUAGE");
		Cmd("click REPORT HACKING");
		Cmd("click VOICE CHAT SERVERS");
		Cmd("click 2: bob");
		// Reported counts the language and hacking reports made above.
		Shows("Reported: 2");
		Cmd("click ADMIN KICK");
		Assert.Equal("simplebob", bob.Wait("ForcedDisconnect").GetString(0));
		Until(() => !GameManager.voicePlayers.ContainsKey("simplebob"), "bob is still in the voice room");
	}

	[Fact]
	public void GuestsCannotApplyNorSeeProfiles()
	{
		string room = Enter(null);
		Peer bob = Member("bob", room);
		Ask(bob, "CreateClan", "CreateClan", "Wolves", "WLF", "", "");
		Cmd("click CLAN");
		Cmd("click VIEW LIST OF CLANS");
		Cmd("click W");
		Shows("PROFILE");
		Cmd("click PROFILE");
		Shows("[ WLF ] Wolves");
		Has("Guests cannot Join Clans.");
		HasNot("APPLY TO CLAN");

		// A guest's profile shows the refusal text in place of the vote counts.
		ProfileFromScoreboard(room, "bob", "Guests do not have Profile Access.");
		Cmd("click REPORT");
		// A guest's REPORT tab shows neither the player's stats nor the vote and report buttons.
		Assert.DoesNotContain("Kills: ", Screen());
		HasNot("VOTE KICK", "REPORT LANGUAGE");
	}

	[Fact]
	public void RecruitsGetNoRankButtonsAndOnAClanServerAdminsNeedTheirRank()
	{
		Client bobClient = Register("bob");
		Peer lobby = Join(bobClient, "simplebob", "Lobby");
		Ask(lobby, "CreateClan", "CreateClan", "Wolves", "WLF", "", "");
		Invite(lobby, "simplealice");
		// Bob leaves the lobby after inviting alice, so the invite is still pending when she logs
		// in.
		lobby.Connection.Disconnect();
		Peer bob = new Peer { Id = "simplebob" };
		Dictionary<string, string> data = new Dictionary<string, string> { { "MapID", "10" }, { "MapVersionNumber", "102" }, { "MapName", "Zombie Mountains" },
			{ "ServerName", "Den" }, { "GameMode", "3" }, { "MaxPlayers", "8" }, { "CurrentPing", "" }, { "BelongsToCreatorsClan", "True" } };
		bob.Connection = (Connection)Run(done => bobClient.Multiplayer.CreateJoinRoom("Den", "ServerV1009", true, data, null, c =>
		{
			// The handler is attached before done, so no message bob gets in the room is missed.
			c.OnMessage += (sender, m) => bob.Got.Add(m);
			done(c);
		}, e => done(e)));
		Register("alice");
		Cmd("type 5 alice");
		Cmd("type 6 pw");
		Cmd("click Login");
		// The server list shows Den under the clan's tag and name.
		Shows("WLF Wolves");
		Cmd("click JOIN");
		Until(() => Showing == GameManagerMenu.DisplayScreenTypes.Deploy, "not in Den");
		JoinByInvite();
		// As a recruit alice gets no CLAN APPLICATIONS button.
		HasNot("CLAN APPLICATIONS");

		Cmd("click CLAN");
		Shows("2: bob");
		Cmd("click 2: bob");
		Shows("Ban Votes: ");
		ClickLast("CLAN");
		HasNot("CLAN PROMOTE", "GAME SERVERS PROMOTE", "KICK FROM CLAN", "INVITE TO CLAN");
		Cmd("click REPORT");
		Shows("VOTE KICK");
		HasNot("ADMIN KICK", "ADMIN IP BAN");

		// Game servers rank 4 (Moderator) kicks on the clan's servers; banning needs 5.
		for (int rank = 2; rank <= 4; rank++)
		{
			Assert.Equal("simplealice's game servers rank is now " + rank + ".", Ask(bob, "ClanGameServersPromote", "ClanGameServersPromote", "simplealice").GetString(0));
		}
		Cmd("click CLAN");
		// The new rank reaches the game by message, so the test waits for it before reopening the
		// profile.
		Until(() => GameManager.yourClanGameServersRank == 4, "no new rank");
		Cmd("click 2: bob");
		// At game servers rank 4 the kick button appears but the IP ban does not.
		Shows("ADMIN KICK");
		HasNot("ADMIN IP BAN");
	}
}
