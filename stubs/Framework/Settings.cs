// Stand-in for the framework's build settings: reads data/settings.json shipped beside the game.
using System.IO;
using System.Text.Json;

public class Settings
{
	/// <summary>The string value of that key in data/settings.json.</summary>
	public static string Get(string key)
	{
		string json = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "data", "settings.json"));
		return JsonDocument.Parse(json).RootElement.GetProperty(key).GetString();
	}
}
