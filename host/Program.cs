// The console start of the game: boots, then reads one command a line from standard input
// (press KEY, hold KEY N, wait N, click NAME, hover NAME, pad NAME, axis NAME VALUE, focus off|on,
// screen, quit).
using System;

public static class Program
{
	public static int Main()
	{
		GameHost.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!GameHost.Run(line, Console.Out))
			{
				break;
			}
		}
		return 0;
	}
}
