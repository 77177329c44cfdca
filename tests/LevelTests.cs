/*
 * Plays levels through the example's typed commands and checks the cubes, texts, scenes and saved
 * progress that result. Each test starts the engine on a layout text, either the default one or
 * one built here, enters a level and plays swipes, taps, pinches and waits. It then reads the
 * outcome from show() lines such as "Cubot Blue at (3, 0, 0)". Game time passes only through
 * commands, since each frame is a Host.Frame call made by Player, so every action is followed by a
 * wait long enough for moves, fades and panels to end. Level state such as finished levels, cubots
 * and bought solutions is set and read directly through LevelsManager.
 */
using System;
using System.Linq;
using CubotExample;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// A row of cases from x 0 to 4 at each z, and the cubes given.
	private static string rows(params string[] cubes)
	{
		// For example, rows("Blue", "Red") gives a "game 2" line, then five groundable cases at z
		// 0 with the blue cube on x 2, then five cases at z 2 with the red cube on x 2.
		string layout = "game " + cubes.Length + "\n";
		for (int row = 0; row < cubes.Length; row++)
		{
			for (int x = 0; x <= 4; x++)
				layout += "Case None None " + x + " 0 " + 2 * row + " groundable\n";
			layout += "Cubot None " + cubes[row] + " 2 0 " + 2 * row + "\n";
		}
		return layout;
	}

	[Fact]
	public void ASwipeMovesEveryCubeByItsColour()
	{
		start(rows("Blue", "Red", "Green", "Purple"));
		toLevel(3);
		// Every cube starts at x 2. The test expects blue one case right, red two, green one to
		// the left and purple two to the left, and the one swipe counted as a single move shown as
		// the text 1.
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (3, 0, 0)\nCubot Red at (4, 0, 2)\nCubot Green at (1, 0, 4)\nCubot Purple at (0, 0, 6)", cubes());
		Assert.Contains("moves 1", show());
		seen("1");
	}

	[Fact]
	public void ARedCubeMovesOneCaseWhereTwoAreNotFree()
	{
		// The case at x 4 becomes a wall, so the red cube cannot go two cases and is expected to
		// stop one case on, at x 3.
		start(rows("Red").Replace("Case None None 4 0 0 groundable", "Case None None 4 0 0 collide"));
		toLevel(3);
		play(right + "\nwait 1");
		Assert.Equal("Cubot Red at (3, 0, 0)", cubes());
	}

	[Fact]
	public void AWallStopsACube()
	{
		start(rows("Blue").Replace("Case None None 3 0 0 groundable", "Case None None 3 0 0 collide"));
		toLevel(3);
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (2, 0, 0)", cubes());
		// A swipe that moves no cube is expected not to count as a move.
		Assert.Contains("moves 0", show());
	}

	[Fact]
	public void ACubeFallsOffAnEdgeAndIsGone()
	{
		start("Case None None 0 0 0 groundable\nCubot None Blue 0 0 0\n");
		toLevel(3);
		// With only the case at x 0, a left swipe is expected to put the cube at x -1 within 0.3
		// s, at any height, and to remove it within 4 s more.
		play(left + "\nwait 0.3");
		Assert.StartsWith("Cubot Blue at (-1, ", cubes());
		play("wait 4");
		Assert.Equal("", cubes());
	}

	[Fact]
	public void TheCubesOnTheirArrivalCasesWinAndTheWinIsSavedWithItsBestScoreAndACubot()
	{
		start();
		toLevel(1);
		// The default layout is expected to be won by two right swipes, and a fresh save gets its
		// first cubot for the win.
		play(right + "\nwait 1\n" + right + "\nwait 2");
		seen("Next Level");
		seen("2 moves");
		Assert.True(level(1).getIsFinish());
		Assert.Equal(2, level(1).getIsFinishNbrMove());
		Assert.True(level(1).getIsBest());
		Assert.Equal(1, LevelsManager.DefaultLevelsManager().getCubot());
	}

	[Fact]
	public void SixFinishedLevelsUnlockTheNextEpisode()
	{
		start();
		play("wait 0.1");
		// Levels 1 to 5 are marked finished directly, so winning level 6 makes six finished
		// levels.
		finish(1, 2, 3, 4, 5);
		toLevel(6);
		play(right + "\nwait 1\n" + right + "\nwait 2");
		seen("You are unlocking ...");
		seen("\"Red Cube\"");
		Assert.True(LevelsManager.DefaultLevelsManager().getIsUnlockGroup(2));
		play("wait 6");
		seen("Next Level");
	}

	[Fact]
	public void AButtonHeldDownOpensItsDoor()
	{
		string layout = "Case None None 0 0 0 groundable\nCase CaseButton None 0 0 1\nCase None None 1 0 1 collide\nCase CaseDoor None 1 0 0 driver=2\n" +
			"Case None Blue 2 0 0 groundable arrival\nCubot None Blue 0 0 0\n";
		start(layout);
		toLevel(17);
		// Alone, the blue cube is expected not to get past the door case at x 1.
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
		// A red cube is added on the button, with the wall at x 1, z 1 beside it. The test expects
		// it to stay there through both swipes while the blue cube passes the door and reaches the
		// arrival case at x 2.
		start(layout + "Cubot None Red 0 0 1\n");
		toLevel(17);
		play(right + "\nwait 1\n" + right + "\nwait 2.5");
		Assert.Contains("Cubot Blue at (2, 0, 0)", cubes());
		seen("Next Level");
	}

	[Fact]
	public void TheColourSwapCaseTurnsACubeIntoACubeOfItsColour()
	{
		start("Case None None 0 0 0 groundable\nCase CaseSwap Red 1 0 0\nCase None None 2 0 0 groundable\nCase None None 3 0 0 groundable\nCubot None Blue 0 0 0\n");
		toLevel(33);
		// Blue moves one case onto the red swap case and is expected to turn red. The next swipe
		// then moves it two cases, from x 1 to x 3.
		play(right + "\nwait 1");
		Assert.Equal("Cubot Red at (1, 0, 0)", cubes());
		play(right + "\nwait 1");
		Assert.Equal("Cubot Red at (3, 0, 0)", cubes());
	}

	[Fact]
	public void TheTeleporterCarriesACubeToTheOtherOne()
	{
		start("Case None None 0 0 0 groundable\nCase CaseTeleport None 1 0 0 driver=3\nCase CaseTeleport None 5 0 5 driver=2\n" +
			"Case None None 5 0 4 groundable\nCubot None Blue 0 0 0\n");
		toLevel(49);
		// The swipe takes the cube onto the teleport case at x 1, and the test expects it at the
		// other teleport case, at x 5, z 5.
		play(right + "\nwait 2");
		Assert.Equal("Cubot Blue at (5, 0, 5)", cubes());
		// A vertical swipe from y 400 down to y 100 is expected to move the cube toward lower z.
		play("swipe 640 400 640 100\nwait 1");
		Assert.Equal("Cubot Blue at (5, 0, 4)", cubes());
	}

	[Fact]
	public void APinchZoomsWithinItsBoundsAndATwoFingerDragTurnsTheCamera()
	{
		start();
		toLevel(1);
		// Player places the two fingers 100 pixels apart around x 640 and spreads them to 600
		// apart. The zoom is expected to stop at 0.75, and closing them from 600 to 100 apart is
		// expected to stop it at 2.
		play("pinch 640 360 100 600\nwait 0.5");
		Assert.Contains("camera zoom 0.75 ", show());
		play("pinch 640 360 600 100\nwait 0.5");
		Assert.Contains("camera zoom 2 ", show());
		// Two fingers 100 pixels apart move 400 pixels right together. The camera is expected to
		// turn about y, keep its 30 degree tilt and leave the cube where it is.
		play("drag 400 360 800 360\nwait 0.5");
		Vector3 angles = GameObject.Find("Camera").transform.eulerAngles;
		Assert.Equal(30, angles.x);
		Assert.NotEqual(0, angles.y);
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
	}

	[Fact]
	public void ASwipeFollowsTheCameraAngle()
	{
		start("Case None None 0 0 0 groundable\nCase None None 0 0 1 groundable\nCubot None Blue 0 0 1\n");
		toLevel(1);
		// With the camera turned 90 degrees about y, a right swipe is expected to move the cube
		// along z, from z 1 to z 0.
		GameObject.Find("Camera").transform.eulerAngles = new Vector3(30, 90, 0);
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
	}

	[Fact]
	public void ADiagonalSwipeMovesNothing()
	{
		start();
		toLevel(1);
		// Moving 300 pixels right and 300 up at once is expected to give no direction.
		play("swipe 500 300 800 600\nwait 1");
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
	}

	[Fact]
	public void ADoubleTapPausesAndResumeReturnsToTheGame()
	{
		start();
		toLevel(1);
		// Player makes each tap a touch-down frame, a touch-up frame and an empty frame, so the
		// two taps come only a few frames apart.
		play(doubleTap + "\nwait 2");
		seen("Resume");
		seen("Currently 0 moves");
		// While the game is paused a swipe is expected to move nothing.
		play(right + "\nwait 0.5");
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
		tap("Resume");
		play("wait 2.5");
		notSeen("Resume");
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (1, 0, 0)", cubes());
	}

	[Fact]
	public void TwoTapsApartDoNotPause()
	{
		start();
		toLevel(1);
		// A gap of 0.6 s between the taps is expected to be too long for a double tap.
		play("tap 640 600\nwait 0.6\ntap 640 600\nwait 1.5");
		notSeen("Resume");
	}

	[Fact]
	public void EscapePausesAndRestartStartsTheLevelAgain()
	{
		start();
		toLevel(1);
		// The move made before the pause is expected to be undone by the restart.
		play(right + "\nwait 1\nescape\nwait 1.5");
		tap("Restart");
		play("wait 2");
		Assert.Equal("01_Beginning_Level", Host.scene);
		Assert.Contains("moves 0", show());
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
	}

	[Fact]
	public void MenuInThePauseReturnsToTheMenus()
	{
		start();
		toLevel(1);
		play("escape\nwait 2");
		tap("Menu");
		play("wait 3");
		Assert.Equal("Menus", Host.scene);
		seen("Play");
	}

	[Fact]
	public void ASolutionIsBoughtWithEightCubotsAndPlayedByTheHelper()
	{
		start();
		toLevel(1);
		// From a fresh save 9 cubots are added and 1 is expected to be left afterwards, so the
		// solution costs 8.
		LevelsManager.DefaultLevelsManager().addCubot(9);
		play("escape\nwait 2");
		tap("Level Solution");
		play("wait 2.5");
		seen("Do you want the Solution ?");
		tap("Yes, but it's not well");
		play("wait 2.5");
		Assert.Equal(1, LevelsManager.DefaultLevelsManager().getCubot());
		Assert.True(level(1).getBuySolution());
		tap("Play Solution");
		// The solution is expected to show 42 moves without marking the level finished, and escape
		// afterwards is expected not to pause.
		play("wait 4");
		seen("42 moves");
		Assert.False(level(1).getIsFinish());
		play("escape\nwait 0.5");
		notSeen("Resume");
	}

	[Fact]
	public void ABoughtSolutionPlaysAgainWithoutCubots()
	{
		start();
		toLevel(1);
		// A solution already bought is expected to go straight to Play Solution, with no price
		// asked.
		level(1).setBuySolution(true);
		play("escape\nwait 2");
		tap("Level Solution");
		play("wait 2");
		tap("Play Solution");
		play("wait 4");
		seen("42 moves");
	}

	[Fact]
	public void WithTooFewCubotsTheSolutionOffersOnlyBack()
	{
		start();
		toLevel(1);
		play("escape\nwait 2");
		tap("Level Solution");
		play("wait 2.5");
		// A fresh save has too few cubots, so no purchase button is expected.
		seen("You have not enough Cubots :(");
		notSeen("Yes, but it's not well");
		tap("Back");
		play("wait 2.5");
		seen("Resume");
		notSeen("Back");
	}

	private void win(int levelNum)
	{
		// Every level starts on the default layout, so the two right swipes that win level 1 are
		// expected to win whatever levelNum is.
		start();
		toLevel(levelNum);
		play(right + "\nwait 1\n" + right + "\nwait 2");
	}

	[Fact]
	public void NextLevelGoesThroughTheNextLevelsCinematic()
	{
		win(7);
		tap("Next Level");
		play("wait 2.5");
		// Next Level is expected to lead to level 8's cinematic scene, not straight to the level.
		Assert.Equal("Level_8_Cinematic", Host.scene);
	}

	[Fact]
	public void ResetLevelStartsItAgain()
	{
		win(2);
		tap("Reset Level");
		play("wait 2.5");
		Assert.Equal("02_ZoomRotation_Level", Host.scene);
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
	}

	[Fact]
	public void LevelSelectionOpensTheLevelsEpisode()
	{
		win(10);
		tap("Level Selection");
		play("wait 3");
		// Level 10 is expected to belong to episode 2.
		seen("Episode 2 : \"Red Cube\"");
	}

	[Fact]
	public void MenuInTheWinPanelReturnsToTheMenus()
	{
		win(2);
		tap("Menu");
		play("wait 3");
		seen("Play");
	}

	[Fact]
	public void AfterTheLastLevelComeTheCredits()
	{
		// Level 64 is expected to offer Credits, which show the logo texture.
		win(64);
		tap("Credits");
		play("wait 3");
		seen("Textures/Interface/logo_512_transparent");
	}

	private bool hasPanel(string panel)
	{
		// A panel is up while the object named Game has a component of that class name.
		return GameObject.Find("Game").GetComponent(panel) != null;
	}

	[Fact]
	public void TheTimedTutorialsPlayAndHandOnToTheNext()
	{
		string[] panels = { "TutoRedCubePanel", "TutoPurpleCubePanel", "TutoGreenCubePanel", "TutoButtonPanel", "TutoButtonColorPanel",
			"TutoNoEdgePanel", "TutoSwapPanel", "TutoTeleportPanel", "TutoWinCubot" };
		string[] pictures = { "Textures/Tuto/red_cube_1", "Textures/Tuto/purple_cube_1", "Textures/Tuto/green_cube_1", "Textures/Tuto/door_1",
			"Textures/Tuto/door_color_1", "Textures/Tuto/no_edges_1", "Textures/Tuto/swap_1", "Textures/Tuto/teleport_1", "Textures/Interface/cubot_plus_1" };
		// For nine panels the second list is 1 to 8 followed by -1, giving "1,2,3,4,5,6,7,8,-1",
		// one number per panel.
		start("panels " + string.Join(",", panels) + " " + string.Join(",", Enumerable.Range(1, panels.Length - 1)) + ",-1 0 WinPanel\n" + Layout.Default);
		toLevel(9);
		for (int i = 0; i < panels.Length; i++)
		{
			Assert.True(hasPanel(panels[i]), panels[i]);
			// Each panel's first picture must show within 2 s, and a swipe made during the panel
			// must leave the cube still.
			waitFor(pictures[i], 2);
			play(right);
			Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
			// The test waits up to 100 times 0.1 s, 10 s in all, for the panel to go before it
			// checks the next one.
			for (int waited = 0; hasPanel(panels[i]); waited++)
			{
				Assert.True(waited < 100, panels[i] + " did not end");
				play("wait 0.1");
			}
		}
		// After the last panel the fade is expected to be over and swipes are expected to work
		// again.
		notSeen("Textures/Interface/white_background");
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (1, 0, 0)", cubes());
	}

	[Fact]
	public void TheGestureTutorialsWaitForTheirGesture()
	{
		start("panels TutoBasicMovePanel,TutoCamMovePanel,TutoPauseMenuPanel 1,2,-1 0 WinPanel\n" + Layout.Default);
		toLevel(2);
		seen("Textures/Tuto/oneFinger");
		Assert.True(hasPanel("TutoBasicMovePanel"));
		// The basic move panel is expected to let the swipe through and hand on to the camera
		// panel.
		play(right + "\nwait 2.5");
		Assert.Equal("Cubot Blue at (1, 0, 0)", cubes());
		Assert.True(hasPanel("TutoCamMovePanel"));
		play("wait 3\npinch 640 360 300 400\nwait 3");
		seen("Textures/Tuto/twoFingers");
		// The two drags are expected to finish the camera tutorial and bring up the pause menu
		// tutorial.
		play("drag 400 360 600 360\nwait 3\ndrag 400 360 600 360\nwait 3");
		Assert.True(hasPanel("TutoPauseMenuPanel"));
		seen("Textures/Tuto/touchCircle_1");
		// The double tap is expected to end the pause tutorial and open the pause menu.
		play(doubleTap + "\nwait 2");
		Assert.False(hasPanel("TutoPauseMenuPanel"));
		seen("Resume");
	}

	[Fact]
	public void TheCinematicsStartTheirLevel()
	{
		start();
		play("wait 0.1");
		LevelsManager.DefaultLevelsManager().startLevel(8);
		play("wait 1");
		Assert.Equal("Level_8_Cinematic", Host.scene);
		seen("\"Our whole life is solving puzzles\"");
		seen("Textures/Quotes/1");
		// After the quote, the cinematic is expected to hand on to the level's own scene within 6
		// s.
		play("wait 6");
		Assert.Equal("08_Crossing_Level", Host.scene);
	}

	[Fact]
	public void TheFadeShowsTheLevel()
	{
		start();
		play("wait 0.1");
		LevelsManager.DefaultLevelsManager().startLevelNoCinematic(1);
		// At 0.5 s into the fade the white background still covers the level, and a swipe is
		// expected to move nothing. By the second swipe the fade is expected to be over.
		play("wait 0.5");
		seen("Textures/Interface/white_background");
		play(right + "\nwait 1");
		Assert.Equal("Cubot Blue at (0, 0, 0)", cubes());
		play(right + "\nwait 1");
		notSeen("Textures/Interface/white_background");
		Assert.Equal("Cubot Blue at (1, 0, 0)", cubes());
	}

	[Fact]
	public void TheLosePanelTellsToRestart()
	{
		start("panels LosePanel,WinPanel -1,-1 0 WinPanel\n" + Layout.Default);
		toLevel(1);
		seen("Restart level, it's impossible to finish now !");
	}

	[Fact]
	public void ATapOnTheEndOfTheDemoDeletesTheSaveAndQuits()
	{
		start("panels EndDemoPanel,WinPanel -1,-1 0 WinPanel\n" + Layout.Default);
		toLevel(16);
		// Level 1 is marked finished, so the save holds a key that the end of the demo is expected
		// to delete.
		finish(1);
		seen("Thank's for playing the Cubot demo");
		play("tap 640 360\nwait 0.1");
		Assert.True(Host.quit);
		Assert.False(PlayerPrefs.HasKey("Level_1_Finish"));
	}

	[Fact]
	public void TheLoopPlaysWhileMusicIsOnAndSoundsWhileSoundIsOn()
	{
		start();
		toLevel(1);
		Assert.Contains("clip Sounds/Music_Loop_Wisps_Of_Whorls", show());
		play(right + "\nwait 0.1");
		Assert.Contains("clip Sounds/Sound_Move_", show());
		MusicManager.DefaultMusicManager().setActivateMusic(false);
		MusicManager.DefaultMusicManager().setActivateSound(false);
		// The move sound lasts 1 s here, since the stub AudioClip length is fixed, so the 1 s wait
		// lets it end. Once music and sound are off, no clip should play.
		play("wait 1\n" + right + "\nwait 0.1");
		Assert.DoesNotContain("clip ", show());
	}

	[Fact]
	public void BlinkOutlineBlinksForTwoSecondsThenRestoresTheMaterials()
	{
		start();
		GameObject cube = new GameObject("Cube");
		Material material = new Material();
		cube.AddComponent<Renderer>().materials = new[] { material };
		cube.AddComponent<BlinkOutline>();
		// After 1 s a second material is expected, named by its Resources path. After 2.1 s in
		// all, the original one-material array is expected back.
		play("wait 1");
		Assert.Equal(2, cube.GetComponent<Renderer>().materials.Length);
		Assert.Equal("Materials/highlight_none", cube.GetComponent<Renderer>().materials[1].name);
		play("wait 1.1");
		Assert.Equal(new[] { material }, cube.GetComponent<Renderer>().materials);
	}
}
