// Stands in for the game server's process: `dotnet run --project stubs/server [port]`.
using System;
using System.IO;
using System.Text.Json;

public static class Program
{
	public static void Main(string[] args)
	{
		int port;
		if (args.Length > 0)
		{
			port = int.Parse(args[0]);
		}
		else
		{
			// Default: the port of the base url the game reads.
			string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "settings.json"));
			port = new Uri(JsonDocument.Parse(json).RootElement.GetProperty("serverBaseUrl").GetString()).Port;
		}
		GameServer server = new GameServer();
		server.Start(port);
		Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + server.Port + "/ (Ctrl+C to stop)");
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}
}
