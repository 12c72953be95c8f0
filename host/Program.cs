// The start: builds the splash scene, lets it load the main scene, then reads typed commands
// from standard input (a file works too) until `quit` or the end of the input.
using System;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var host = new GameHost(Console.Out);
			host.Start();
			Console.WriteLine("Main scene ready. Commands: " + string.Join(", ", host.CommandNames()));
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				Console.WriteLine("> " + line.Trim());
				host.Execute(line);
			}
			// The engine writes the saved preferences when the app quits.
			PlayerPrefs.Save();
			return 0;
		}
	}
}
