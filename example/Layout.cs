/*
 * Parses a plain-text level description into a Layout that Scenes.buildLevel turns into
 * GameObjects. Each line is cut at '#', split on whitespace and chosen by its first word: game and
 * panels set level-wide values, and any other first word is read as an object line giving one
 * Entity. A parse error in any line is rethrown as a FormatException that names that line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CubotExample
{
	// A level's layout, one line per object:
	//   game <nbrCubotForWin>
	//   panels <panelType,...> <panelChange,...> <startPanel> <winPanel>
	//   <type> <subtype> <color> <x> <y> <z> [collide] [groundable] [arrival] [driver=<n>]
	// where n is the number of another object line, from 1; '#' starts a comment.
	public class Layout
	{
		/// <summary>
		/// One parsed object line; driver is the 1-based position of another entity in entities, or
		/// 0 when the line has no driver= word.
		/// </summary>
		public class Entity
		{
			public entityType type;
			public entitySubtype subtype;
			public colorType color;
			public int x, y, z;
			public bool collide, groundable, arrival;
			public int driver;
		}

		public int nbrCubotForWin = 1;
		/// <summary>
		/// These defaults stay in force when the layout has no panels line.
		/// </summary>
		public panelType[] panel = { panelType.FadePanel, panelType.WinPanel };
		public int[] panelChange = { -1, -1 };
		public int startPanel;
		public panelType winPanel = panelType.WinPanel;
		public List<Entity> entities = new List<Entity>();

		// Level 1's solution in LevelsManager (xUp, xUp) finishes it.
		public const string Default =
			"Case None None 0 0 0 groundable\n" +
			"Case None None 1 0 0 groundable\n" +
			"Case None Blue 2 0 0 groundable arrival\n" +
			"Cubot None Blue 0 0 0\n";

		public static Layout Parse(string text)
		{
			Layout layout = new Layout();
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				// Splitting on null separators splits on any whitespace and drops empty entries,
				// so a blank or comment-only line gives no words and is skipped.
				string[] words = lines[i].Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				// A missing word throws IndexOutOfRangeException, and an unknown enum name throws
				// ArgumentException; the flags after the six fixed words may come in any order.
				try
				{
					if (words[0] == "game")
						layout.nbrCubotForWin = int.Parse(words[1]);
					else if (words[0] == "panels")
					{
						// Lists are comma-separated with no spaces, e.g. "FadePanel,WinPanel"
						// gives two panel types.
						layout.panel = words[1].Split(',').Select(Enum.Parse<panelType>).ToArray();
						layout.panelChange = words[2].Split(',').Select(int.Parse).ToArray();
						layout.startPanel = int.Parse(words[3]);
						layout.winPanel = Enum.Parse<panelType>(words[4]);
					}
					else
						layout.entities.Add(new Entity
						{
							type = Enum.Parse<entityType>(words[0]),
							subtype = Enum.Parse<entitySubtype>(words[1]),
							color = Enum.Parse<colorType>(words[2]),
							x = int.Parse(words[3]),
							y = int.Parse(words[4]),
							z = int.Parse(words[5]),
							collide = words.Contains("collide"),
							groundable = words.Contains("groundable"),
							arrival = words.Contains("arrival"),
							driver = words.Where(w => w.StartsWith("driver=")).Select(w => int.Parse(w.Substring(7))).FirstOrDefault()
						});
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
				{
					// The line number is 1-based, and the original exception is kept as the inner
					// exception.
					throw new FormatException("layout line " + (i + 1) + ": " + lines[i].Trim(), e);
				}
			}
			return layout;
		}
	}
}
