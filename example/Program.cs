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
			while ((line = Console.ReadLine()) != null && player.Run(line))
			{
			}
			Host.Stop();
			return 0;
		}
	}
}
