// The start: `dotnet run --project example` runs the game from its logos and reads one command a line.
using System;

namespace Footlol {
	public static class Program {
		public static void Main() {
			Game game = new Game(Environment.TickCount);
			Console.Write(Game.Help);
			string line;
			while(!game.Quit && (line = Console.ReadLine()) != null) Console.Write(game.Do(line));
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
