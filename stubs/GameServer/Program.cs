// The game server stand-in: a console program on 127.0.0.1 that answers the game client's requests from small
// in-memory accounts, speaking the client's own protocol. It is no rebuilt game server: it keeps what the client
// tells it and answers from that and the client's tables. Usage: GameServer <port> (the port Resources/ServerData
// names).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.WriteLine("usage: GameServer <port>");
				return 1;
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("game server stand-in on 127.0.0.1:{0}, tables from {1}", port, Tables.Root);
			// The console: each line typed is an operator's command (Handlers.ConsoleLine); none come once stdin closes.
			new Thread(() =>
			{
				string line;
				while (ConsoleReadable() && (line = Console.ReadLine()) != null)
				{
					Handlers.ConsoleLine(line);
				}
			}) { IsBackground = true }.Start();
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Connection connection = new Connection(client, port);
				Console.WriteLine("[{0}] connected", connection.ConIndex);
				new Thread(connection.Run) { IsBackground = true }.Start();
			}
		}

		// A terminal stops a background job that reads it (`... &` in a shell), and the server with it: the console is
		// read from a pipe or a file, or from the terminal only while the server is its foreground job (/proc/self/stat:
		// the process group and the terminal's foreground group).
		static bool ConsoleReadable()
		{
			if (Console.IsInputRedirected)
			{
				return true;
			}
			string[] stat = File.Exists("/proc/self/stat") ? File.ReadAllText("/proc/self/stat").Split(')')[1].Trim().Split(' ') : null;
			return stat != null && stat[2] == stat[5];
		}
	}
}
