// Stand-in for the game's server (the multiplayer service that the game's library calls): its HTTP
// API (guest, account and Kongregate logins, room list, room creation) and its TCP room server,
// both on 127.0.0.1 only, speaking through the library's own message classes, HTTP framing and
// room-message codec. Accounts, rooms, clans and profiles live in memory.
//   new Server().Start(httpPort, tcpPort)   0 picks a free port; HttpPort and TcpPort tell which.
//   Command(line)                           the console: "send ROOM PLAYER|* TYPE ARG..." and "rooms".
//   Stop()                                  closes both listeners and every room connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using PlayerIOClient;
using PlayerIOClient.Internal;

namespace GameServer
{
	class Account
	{
		public string Name, Password, Email;
	}

	class Login
	{
		public string UserId, Name;
		public Room Room;
	}

	// One room connection: the library's socket and codec stack, its protocol chosen by the
	// client's first byte (the library's Auto mode).
	class RoomSocket : SerializerConnection
	{
		readonly Server server;
		public Player Player;

		public RoomSocket(Server server)
		{
			this.server = server;
		}

		public override void GotMessage(Message message)
		{
			server.Received(this, message);
		}

		public override void Disconnected(SocketError error, string message)
		{
			server.Closed(this);
		}
	}

	public partial class Server
	{
		const int PingMilliseconds = 5000;
		readonly object sync = new object();
		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Login> tokens = new Dictionary<string, Login>();
		readonly Dictionary<string, Login> joinKeys = new Dictionary<string, Login>();
		readonly List<RoomSocket> sockets = new List<RoomSocket>();
		readonly BufferPool bufferPool = new BufferPool(64 * 960, 2, 2);
		HttpListener http;
		TcpListener tcp;
		Timer pingTimer;

		public int HttpPort { get; private set; }
		public int TcpPort { get; private set; }

		public void Start(int httpPort, int tcpPort)
		{
			tcp = new TcpListener(IPAddress.Loopback, tcpPort);
			tcp.Start();
			TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
			if (httpPort == 0)
			{
				// HttpListener takes no port 0: borrow a free one from the system.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				httpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			HttpPort = httpPort;
			http = new HttpListener();
			http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
			http.Start();
			new Thread(AcceptHttp) { IsBackground = true }.Start();
			new Thread(AcceptTcp) { IsBackground = true }.Start();
			pingTimer = new Timer(_ => PingAll(), null, PingMilliseconds, PingMilliseconds);
		}

		public void Stop()
		{
			pingTimer.Dispose();
			http.Close();
			tcp.Stop();
			lock (sync)
			{
				foreach (RoomSocket s in sockets.ToArray())
				{
					s.Disconnect();
				}
			}
		}

		void AcceptTcp()
		{
			while (true)
			{
				Socket socket;
				try
				{
					socket = tcp.AcceptSocket();
				}
				catch (Exception)
				{
					return;
				}
				RoomSocket s = new RoomSocket(this);
				lock (sync)
				{
					sockets.Add(s);
				}
				s.Setup(bufferPool, bufferPool, socket, socket.RemoteEndPoint);
			}
		}

		void AcceptHttp()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = http.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		// POST <base>/<methodId>, body = the method's args message, header playertoken; the reply
		// is the library's framing (ok/error marker, then the reply or error message).
		void Answer(HttpListenerContext context)
		{
			byte[] reply;
			try
			{
				MemoryStream body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				string path = context.Request.Url.AbsolutePath.TrimEnd('/');
				int method = int.Parse(path.Substring(path.LastIndexOf('/') + 1));
				lock (sync)
				{
					reply = Call(method, body.ToArray(), context.Request.Headers["playertoken"]);
				}
			}
			catch (Exception e)
			{
				reply = Error(ErrorCode.GeneralError, e.Message);
			}
			try
			{
				context.Response.StatusCode = 200;
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// the server was stopped, or the caller went away, before the reply
			}
		}

		void PingAll()
		{
			lock (sync)
			{
				foreach (Player p in rooms.Values.SelectMany(r => r.Players).ToArray())
				{
					p.PingSent = DateTime.UtcNow;
					p.Send(Message.Create("Ping"));
				}
			}
		}

		// The first message of a room connection is "join"(joinKey, key, value...).
		internal void Received(RoomSocket s, Message m)
		{
			lock (sync)
			{
				if (s.Player != null)
				{
					OnMessage(s.Player, m);
					return;
				}
				Login login;
				string key = m.Type == "join" && m.Count > 0 ? m.GetString(0) : string.Empty;
				if (!joinKeys.TryGetValue(key, out login) || login.Room.Banned.Contains(login.UserId))
				{
					s.Send(Message.Create("playerio.joinresult", false, (int)ErrorCode.GeneralError, "Unknown join key"));
					DisconnectSoon(s);
					return;
				}
				joinKeys.Remove(key);
				// A room closes when its last player leaves; a key handed out before that opens it again.
				rooms[login.Room.Id] = login.Room;
				s.Player = new Player { Id = login.UserId, Name = login.Name, Socket = s };
				s.Send(Message.Create("playerio.joinresult", true));
				Join(login.Room, s.Player);
			}
		}

		internal void Closed(RoomSocket s)
		{
			lock (sync)
			{
				sockets.Remove(s);
				if (s.Player != null)
				{
					Leave(s.Player);
				}
			}
		}

		// Lets the last messages reach the client before its connection closes.
		static void DisconnectSoon(RoomSocket s)
		{
			Task.Delay(500).ContinueWith(_ => s.Disconnect());
		}

		void Kick(Player p)
		{
			Leave(p);
			DisconnectSoon(p.Socket);
		}

		// The console: "send ROOM PLAYER|* TYPE ARG..." (args i:3 s:text f:1.5 b:true u:3 l:3 d:1.5,
		// a bare word is a string, "double quotes" keep spaces) and "rooms".
		public string Command(string line)
		{
			string[] words = Regex.Matches(line, "[^\\s\"]*\"[^\"]*\"|\\S+").Cast<Match>().Select(w => w.Value.Replace("\"", string.Empty)).ToArray();
			lock (sync)
			{
				if (words.Length == 1 && words[0] == "rooms")
				{
					StringBuilder list = new StringBuilder();
					foreach (Room r in rooms.Values)
					{
						list.AppendLine(r.Id + " " + r.Type + " \"" + r.Get("ServerName") + "\": " + string.Join(", ", r.Players.Select(p => p.Id + " (team " + p.Team + ")")));
					}
					return list.Length == 0 ? "no rooms" : list.ToString().TrimEnd();
				}
				if (words.Length < 4 || words[0] != "send")
				{
					return "commands: send ROOM PLAYER|* TYPE ARG... (i:3 s:text f:1.5 b:true u:3 l:3 d:1.5, \"quoted text\") | rooms";
				}
				Room room;
				if (!rooms.TryGetValue(words[1], out room))
				{
					return "no room " + words[1];
				}
				Player[] to = room.Players.Where(p => words[2] == "*" || p.Id == words[2]).ToArray();
				if (to.Length == 0)
				{
					return "no player " + words[2] + " in room " + words[1];
				}
				Message m = Message.Create(words[3]);
				try
				{
					foreach (string word in words.Skip(4))
					{
						m.Add(Argument(word));
					}
				}
				catch (FormatException e)
				{
					return e.Message;
				}
				foreach (Player p in to)
				{
					p.Send(m);
				}
				if (m.Type == "GameEnded")
				{
					// The round's end: the room's counts start again at zero.
					foreach (Player p in room.Players)
					{
						p.Kills = p.Deaths = p.Score = 0;
					}
				}
				return "sent " + m.Type + " (" + m.Count + " args) to " + string.Join(", ", to.Select(p => p.Id));
			}
		}

		static object Argument(string word)
		{
			string value = word.Length > 1 && word[1] == ':' ? word.Substring(2) : word;
			switch (word.Length > 1 && word[1] == ':' ? word[0] : 's')
			{
			case 'i': return int.Parse(value, CultureInfo.InvariantCulture);
			case 'u': return uint.Parse(value, CultureInfo.InvariantCulture);
			case 'l': return long.Parse(value, CultureInfo.InvariantCulture);
			case 'f': return float.Parse(value, CultureInfo.InvariantCulture);
			case 'd': return double.Parse(value, CultureInfo.InvariantCulture);
			case 'b': return bool.Parse(value);
			case 's': return value;
			default: return word;
			}
		}
	}
}
