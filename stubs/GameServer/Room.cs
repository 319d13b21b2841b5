// Stand-in for the game's server, room side: each room keeps its players and the state that the
// client's handlers read back (positions, teams, vehicles, health, capture points, items, map
// objects), and each message a client sends is answered with the messages that GameManager's
// handlers read (FixedUpdate for game and editor rooms, Update for voice rooms), with the
// arguments in the order and types they read them. No game rules beyond what an answer needs.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;

namespace GameServer
{
	class Player
	{
		public string Id, Name;
		public Room Room;
		public RoomSocket Socket;
		public int Team = 1, Hp = 100, VehicleType, Group = 1;
		// This round's counts in the room (the profile keeps the lifetime totals).
		public int Kills, Deaths, Score;
		public float X, Y, Z, RotX, RotY, RotZ;
		public string Vehicle = string.Empty;
		public DateTime PingSent;

		public void Send(Message m)
		{
			Socket.Send(m);
		}
	}

	class MapObject
	{
		public string Id, Type;
		public float X, Y, Z, RotY;
		public bool Locked;
	}

	class Room
	{
		public const string GameType = "ServerV1009", EditorType = "EditorV1009", VoiceType = "ClanServerVoiceV1015";
		// GameManager.GameModeTypes: the client shows two teams in TDM and CTP only.
		public const int TDM = 2, CTP = 3;
		public string Id, Type, Creator;
		public Dictionary<string, string> Data;
		public List<Player> Players = new List<Player>();
		public HashSet<string> Banned = new HashSet<string>();
		public List<MapObject> MapObjects = new List<MapObject>();
		public int NextObjectId;
		public bool AllowEveryoneToEdit = true;
		// Capture points 0..4 (CapturePointIDn): 0 held by team 1, 200 by team 2, 100 neutral.
		public int[] CapturePoints = { 100, 100, 100, 100, 100 };
		public List<Player>[] InRange = { new List<Player>(), new List<Player>(), new List<Player>(), new List<Player>(), new List<Player>() };
		public Dictionary<string, DateTime> ItemsPickedUp = new Dictionary<string, DateTime>();

		public bool IsVoice { get { return Type == VoiceType; } }

		public string Get(string key)
		{
			string value;
			return Data.TryGetValue(key, out value) && value != null ? value : string.Empty;
		}

		public int GetInt(string key, int fallback)
		{
			int value;
			return int.TryParse(Get(key), out value) ? value : fallback;
		}

		public Player Find(string id)
		{
			return Players.Find(p => p.Id == id);
		}

		public void ToAll(Message m)
		{
			foreach (Player p in Players.ToArray())
			{
				p.Send(m);
			}
		}

		public void ToOthers(Player sender, Message m)
		{
			foreach (Player p in Players.ToArray())
			{
				if (p != sender)
				{
					p.Send(m);
				}
			}
		}
	}

	partial class Server
	{
		// The client's PickupItemPoint shows an item again 120 s after it was taken.
		const double ItemRespawnSeconds = 120;
		readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();

		// What the client needs to enter a room, in the order its handlers need it: YourPlayerID
		// first (PlayerJoined is skipped until it has arrived), then the others.
		void Join(Room r, Player p)
		{
			Profile me = Profile(p.Id);
			p.Room = r;
			bool teams = r.GetInt("GameMode", 0) == Room.TDM || r.GetInt("GameMode", 0) == Room.CTP;
			p.Team = teams && r.Players.Count(q => q.Team == 1) > r.Players.Count(q => q.Team == 2) ? 2 : 1;
			r.Players.Add(p);
			p.Send(Message.Create("YourPlayerID", p.Id, r.GetInt("GameMode", 0), p.Team, TeamTitle(r, 1), TeamTitle(r, 2), r.Creator, r.Get("BelongsToClanID") != string.Empty,
				me.Ranks[1], me.Ranks[2], me.ClanId, ClanName(me), ClanTag(me), p.Group));
			if (!r.IsVoice)
			{
				p.Send(Message.Create("YourPlayerXP", me.Score, me.Level, me.Level * 100 - me.Score));
				p.Send(Message.Create("YourPlayerBalance", 0, 0));
			}
			p.Send(Message.Create("ServersSettings", r.Get("BelongsToClanID") != string.Empty, r.Get("BelongsToClanID"), r.Get("BelongsToClanTag"), r.Get("BelongsToClanName"), r.GetInt("MaxPlayersPerRoom", 8)));
			if (!r.IsVoice)
			{
				p.Send(Message.Create("SetIsEditorServer", r.Type == Room.EditorType));
				if (r.Type == Room.EditorType)
				{
					// The client keeps the last room's setting until told this room's.
					p.Send(Message.Create("UpdateAllowEveryoneToEdit", r.AllowEveryoneToEdit));
				}
				foreach (MapObject o in r.MapObjects)
				{
					p.Send(AddMapObject(o));
				}
			}
			foreach (Player q in r.Players)
			{
				if (q != p)
				{
					p.Send(PlayerJoined(q));
				}
			}
			r.ToOthers(p, PlayerJoined(p));
			if (r.GetInt("GameMode", 0) == Room.CTP)
			{
				p.Send(CapturePointsUpdate(r));
			}
		}

		void Leave(Player p)
		{
			Room r = p.Room;
			if (r == null || !r.Players.Remove(p))
			{
				return;
			}
			foreach (List<Player> inRange in r.InRange)
			{
				inRange.Remove(p);
			}
			if (p.Vehicle != string.Empty)
			{
				r.ToAll(Message.Create("VehicleReset", p.Vehicle));
			}
			r.ToAll(Message.Create("PlayerLeft", p.Id));
			if (r.Players.Count == 0)
			{
				rooms.Remove(r.Id);
			}
		}

		Message PlayerJoined(Player q)
		{
			Profile pr = Profile(q.Id);
			return Message.Create("PlayerJoined", q.Id, q.X, q.Y, q.Z, q.RotX, q.RotY, q.RotZ, q.Team, q.Vehicle != string.Empty, q.VehicleType, q.Vehicle, pr.ClanId, ClanName(pr), ClanTag(pr), q.Group);
		}

		static Message AddMapObject(MapObject o)
		{
			return Message.Create("AddMapObject", o.Id, o.Type, o.Locked, o.X, o.Y, o.Z, o.RotY);
		}

		string TeamTitle(Room r, int team)
		{
			return "Team " + team + " - " + r.Players.Where(p => p.Team == team).Sum(p => p.Kills) + " Kills";
		}

		Message Killed(string type, Player p)
		{
			return Message.Create(type, p.Id, Profile(p.Id).Level, p.Kills, p.Deaths, p.Score);
		}

		void Damage(Player shooter, Player victim, string type, int damage)
		{
			Room r = shooter.Room;
			victim.Hp = Math.Max(0, victim.Hp - damage);
			r.ToAll(Message.Create(type, shooter.Id, victim.Id, victim.Hp));
			if (victim.Hp == 0)
			{
				Profile k = Profile(shooter.Id), v = Profile(victim.Id);
				k.Kills++;
				k.Score += 10;
				v.Deaths++;
				shooter.Kills++;
				shooter.Score += 10;
				victim.Deaths++;
				victim.Hp = 100;
				r.ToAll(Message.Create("PlayerWasKilled", shooter.Id, k.Level, shooter.Kills, shooter.Deaths, shooter.Score, victim.Id, v.Level, victim.Kills, victim.Deaths, victim.Score, TeamTitle(r, 1), TeamTitle(r, 2)));
			}
		}

		void KilledByZombie(Player p)
		{
			Profile(p.Id).Deaths++;
			p.Deaths++;
			p.Hp = 100;
			p.Room.ToAll(Killed("IWasKilledByZombie", p));
		}

		// A stable number per item id (string.GetHashCode differs from run to run).
		static int ItemNumber(string itemId)
		{
			int n = 0;
			foreach (char c in itemId)
			{
				n = (n * 31 + c) & 0xffffff;
			}
			return n;
		}

		bool ItemIsPickedUp(Room r, string itemId)
		{
			DateTime at;
			return r.ItemsPickedUp.TryGetValue(itemId, out at) && (DateTime.UtcNow - at).TotalSeconds < ItemRespawnSeconds;
		}

		// Capture point rule: a point within range of players of one team only goes to that team
		// (0 for team 1, 200 for team 2); with both teams or nobody in range it keeps its value.
		void CapturePointState(Player p, int id, bool inRange)
		{
			Room r = p.Room;
			if (id < 0 || id >= r.CapturePoints.Length)
			{
				return;
			}
			r.InRange[id].Remove(p);
			if (inRange)
			{
				r.InRange[id].Add(p);
			}
			bool team1 = r.InRange[id].Any(q => q.Team == 1), team2 = r.InRange[id].Any(q => q.Team == 2);
			if (team1 != team2)
			{
				r.CapturePoints[id] = team1 ? 0 : 200;
			}
			r.ToAll(CapturePointsUpdate(r));
		}

		Message CapturePointsUpdate(Room r)
		{
			int[] cp = r.CapturePoints;
			return Message.Create("CapturePointsUpdate", cp[0], cp[1], cp[2], cp[3], cp[4], TeamTitle(r, 1), TeamTitle(r, 2));
		}

		bool CanEdit(Player p)
		{
			return p.Room.AllowEveryoneToEdit || p.Room.Creator == p.Id;
		}

		MapObject FindMapObject(Room r, string id)
		{
			return r.MapObjects.Find(o => o.Id == id);
		}

		// Called for each message a joined client sends (under the server's lock).
		internal void OnMessage(Player p, Message m)
		{
			Room r = p.Room;
			if (r == null || OnClanMessage(p, m))
			{
				return;
			}
			Player other;
			MapObject o;
			switch (m.Type)
			{
			case "Ping":
				p.Send(Message.Create("YourPing", p.PingSent == default(DateTime) ? 0 : (int)(DateTime.UtcNow - p.PingSent).TotalMilliseconds));
				break;
			case "Chat":
				// The sender's chatroom has already shown its own line.
				r.ToOthers(p, Message.Create("Chat", p.Id, m.GetString(0)));
				break;
			case "Move":
				p.X = m.GetFloat(0);
				p.Y = m.GetFloat(1);
				p.Z = m.GetFloat(2);
				p.RotX = m.GetFloat(3);
				p.RotY = m.GetFloat(4);
				p.RotZ = m.GetFloat(5);
				r.ToOthers(p, Message.Create("Move", p.Id, p.X, p.Y, p.Z, p.RotX, p.RotY, p.RotZ, m.GetInt(6)));
				break;
			case "ShootingUpdate":
				r.ToOthers(p, Message.Create("ShootingUpdate", p.Id, m.GetInt(0)));
				break;
			case "RequestPlayerPosition":
				other = r.Find(m.GetString(0));
				if (other != null)
				{
					p.Send(Message.Create("RequestPlayerPosition", other.Id, other.X, other.Y, other.Z));
				}
				break;
			case "PlayerHasRespawned":
				p.Hp = 100;
				p.Send(Message.Create("SetYourPlayerHealth", p.Hp));
				break;
			case "SetVehicleType":
				// Sent on dying and deploying: a player still in a vehicle has left it.
				if (p.Vehicle != string.Empty)
				{
					r.ToAll(Message.Create("VehicleReset", p.Vehicle));
					p.Vehicle = string.Empty;
				}
				p.VehicleType = m.GetInt(0);
				r.ToOthers(p, Message.Create("SetNetworkPlayerVehicleType", p.Id, p.VehicleType));
				break;
			case "RequestHelicopter":
				if (p.Vehicle == string.Empty && !r.Players.Any(q => q.Vehicle == m.GetString(0)))
				{
					p.Vehicle = m.GetString(0);
					p.VehicleType = m.GetInt(1);
					r.ToAll(Message.Create("VehicleEntered", p.Id, p.Vehicle, p.VehicleType));
				}
				break;
			case "ExitVehicle":
				if (p.Vehicle != string.Empty)
				{
					r.ToAll(Message.Create("VehicleLeft", p.Id, p.Vehicle));
					p.Vehicle = string.Empty;
					p.VehicleType = 1;
				}
				break;
			case "SwitchPlayerTeam":
				p.Team = 3 - p.Team;
				r.ToAll(Message.Create("SwitchPlayerTeam", p.Id, p.Team));
				break;
			case "CapturePointState":
				CapturePointState(p, m.GetInt(0), m.GetBoolean(1));
				break;
			case "RequestItemType":
				int n = ItemNumber(m.GetString(0));
				bool pickedUp = ItemIsPickedUp(r, m.GetString(0));
				// Even numbers are health items (4 types in GameManager.ItemTypesHealth), odd ones weapons (7).
				p.Send(n % 2 == 0 ? Message.Create("SetItemType", m.GetString(0), n / 2 % 4, pickedUp) : Message.Create("SetItemTypeWeapon", m.GetString(0), n / 2 % 7, pickedUp));
				break;
			case "RequestItemPickup":
				// The first to ask takes the item (true to all); a later asker only hides it (false).
				if (ItemIsPickedUp(r, m.GetString(0)))
				{
					p.Send(Message.Create("SetItemPickUp", p.Id, m.GetString(0), false));
				}
				else
				{
					r.ItemsPickedUp[m.GetString(0)] = DateTime.UtcNow;
					r.ToAll(Message.Create("SetItemPickUp", p.Id, m.GetString(0), true));
				}
				break;
			case "IWasKilledByZombie":
				KilledByZombie(p);
				break;
			case "ApplyDamageFromNPC":
				p.Hp = Math.Max(0, p.Hp - 10);
				p.Send(Message.Create("ApplyDamageFromNPC", p.Hp));
				if (p.Hp == 0)
				{
					KilledByZombie(p);
				}
				break;
			case "ApplyDamageToNetworkPlayer":
			case "ApplyDamageToNetworkPlayerHS":
				other = r.Find(m.GetString(0));
				if (other != null && other != p)
				{
					Damage(p, other, m.Type, m.Type.EndsWith("HS") ? 50 : 20);
				}
				break;
			case "ApplyDamageToMob":
			case "ApplyDamageToMob100":
				r.ToAll(Message.Create("ApplyDamageToMob", p.Id, m.GetString(0), m.Type == "ApplyDamageToMob100" ? 100 : 25));
				break;
			case "KilledMob":
				Profile(p.Id).NpcKills++;
				Profile(p.Id).Score += 5;
				p.Score += 5;
				Message killed = Killed("KilledMob", p);
				killed.Add(m.GetString(0));
				killed.Add(TeamTitle(r, 1));
				killed.Add(TeamTitle(r, 2));
				r.ToAll(killed);
				break;
			case "ShutdownServer":
				if (p.Name == "serveradmin")
				{
					foreach (Player q in r.Players.ToArray())
					{
						q.Send(Message.Create("ForcedDisconnect", q.Id, "The server has been shut down."));
						Kick(q);
					}
				}
				break;
			case "RequestAddMapObject":
			case "RequestAddMapObjectDetailed":
				if (CanEdit(p))
				{
					bool detailed = m.Type == "RequestAddMapObjectDetailed";
					// A plain add puts the object where the adding player last was.
					o = new MapObject { Id = "MapObject" + ++r.NextObjectId, Type = m.GetString(0), X = detailed ? m.GetFloat(1) : p.X, Y = detailed ? m.GetFloat(2) : p.Y,
						Z = detailed ? m.GetFloat(3) : p.Z, RotY = detailed ? m.GetFloat(4) : 0f, Locked = detailed && m.GetBoolean(5) };
					r.MapObjects.Add(o);
					r.ToAll(AddMapObject(o));
				}
				break;
			case "RequestRemoveMapObject":
				o = FindMapObject(r, m.GetString(0));
				if (o != null && CanEdit(p))
				{
					r.MapObjects.Remove(o);
					r.ToAll(Message.Create("RemoveMapObject", o.Id));
				}
				break;
			case "RequestUpdateMapObjectIsLocked":
				o = FindMapObject(r, m.GetString(0));
				if (o != null && r.Creator == p.Id)
				{
					o.Locked = m.GetBoolean(1);
					r.ToAll(Message.Create("UpdateMapObjectIsLocked", o.Id, o.Locked));
				}
				break;
			case "RequestUpdateMapObjectPosition":
			case "RequestUpdateMapObjectRotation":
				o = FindMapObject(r, m.GetString(0));
				if (o != null && CanEdit(p))
				{
					if (m.Type.EndsWith("Position"))
					{
						o.X = m.GetFloat(1);
						o.Y = m.GetFloat(2);
						o.Z = m.GetFloat(3);
					}
					else
					{
						o.RotY = m.GetFloat(2);
					}
					r.ToOthers(p, Message.Create(m.Type.Substring("Request".Length), o.Id, m.GetFloat(1), m.GetFloat(2), m.GetFloat(3)));
				}
				break;
			case "RequestUpdateAllowEveryoneToEdit":
				if (r.Creator == p.Id)
				{
					r.AllowEveryoneToEdit = m.GetBoolean(0);
					r.ToAll(Message.Create("UpdateAllowEveryoneToEdit", r.AllowEveryoneToEdit));
				}
				break;
			case "ChangeGroup":
				p.Group = m.GetInt(0);
				r.ToAll(Message.Create("ChangeGroup", p.Id, p.Group));
				break;
			case "VoiceChat":
				r.ToOthers(p, Message.Create("VoiceChat", p.Id, m.GetInt(0), m.GetByteArray(1), m.GetInt(2), m.GetInt(3), m.GetInt(4)));
				break;
			default:
				Console.WriteLine("room " + r.Id + ": no answer for " + m.Type + " from " + p.Id);
				break;
			}
		}
	}
}
