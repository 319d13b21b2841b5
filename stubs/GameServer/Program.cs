// Stand-in for the game's server (see Server.cs): the program.
//   dotnet run --project stubs/GameServer [httpPort [tcpPort]]
// The HTTP port comes from the argument, else from PLAYERIO_API (the address the client reads,
// e.g. http://127.0.0.1:8180/api), else 8180; the room port defaults to the HTTP port + 1.
// Standard input takes the server's console commands (Server.Command); at its end the server
// keeps running until it is stopped.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			Uri api;
			int httpPort = 8180;
			if (args.Length > 0)
			{
				httpPort = int.Parse(args[0]);
			}
			else if (Uri.TryCreate(Environment.GetEnvironmentVariable("PLAYERIO_API"), UriKind.Absolute, out api))
			{
				httpPort = api.Port;
			}
			Server server = new Server();
			server.Start(httpPort, args.Length > 1 ? int.Parse(args[1]) : httpPort + 1);
			Console.WriteLine("game server stand-in: API http://127.0.0.1:" + server.HttpPort + "/api, rooms on 127.0.0.1:" + server.TcpPort);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() != string.Empty)
				{
					Console.WriteLine(server.Command(line));
				}
			}
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
