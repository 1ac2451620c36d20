using System;

/// <summary>Starts the game at the main menu and plays the commands read from standard input.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Player player = new Player(Console.Out, args.Length > 0 ? args[0] : "prefs.txt", Environment.TickCount);
		Console.WriteLine("main menu; commands: tap NAME, stick DX DY, release, slide NAME VALUE, click NAME, wait SECONDS, width PIXELS, show NAME, prefs, quit");
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) { }
	}
}
