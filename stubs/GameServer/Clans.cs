// Stand-in for the game's server, clans and player profiles: kept in memory and answered with
// the messages GameManager's handlers read (text, and a success flag where the handler reads
// one). The only rules are those an answer needs: a name taken, a rank too low, no such clan.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;

namespace GameServer
{
	class Profile
	{
		public string Id, ClanId = string.Empty, InviteClanId = string.Empty, ApplicationClanId = string.Empty, Description = string.Empty;
		// Ranks in the clan, its game servers and its voice servers (GameManager.PermissionRankTypes: 0 None .. 9 Founder).
		public int[] Ranks = new int[3];
		public int Score, Kills, Deaths, NpcKills, Kicks, KickVotes, IPBans, BanVotes, LanguageFlags, HackingFlags;

		public int Level { get { return 1 + Score / 100; } }
		public bool IsGuest { get { return Id.StartsWith("Guest"); } }
	}

	class Clan
	{
		public string Id, Name, Tag, Description, Site, Creator, Date;
	}

	partial class Server
	{
		const int MaxClanMembers = 50;
		readonly Dictionary<string, Profile> profiles = new Dictionary<string, Profile>();
		readonly Dictionary<string, Clan> clans = new Dictionary<string, Clan>();
		int clanCounter;

		Profile Profile(string id)
		{
			Profile pr;
			if (!profiles.TryGetValue(id, out pr))
			{
				profiles[id] = pr = new Profile { Id = id };
			}
			return pr;
		}

		Clan ClanById(string id)
		{
			Clan c;
			return clans.TryGetValue(id, out c) ? c : null;
		}

		Clan ClanByName(string name)
		{
			return clans.Values.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		string ClanName(Profile pr)
		{
			Clan c = ClanById(pr.ClanId);
			return c == null ? string.Empty : c.Name;
		}

		string ClanTag(Profile pr)
		{
			Clan c = ClanById(pr.ClanId);
			return c == null ? string.Empty : c.Tag;
		}

		List<Profile> Members(Clan c)
		{
			return profiles.Values.Where(pr => c != null && pr.ClanId == c.Id).OrderBy(pr => pr.Id, StringComparer.Ordinal).ToList();
		}

		bool IsOnline(string id)
		{
			return rooms.Values.Any(r => r.Find(id) != null);
		}

		Room CurrentRoom(string id, bool voice)
		{
			return rooms.Values.FirstOrDefault(r => (voice ? r.IsVoice : r.Type == Room.GameType) && r.Find(id) != null);
		}

		int ClanRooms(Clan c, bool voice)
		{
			return c == null ? 0 : rooms.Values.Count(r => r.IsVoice == voice && r.Get("BelongsToClanID") == c.Id);
		}

		static void Enlist(Profile pr, Clan c, int rank)
		{
			pr.ClanId = c.Id;
			pr.Ranks = new int[] { rank, rank, rank };
			pr.InviteClanId = pr.ApplicationClanId = string.Empty;
		}

		void SendClanList(Player p, IEnumerable<Clan> list)
		{
			Clan[] shown = list.ToArray();
			p.Send(Message.Create("ClanList", shown.Select(c => (object)c.Name).ToArray()));
			p.Send(Message.Create("ClanListTotalMembers", shown.Select(c => (object)Members(c).Count).ToArray()));
		}

		Message ClanProfile(Clan c)
		{
			List<Profile> members = Members(c);
			return Message.Create("ClanProfile", c.Id, c.Creator, c.Name, c.Tag, c.Description, c.Site, ClanRooms(c, true), ClanRooms(c, false), members.Count, MaxClanMembers,
				c.Date, members.Sum(pr => pr.Kills), members.Sum(pr => pr.Deaths));
		}

		Message ExtendedPlayerProfile(Profile t)
		{
			Clan c = ClanById(t.ClanId), invite = ClanById(t.InviteClanId);
			Room game = CurrentRoom(t.Id, false), voice = CurrentRoom(t.Id, true);
			int applications = c == null || t.Ranks[0] < 3 ? 0 : profiles.Values.Count(pr => pr.ApplicationClanId == c.Id);
			return Message.Create("ExtendedPlayerProfile", t.Id, t.IsGuest, t.InviteClanId, invite == null ? string.Empty : invite.Name, t.ApplicationClanId,
				t.ClanId, t.Ranks[0], t.Ranks[1], t.Ranks[2], ClanName(t), ClanTag(t), c == null ? string.Empty : c.Creator, ClanRooms(c, true), ClanRooms(c, false),
				t.Description, t.Level, t.Score, t.NpcKills, t.Kills, t.Deaths, t.Kicks, t.KickVotes, t.IPBans, t.BanVotes, t.LanguageFlags, t.HackingFlags,
				game == null ? string.Empty : game.Id, game == null ? string.Empty : game.Get("GameMode"), game == null ? string.Empty : game.Get("MapID"),
				voice == null ? string.Empty : voice.Id, t.InviteClanId != string.Empty ? 1 : 0, applications);
		}

		// Rank kinds: 0 clan, 1 game servers, 2 voice servers. Changing a rank needs rank 4 in
		// that kind and the same clan; a promotion stops at your own rank, a demotion at 1 and
		// only for someone below you.
		string ChangeRank(Profile me, Profile t, string type)
		{
			int kind = type.Contains("GameServers") ? 1 : type.Contains("VoiceServers") ? 2 : 0;
			bool promote = type.EndsWith("Promote");
			if (me.ClanId == string.Empty || t.ClanId != me.ClanId || me.Ranks[kind] < 4)
			{
				return "You are not allowed to change this rank.";
			}
			int rank = t.Ranks[kind] + (promote ? 1 : -1);
			if (promote ? rank > me.Ranks[kind] : (t == me || t.Ranks[kind] >= me.Ranks[kind] || rank < 1))
			{
				return "The rank cannot be changed further.";
			}
			t.Ranks[kind] = rank;
			return t.Id + "'s " + (kind == 1 ? "game servers " : kind == 2 ? "voice servers " : "clan ") + "rank is now " + rank + ".";
		}

		// The requests whose first argument is a player id.
		static readonly HashSet<string> PlayerArgument = new HashSet<string> { "AcceptClanApplication", "DenyClanApplication", "KickFromClan", "InviteToClan",
			"ClanPromote", "ClanDemote", "ClanGameServersPromote", "ClanGameServersDemote", "ClanVoiceServersPromote", "ClanVoiceServersDemote",
			"RequestExtendedPlayerProfile", "AdminServerKick", "AdminServerIPBan", "VoteServerKick", "VoteServerIPBan", "ReportLanguage", "ReportHacking" };

		// The requests of the clan screens, the profiles and the report tab; false for other messages.
		bool OnClanMessage(Player p, Message m)
		{
			Room r = p.Room;
			Profile me = Profile(p.Id);
			Clan mine = ClanById(me.ClanId), c;
			Profile t = PlayerArgument.Contains(m.Type) ? Profile(m.GetString(0)) : null;
			string text;
			bool ok;
			switch (m.Type)
			{
			case "RequestClanListByAlphabet":
				string start = m.GetString(0), end = m.GetString(1);
				// From the first letter up to the next one ("null" after the last letter).
				SendClanList(p, clans.Values.Where(x => string.CompareOrdinal(x.Name.ToUpperInvariant(), start) >= 0 && (end == "null" || string.CompareOrdinal(x.Name.ToUpperInvariant(), end) < 0))
					.OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase));
				return true;
			case "RequestClanListByLargest":
				SendClanList(p, clans.Values.OrderByDescending(x => Members(x).Count).ThenBy(x => x.Name, StringComparer.OrdinalIgnoreCase).Take(25));
				return true;
			case "RequestClanProfile":
			case "RequestClanProfileByName":
				c = m.Type == "RequestClanProfile" ? ClanById(m.GetString(0)) : ClanByName(m.GetString(0));
				p.Send(c != null ? ClanProfile(c) : Message.Create("ServerEventMessage", "No such clan."));
				return true;
			case "ApplyToClan":
			case "ApplyToClanByName":
				c = m.Type == "ApplyToClan" ? ClanById(m.GetString(0)) : ClanByName(m.GetString(0));
				text = me.IsGuest ? "Guests cannot join clans." : mine != null ? "You are already in a clan." : c == null ? "No such clan." : "Application sent to " + c.Name + ".";
				if (text.StartsWith("Application"))
				{
					me.ApplicationClanId = c.Id;
				}
				p.Send(Message.Create("ApplyToClan", text));
				return true;
			case "RequestClanApplications":
				p.Send(Message.Create("ClanApplications", profiles.Values.Where(pr => mine != null && me.Ranks[0] >= 3 && pr.ApplicationClanId == mine.Id).Select(pr => (object)pr.Id).ToArray()));
				return true;
			case "AcceptClanApplication":
			case "DenyClanApplication":
				ok = mine != null && me.Ranks[0] >= 3 && t.ApplicationClanId == mine.Id && (t.ClanId == string.Empty || m.Type == "DenyClanApplication");
				if (ok && m.Type == "AcceptClanApplication")
				{
					Enlist(t, mine, 1);
				}
				else if (ok)
				{
					t.ApplicationClanId = string.Empty;
				}
				text = !ok ? "No such application." : t.Id + (m.Type == "AcceptClanApplication" ? " has joined the clan." : "'s application was denied.");
				p.Send(Message.Create(m.Type, text, ok));
				return true;
			case "RequestClanMembersListComplete":
			case "RequestClanMembersListOnline":
			case "RequestClanMembersListOffline":
			case "RequestYourClanMembersListComplete":
			case "RequestYourClanMembersListOnline":
			case "RequestYourClanMembersListOffline":
				List<Profile> members = Members(m.Type.StartsWith("RequestYour") ? mine : ClanById(m.GetString(0)));
				if (!m.Type.EndsWith("Offline"))
				{
					p.Send(Message.Create("ClanMembersListOnline", members.Where(pr => IsOnline(pr.Id)).Select(pr => (object)pr.Id).ToArray()));
				}
				if (!m.Type.EndsWith("Online"))
				{
					p.Send(Message.Create("ClanMembersListOffline", members.Where(pr => !IsOnline(pr.Id)).Select(pr => (object)pr.Id).ToArray()));
				}
				return true;
			case "CreateClan":
				string name = m.GetString(0).Trim(), tag = m.GetString(1).Trim();
				text = me.IsGuest ? "Guests cannot create clans." : mine != null ? "You are already in a clan." : name == string.Empty || tag == string.Empty ? "A clan needs a name and a tag."
					: ClanByName(name) != null ? "The clan name " + name + " is taken." : clans.Values.Any(x => string.Equals(x.Tag, tag, StringComparison.OrdinalIgnoreCase)) ? "The clan tag " + tag + " is taken." : null;
				ok = text == null;
				if (ok)
				{
					c = new Clan { Id = "clan" + ++clanCounter, Name = name, Tag = tag, Description = m.GetString(2), Site = m.GetString(3), Creator = p.Id, Date = DateTime.UtcNow.ToString("yyyy-MM-dd") };
					clans[c.Id] = c;
					Enlist(me, c, 9);
					text = "The clan " + name + " has been created.";
				}
				p.Send(Message.Create("CreateClan", text, ok));
				// The client learns its new clan (yourClanID, ranks) only from its own profile.
				if (ok)
				{
					p.Send(ExtendedPlayerProfile(me));
				}
				return true;
			case "LeaveClan":
				if (mine != null)
				{
					me.ClanId = string.Empty;
					me.Ranks = new int[3];
					if (Members(mine).Count == 0)
					{
						clans.Remove(mine.Id);
					}
				}
				p.Send(Message.Create("LeaveClan", mine != null ? "You have left the clan " + mine.Name + "." : "You are not in a clan.", mine != null));
				return true;
			case "KickFromClan":
				ok = mine != null && t != me && t.ClanId == mine.Id && me.Ranks[0] > t.Ranks[0];
				if (ok)
				{
					t.ClanId = string.Empty;
					t.Ranks = new int[3];
				}
				p.Send(Message.Create("KickFromClan", ok ? t.Id + " has been kicked from the clan." : "You cannot kick " + t.Id + ".", ok));
				return true;
			case "InviteToClan":
				ok = mine != null && me.Ranks[0] >= 3 && t.ClanId == string.Empty && !t.IsGuest;
				if (ok)
				{
					t.InviteClanId = mine.Id;
				}
				// The client has no handler of its own for this answer.
				p.Send(Message.Create("ServerEventMessage", ok ? t.Id + " has been invited to the clan." : "You cannot invite " + t.Id + "."));
				return true;
			case "AcceptInviteToClan":
				c = ClanById(me.InviteClanId);
				ok = c != null && mine == null;
				if (ok)
				{
					Enlist(me, c, 1);
				}
				p.Send(Message.Create("AcceptInviteToClan", ok ? "You have joined the clan " + c.Name + "." : "There is no invite to accept.", ok));
				if (ok)
				{
					p.Send(ExtendedPlayerProfile(me));
				}
				return true;
			case "ClanPromote":
			case "ClanDemote":
			case "ClanGameServersPromote":
			case "ClanGameServersDemote":
			case "ClanVoiceServersPromote":
			case "ClanVoiceServersDemote":
				p.Send(Message.Create(m.Type, ChangeRank(me, t, m.Type)));
				return true;
			case "RequestExtendedPlayerProfile":
				p.Send(ExtendedPlayerProfile(t));
				return true;
			case "AdminServerKick":
			case "AdminServerIPBan":
				bool ban = m.Type == "AdminServerIPBan";
				Player target = r.Find(t.Id);
				// The client's rule: the room's creator, or a member of the room's clan with a game
				// (voice) servers rank of 4 to kick, 5 to ban.
				if (target == null || !(r.Creator == p.Id || (me.ClanId != string.Empty && r.Get("BelongsToClanID") == me.ClanId && me.Ranks[r.IsVoice ? 2 : 1] >= (ban ? 5 : 4))))
				{
					p.Send(Message.Create("ServerEventMessage", "You cannot remove " + t.Id + " from this server."));
					return true;
				}
				if (ban)
				{
					t.IPBans++;
					r.Banned.Add(t.Id);
				}
				else
				{
					t.Kicks++;
				}
				r.ToAll(Message.Create("ForcedDisconnect", t.Id, t.Id + (ban ? " has been banned from the server." : " has been kicked from the server.")));
				Kick(target);
				return true;
			case "VoteServerKick":
			case "VoteServerIPBan":
			case "ReportLanguage":
			case "ReportHacking":
				if (m.Type == "VoteServerKick")
				{
					t.KickVotes++;
					text = " has voted to kick ";
				}
				else if (m.Type == "VoteServerIPBan")
				{
					t.BanVotes++;
					text = " has voted to ban ";
				}
				else if (m.Type == "ReportLanguage")
				{
					t.LanguageFlags++;
					text = " has reported the language of ";
				}
				else
				{
					t.HackingFlags++;
					text = " has reported hacking by ";
				}
				r.ToAll(Message.Create("ServerEventMessage", p.Id + text + t.Id + "."));
				return true;
			}
			return false;
		}
	}
}
