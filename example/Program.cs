// The start: opens the game screen and reads typed actions, one a line, from standard input.
using System;

static class Program
{
	static void Main()
	{
		// The device's language; the game's first scene sets it in the full game.
		if (Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out Language language))
			Localizator.activeLanguage = language;

		var screen = new GameScreen();
		Console.WriteLine(screen.Do("show"));
		string line;
		while (!screen.Ended && (line = Console.ReadLine()) != null)
		{
			try
			{
				Console.WriteLine(screen.Do(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (!screen.Ended)
			Console.WriteLine(screen.Do("quit"));
	}
}
