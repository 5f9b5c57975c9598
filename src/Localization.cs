using System.Collections.Generic;

/// <summary>
/// Texts shown to the player, by key.
/// </summary>
public static class Localization
{
	private static Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "win", "Level complete!" },
		{ "lose", "Game over" },
		{ "pause", "Pause" },
	};

	public static string getText(string key)
	{
		return texts[key];
	}
}
