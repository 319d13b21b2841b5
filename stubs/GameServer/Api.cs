// Stand-in for the game's server, HTTP API: the methods the game calls, read and answered with the
// library's message classes and framing. Accounts live in memory. User ids: "simple" + name for
// accounts, "kong" + id for Kongregate users, the given "Guest..." id for guests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlayerIOClient;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;

namespace GameServer
{
	public partial class Server
	{
		int roomCounter;

		static A Read<A>(byte[] body) where A : identifier582, new()
		{
			return identifier5.identifier413.ReadRequest<A>(new MemoryStream(body));
		}

		static byte[] Reply(bool success, identifier582 message)
		{
			MemoryStream output = new MemoryStream();
			identifier5.identifier413.WriteResponse(output, success, message);
			return output.ToArray();
		}

		static byte[] Error(ErrorCode code, string message)
		{
			return Reply(false, new identifier5.identifier18 { identifier19 = (int)code, identifier20 = message });
		}

		string NewToken(string userId, string name)
		{
			string token = Guid.NewGuid().ToString("N");
			tokens[token] = new Login { UserId = userId, Name = name };
			return token;
		}

		Account FindAccount(string nameOrEmail)
		{
			return accounts.Values.FirstOrDefault(a => string.Equals(a.Name, nameOrEmail, StringComparison.OrdinalIgnoreCase)
				|| (!string.IsNullOrEmpty(a.Email) && string.Equals(a.Email, nameOrEmail, StringComparison.OrdinalIgnoreCase)));
		}

		byte[] Call(int method, byte[] body, string token)
		{
			switch (method)
			{
			case 10:
				identifier5.identifier6 guest = Read<identifier5.identifier6>(body);
				if (string.IsNullOrEmpty(guest.identifier9))
				{
					return Error(ErrorCode.UnknownUser, "A user id is needed.");
				}
				return Reply(true, new identifier5.identifier12 { identifier13 = NewToken(guest.identifier9, guest.identifier9), identifier14 = guest.identifier9 });
			case 400:
				identifier5.identifier22 login = Read<identifier5.identifier22>(body);
				Account account = FindAccount(login.identifier24 ?? string.Empty);
				if (account == null)
				{
					return Error(ErrorCode.UnknownUser, "Unknown user " + login.identifier24 + ".");
				}
				if (account.Password != login.identifier25)
				{
					return Error(ErrorCode.InvalidPassword, "Wrong password for " + account.Name + ".");
				}
				return Reply(true, new identifier5.identifier26 { identifier27 = NewToken("simple" + account.Name, account.Name), identifier28 = "simple" + account.Name });
			case 403:
				identifier5.identifier41 register = Read<identifier5.identifier41>(body);
				string nameError = string.IsNullOrEmpty(register.identifier43) ? "A user name is needed." : FindAccount(register.identifier43) != null ? "The user name " + register.identifier43 + " is taken." : null;
				string passwordError = string.IsNullOrEmpty(register.identifier44) ? "A password is needed." : null;
				if (nameError != null || passwordError != null)
				{
					return Reply(false, new identifier5.identifier59 { identifier60 = (int)ErrorCode.InvalidRegistrationData, identifier61 = nameError ?? passwordError, identifier62 = nameError, identifier63 = passwordError });
				}
				accounts[register.identifier43] = new Account { Name = register.identifier43, Password = register.identifier44, Email = register.identifier45 };
				return Reply(true, new identifier5.identifier53 { identifier54 = NewToken("simple" + register.identifier43, register.identifier43), identifier55 = "simple" + register.identifier43 });
			case 406:
				identifier5.identifier67 recover = Read<identifier5.identifier67>(body);
				if (FindAccount(recover.UsernameOrEmail ?? string.Empty) == null)
				{
					return Error(ErrorCode.UnknownUser, "Unknown user " + recover.UsernameOrEmail + ".");
				}
				// There is no mail here: the recovery is only logged.
				Console.WriteLine("password recovery requested for " + recover.UsernameOrEmail);
				return Reply(true, new identifier5.identifier70());
			case 412:
				identifier5.identifier72 kongregate = Read<identifier5.identifier72>(body);
				// Only the presence of the Kongregate user id and game auth token is checked here,
				// unlike Player.IO, which has the token verified with Kongregate before it accepts
				// the user.
				if (string.IsNullOrEmpty(kongregate.UserId) || string.IsNullOrEmpty(kongregate.GameAuthToken))
				{
					return Error(ErrorCode.InvalidPassword, "A Kongregate user id and token are needed.");
				}
				return Reply(true, new identifier5.identifier76 { identifier77 = NewToken("kong" + kongregate.UserId, kongregate.UserId), identifier78 = "kong" + kongregate.UserId });
			}
			Login user;
			if (!tokens.TryGetValue(token ?? string.Empty, out user))
			{
				return Error(ErrorCode.GeneralError, "Method " + method + " needs a valid player token.");
			}
			switch (method)
			{
			case 30:
				identifier5.identifier125 list = Read<identifier5.identifier125>(body);
				return Reply(true, new identifier5.identifier131 { identifier132 = rooms.Values.Where(r => r.Type == list.identifier126).Select(r => new identifier5.identifier133 {
					identifier134 = r.Id, identifier135 = r.Type, identifier136 = r.Players.Count, identifier137 = identifier0.Convert(Listed(r)) }).ToList() });
			case 27:
				identifier5.identifier139 create = Read<identifier5.identifier139>(body);
				string id = string.IsNullOrEmpty(create.identifier140) ? "room" + ++roomCounter : create.identifier140;
				Room room;
				if (!rooms.TryGetValue(id, out room))
				{
					rooms[id] = room = NewRoom(id, create.identifier141, identifier0.Convert(create.identifier143), user.UserId);
				}
				string key = Guid.NewGuid().ToString("N");
				joinKeys[key] = new Login { UserId = user.UserId, Name = user.Name, Room = room };
				return Reply(true, new identifier5.identifier146 { identifier147 = id, identifier148 = key,
					identifier149 = new List<identifier5.identifier121> { new identifier5.identifier121 { identifier122 = "127.0.0.1", identifier123 = TcpPort } } });
			}
			return Error(ErrorCode.GeneralError, "Unknown method " + method + ".");
		}

		// The room data the client sent, with the creator and (for a clan server) the creator's
		// clan filled in where the client leaves an empty or "YES" placeholder.
		Room NewRoom(string id, string type, Dictionary<string, string> data, string creator)
		{
			Clan clan = ClanById(Profile(creator).ClanId);
			string belongs;
			bool clanRoom = clan != null && data.TryGetValue("BelongsToCreatorsClan", out belongs) && belongs == "True";
			data["ServerCreator"] = creator;
			data["BelongsToClanID"] = clanRoom ? clan.Id : string.Empty;
			data["BelongsToClanName"] = clanRoom ? clan.Name : string.Empty;
			data["BelongsToClanTag"] = clanRoom ? clan.Tag : string.Empty;
			return new Room { Id = id, Type = type, Data = data, Creator = creator };
		}

		static Dictionary<string, string> Listed(Room r)
		{
			Dictionary<string, string> data = new Dictionary<string, string>(r.Data);
			data["CurrentPlayers"] = r.Players.Count.ToString();
			return data;
		}
	}
}
