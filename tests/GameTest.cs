using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CubotExample;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine with empty PlayerPrefs at the first scene, as the example program does,
// and plays it with the example's commands.
public abstract class GameTest : IDisposable
{
	public const string right = "swipe 100 100 400 100";
	public const string left = "swipe 400 100 100 100";
	/// <summary>
	/// No wait between the two taps; taps 0.6 s apart are not taken as a double tap.
	/// </summary>
	public const string doubleTap = "tap 640 600\ntap 640 600";

	/// <summary>
	/// A new file for each test, so no saved progress carries from one test to the next; Dispose
	/// deletes it.
	/// </summary>
	private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "cubot-test-" + Guid.NewGuid() + ".txt");
	private readonly Player player = new Player(TextWriter.Null);
	private Layout layout;

	protected void start(string layoutText = Layout.Default)
	{
		layout = Layout.Parse(layoutText);
		Scenes.Start(prefsFile, layout);
	}

	// A new run of the game on the same saved progress.
	protected void restart()
	{
		Host.Stop();
		// Same prefs file and layout, so the progress saved by the first run is read back.
		Scenes.Start(prefsFile, layout);
	}

	protected void play(string commands)
	{
		foreach (string command in commands.Split('\n'))
			player.Run(command);
	}

	protected string show()
	{
		return player.Show();
	}

	protected void toMainMenu()
	{
		// The splash test reaches the menus after 2 + 2.2 s.
		play("wait 4.2");
		seen("Play");
	}

	// The level, its fade over.
	protected void toLevel(int levelNum)
	{
		play("wait 0.1");
		LevelsManager.DefaultLevelsManager().startLevelNoCinematic(levelNum);
		// The fade is still on at 0.5 s, as TheFadeShowsTheLevel shows, so this waits it out.
		play("wait 1.2");
	}

	// A text's or a texture's rectangle on the screen, where it is visible.
	protected Rect? rectOf(string thing)
	{
		foreach (string line in show().Split('\n'))
		{
			// Matches lines such as text "Play" (x 10, y 20, w 80, h 40) or texture
			// Textures/Levels/level_2 (x ...); the first line naming the thing wins, and none
			// gives null.
			Match match = Regex.Match(line, "^(?:text \"(.*)\"|texture (\\S+)) \\(x (\\S+), y (\\S+), w (\\S+), h (\\S+)\\)");
			if (match.Success && (match.Groups[1].Value == thing || match.Groups[2].Value == thing))
			{
				float[] n = Enumerable.Range(3, 4).Select(i => float.Parse(match.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
				return new Rect(n[0], n[1], n[2], n[3]);
			}
		}
		return null;
	}

	protected bool visible(string thing)
	{
		return rectOf(thing) != null;
	}

	protected void seen(string thing)
	{
		Assert.True(visible(thing), thing + " is not on the screen:\n" + show());
	}

	protected void notSeen(string thing)
	{
		Assert.False(visible(thing), thing + " is on the screen:\n" + show());
	}

	protected void tap(string thing)
	{
		Rect rect = rectOf(thing) ?? throw new Exception(thing + " is not on the screen:\n" + show());
		// Taps the centre: a rectangle (100, 200, 80, 40) gives "tap 140 220", written with a dot
		// whatever the culture.
		play(FormattableString.Invariant($"tap {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
	}

	// Waits until the thing is on the screen, at most that long.
	protected void waitFor(string thing, float seconds)
	{
		// Polls every 0.1 s, so a limit of 2 s allows about 20 waits before the assertion fails.
		for (float waited = 0; !visible(thing); waited += 0.1f)
		{
			Assert.True(waited < seconds, thing + " did not show:\n" + show());
			play("wait 0.1");
		}
	}

	protected string cubes()
	{
		return string.Join("\n", show().Split('\n').Where(l => l.StartsWith("Cubot ")));
	}

	protected static Level level(int num)
	{
		return LevelsManager.DefaultLevelsManager().getLevel(num);
	}

	protected static void finish(params int[] levels)
	{
		foreach (int num in levels)
			level(num).setIsFinish(true, level(num).getIsWorldFinishNbrMove());
	}

	public void Dispose()
	{
		// The stub's flag is static, so it goes back to unpaid for the next test.
		OpenIAB.setAnswersPaidForTest(false);
		File.Delete(prefsFile);
	}
}
