/*
 * Checks level and episode rules, mostly through LevelsManager and single Level objects instead of
 * the menus: the kept move count, clearing a level, progress across a restart, how level numbers
 * map to episodes, when the next episode unlocks and what stays closed without the purchase.
 */
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Fact]
	public void ALevelKeepsItsLowestMoveCountAndForgetsItOnClear()
	{
		start();
		// Of 7, 5 and 6 moves only the lowest, 5, is kept; level 6, finished once in 8 moves, is
		// not best.
		level(5).setIsFinish(true, 7);
		level(5).setIsFinish(true, 5);
		level(5).setIsFinish(true, 6);
		Assert.Equal(5, level(5).getIsFinishNbrMove());
		Assert.True(level(5).getIsBest());
		level(5).setCubot(true);
		level(6).setIsFinish(true, 8);
		Assert.False(level(6).getIsBest());
		// clear resets the finish flag, the move count and the cubot flag together.
		level(5).clear();
		Assert.False(level(5).getIsFinish());
		Assert.Equal(0, level(5).getIsFinishNbrMove());
		Assert.False(level(5).getCubot());
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		start();
		toLevel(1);
		// Two right moves finish level 1 and earn one cubot, and both are read back after restart.
		play(right + "\nwait 1\n" + right + "\nwait 2");
		restart();
		Assert.True(level(1).getIsFinish());
		Assert.Equal(1, LevelsManager.DefaultLevelsManager().getCubot());
	}

	[Fact]
	public void EpisodesHoldEightLevelsEach()
	{
		start();
		Level[] episode2 = LevelsManager.DefaultLevelsManager().getLevelsInGroup(2);
		// Levels are numbered from 1 in groups of eight: level 16 is the 8th of episode 2 and
		// level 17 the 1st of episode 3.
		Assert.Equal(new[] { 9, 10, 11, 12, 13, 14, 15, 16 }, System.Array.ConvertAll(episode2, l => l.getNum()));
		Assert.Equal(8, level(16).getNumGroup());
		Assert.Equal(1, level(17).getNumGroup());
		Assert.Equal(3, level(17).getGroup());
	}

	[Fact]
	public void TheNextEpisodeUnlocksAtSixFinishedLevelsOnly()
	{
		start();
		finish(1, 2, 3, 4, 5);
		// With five levels finished, unlockLevel returns -42 and lastUnlocked is 6; a sixth
		// finished level makes it return 2, lastUnlocked moves to 9, and a second call returns -42
		// again.
		Assert.Equal(-42, LevelsManager.DefaultLevelsManager().unlockLevel());
		Assert.False(LevelsManager.DefaultLevelsManager().getIsUnlockGroup(2));
		Assert.Equal(6, LevelsManager.DefaultLevelsManager().lastUnlocked());
		finish(7);
		Assert.Equal(2, LevelsManager.DefaultLevelsManager().unlockLevel());
		Assert.Equal(9, LevelsManager.DefaultLevelsManager().lastUnlocked());
		Assert.Equal(-42, LevelsManager.DefaultLevelsManager().unlockLevel());
	}

	[Fact]
	public void WithoutThePurchasePlayAndNextLevelDoNotOpenAPremiumLevel()
	{
		start();
		toMainMenu();
		finish(1, 2, 3, 4, 5, 6);
		LevelsManager.DefaultLevelsManager().unlockLevel();
		finish(9, 10, 11, 12, 13, 14);
		// Episode 3 unlocks the same way, yet without the purchase Play opens level 15, and Next
		// Level after level 16 shows the premium presentation instead of level 17.
		Assert.Equal(3, LevelsManager.DefaultLevelsManager().unlockLevel());
		tap("Play");
		play("wait 2");
		Assert.Equal("15_Sidewalk_Level", Host.scene);
		toLevel(16);
		play(right + "\nwait 1\n" + right + "\nwait 2");
		tap("Next Level");
		play("wait 3");
		Assert.Equal("Menus", Host.scene);
		seen("It's the end of Cubot Freemium,");
	}
}
