using System;
using System.IO;
using UnityEngine;

namespace CubotExample
{
	// Starts Cubot at its first scene and plays the commands read on standard input (see Player).
	// dotnet run --project example -- [layout file] [--prefs file]
	public static class Program
	{
		public static int Main(string[] args)
		{
			string layoutFile = null;
			string prefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cubot", "PlayerPrefs.txt");
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--prefs" && i + 1 < args.Length)
					prefsFile = args[++i];
				else
					layoutFile = args[i];
			}

			Scenes.Start(prefsFile, Layout.Parse(layoutFile == null ? Layout.Default : File.ReadAllText(layoutFile)));
			Player player = new Player(Console.Out);
			string line;
			bool running = true;
			while (running && (line = Console.ReadLine()) != null)
			{
				try
				{
					running = player.Run(line);
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
				{
					Console.Error.WriteLine("not a command: " + line);
				}
			}
			Host.Stop();
			return 0;
		}
	}
}
