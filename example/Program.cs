// The example host: it does the engine's part for Telmevia Breaker. It builds the game's scenes,
// runs the frames and turns the commands typed on standard input, one a line, into what a player
// and the physics engine would do. The game keeps its saved data in ~/.telmevia-breaker, or in the
// folder given as the first argument.
using System;
using System.IO;

public static class Program
{
	public static void Main (string[] _Args) {
		string __DataPath = _Args.Length > 0 ? _Args[0] : Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".telmevia-breaker");
		Host __Host = new Host (__DataPath);

		string __Line;
		while (!__Host.HasQuit && (__Line = Console.ReadLine ()) != null) {
			__Host.Run (__Line);
		}
	}
}
