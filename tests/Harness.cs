using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PlayerIOClient;
using UnityEngine;
using Xunit;

// What the job tests share: the stand-in server in-process on free ports, the engine's loop with a
// PlayerPrefs file of the test's own, the start's scene when the test plays the game, the console's
// commands, and players that join rooms through the library beside the game.
public class Harness : IDisposable
{
	class Host : MonoBehaviour { }

	public readonly GameServer.Server Server = new GameServer.Server();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "Harness-" + Guid.NewGuid().ToString("N") + ".txt");

	public Harness(bool scene = true)
	{
		Fresh();
		PlayerPrefs.path = prefs;
		Server.Start(0, 0);
		Environment.SetEnvironmentVariable("PLAYERIO_API", "http://127.0.0.1:" + Server.HttpPort + "/api");
		// PlayerIO.QuickConnect keeps the channel (and so the address) of its first use for the
		// whole process; each test has its own server.
		typeof(PlayerIO).GetField("quickConnect", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameObject host = new GameObject("Host");
		UnityEngine.Object.DontDestroyOnLoad(host);
		PlayerIO.UnityInit(host.AddComponent<Host>());
		if (scene)
		{
			Scene.Build();
			Engine.Frames(2);
		}
	}

	// The game's statics (the scripts' and the plugins') as the process started with them, and the
	// contents of the collections they held.
	static Dictionary<FieldInfo, Tuple<object, object[]>> initial;

	// A new start of the program: the engine's state and the game's statics as a new process has them.
	public static void Fresh()
	{
		Engine.Reset();
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, Tuple<object, object[]>>();
			foreach (Type type in typeof(GameManager).Assembly.GetTypes())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsLiteral)
						{
							object value = field.GetValue(null);
							initial[field] = Tuple.Create(value, value is System.Collections.IEnumerable && !(value is string) ? ((System.Collections.IEnumerable)value).Cast<object>().ToArray() : null);
						}
		}
		foreach (KeyValuePair<FieldInfo, Tuple<object, object[]>> start in initial)
		{
			object value = start.Value.Item1;
			if (!start.Key.IsInitOnly)
				start.Key.SetValue(null, value);
			if (value is Array)
				Array.Copy(start.Value.Item2, (Array)value, start.Value.Item2.Length);
			else if (value is System.Collections.IDictionary)
			{
				System.Collections.IDictionary dictionary = (System.Collections.IDictionary)value;
				dictionary.Clear();
				foreach (System.Collections.DictionaryEntry entry in start.Value.Item2)
					dictionary.Add(entry.Key, entry.Value);
			}
			else if (value is System.Collections.IList)
			{
				System.Collections.IList list = (System.Collections.IList)value;
				list.Clear();
				foreach (object item in start.Value.Item2)
					list.Add(item);
			}
		}
	}

	public void Dispose()
	{
		Server.Stop();
		PlayerPrefs.path = "PlayerPrefs.txt";
		File.Delete(prefs);
	}

	// A console command, then one frame so that its click or key has been handled.
	public static string Cmd(string line)
	{
		string output = Engine.Command(line);
		Engine.Frames(1);
		return output;
	}

	public static string Screen()
	{
		return Engine.Command("screen");
	}

	public static void Until(Func<bool> condition, string what)
	{
		Assert.True(Engine.RunUntil(condition, 10), what + "\n" + Screen());
	}

	// Waits until the game draws a control with this text.
	public static void Shows(string text)
	{
		Until(() => Screen().Contains(text), "not shown: " + text);
	}

	public static object Run(Action<Action<object>> call)
	{
		object result = null;
		call(r => result = r ?? "done");
		Assert.True(Engine.RunUntil(() => result != null, 10), "no answer");
		return result;
	}

	public static Client Guest(string id)
	{
		return (Client)Run(done => PlayerIO.Connect("game", "public", id, null, null, null, c => done(c), e => done(e)));
	}

	public static Client Register(string name)
	{
		object r = Run(done => PlayerIO.QuickConnect.SimpleRegister("game", name, "pw", null, null, null, null, null, null, c => done(c), e => done(e)));
		if (r is Exception) throw (Exception)r;
		return (Client)r;
	}

	public static Peer Join(Client client, string id, string roomId, string roomType = "ServerV1009", string gameMode = "3")
	{
		Peer peer = new Peer { Id = id };
		Dictionary<string, string> data = new Dictionary<string, string> { { "GameMode", gameMode }, { "ServerName", "test" }, { "MaxPlayers", "8" }, { "MapID", "10" } };
		// The handler goes on in the join callback, as the game does, so no message is missed.
		peer.Connection = (Connection)Run(done => client.Multiplayer.CreateJoinRoom(roomId, roomType, true, data, null, c =>
		{
			c.OnMessage += (sender, m) => peer.Got.Add(m);
			done(c);
		}, e => done(e)));
		Assert.Equal(id, peer.Wait("YourPlayerID").GetString(0));
		return peer;
	}
}

// A room connection of the library's and the messages it has received.
public class Peer
{
	public string Id;
	public Connection Connection;
	public List<Message> Got = new List<Message>();

	public Message Wait(string type)
	{
		Message m = null;
		Assert.True(Engine.RunUntil(() => (m = Got.Find(x => x.Type == type)) != null, 10), Id + " got no " + type);
		Got.Remove(m);
		return m;
	}

	// The server answers in order, so once YourPing is back every earlier answer is here too.
	public void Sync()
	{
		Connection.Send("Ping");
		Wait("YourPing");
	}

	public bool Has(string type)
	{
		return Got.Any(x => x.Type == type);
	}
}
