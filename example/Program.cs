// The start: opens the game screen and reads typed actions, one a line, from standard input.
using System;

static class Program
{
	static void Main()
	{
		// The device's language; the game's first scene sets it in the full game.
		string language = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
		if (Enum.IsDefined(typeof(Language), language ?? ""))
			Localizator.activeLanguage = Enum.Parse<Language>(language);
		// The camera scene's return with a new clip saved.
		Var.isUpVideo = Environment.GetEnvironmentVariable("GAME_NEW_CLIP") == "1";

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
