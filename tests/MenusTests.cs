/*
 * Drives the menu scenes end to end: each test calls start, steps the game with play scripts of
 * waits, taps, holds and escape presses, then checks what is on screen with seen and notSeen, the
 * loaded scene in Host.scene and saved values in PlayerPrefs. The private helpers toEpisodes,
 * toOptions, toGiveRating and toBuyLevels each walk to one screen so tests can share that route.
 * Progress is set up directly through finish and LevelsManager instead of by playing levels. The
 * waits of about two seconds let each menu transition end before the next tap or check.
 */
using System;
using UnityEngine;
using Xunit;

public class MenusTests : GameTest
{
	[Fact]
	public void SplashShowsTheLogoRecordsTheVersionThenOpensTheMenus()
	{
		start();
		play("wait 2");
		seen("Textures/Interface/fentavio_games_logo");
		// A further 2.2 seconds, 4.2 in all, is enough for the splash to load Menus and store the
		// version it runs as AppVersion.
		play("wait 2.2");
		Assert.Equal("Menus", Host.scene);
		Assert.Equal("1.0.8", PlayerPrefs.GetString("AppVersion", ""));
	}

	[Fact]
	public void SplashUpgradesTheSaveOfAnOldVersion()
	{
		start();
		// Writing these keys before the first wait makes them look like a save from 1.0.3, which
		// the splash then upgrades: level 1's saved move count goes from 1 to 2, and episode 2 is
		// unlocked because levels 1 to 6 are marked finished.
		PlayerPrefs.SetString("AppVersion", "1.0.3");
		PlayerPrefs.SetInt("Level_1_Finish", 1);
		PlayerPrefs.SetInt("Level_1_FinishNbrMove", 1);
		for (int num = 2; num <= 6; num++)
			PlayerPrefs.SetInt("Level_" + num + "_Finish", 1);
		play("wait 0.1");
		Assert.Equal(2, level(1).getIsFinishNbrMove());
		Assert.True(LevelsManager.DefaultLevelsManager().getIsUnlockGroup(2));
	}

	[Fact]
	public void SplashLeavesTheSaveOfTheCurrentVersion()
	{
		start();
		// With AppVersion already 1.0.8, the same saved move count of 1 is read back unchanged.
		PlayerPrefs.SetString("AppVersion", "1.0.8");
		PlayerPrefs.SetInt("Level_1_Finish", 1);
		PlayerPrefs.SetInt("Level_1_FinishNbrMove", 1);
		play("wait 0.1");
		Assert.Equal(1, level(1).getIsFinishNbrMove());
	}

	[Fact]
	public void MainMenuShowsAndHidesTheMenu()
	{
		start();
		toMainMenu();
		// The main menu starts folded, so New game stays hidden until Show menu is tapped.
		notSeen("New game");
		tap("Show menu");
		play("wait 2");
		seen("New game");
		seen("Credits");
		tap("Hide menu");
		play("wait 2");
		notSeen("New game");
		seen("Show menu");
	}

	[Fact]
	public void PlayOpensTheLastUnlockedLevel()
	{
		start();
		toMainMenu();
		// With level 1 finished, Play loads level 2, the last unlocked level.
		finish(1);
		tap("Play");
		play("wait 2");
		Assert.Equal("02_ZoomRotation_Level", Host.scene);
	}

	[Fact]
	public void PlayOpensTheEpisodesOnceTheUnlockedOnesAreFinished()
	{
		start();
		toMainMenu();
		// Once all eight levels of episode 1 are finished, Play shows the episode list instead of
		// loading a level.
		finish(1, 2, 3, 4, 5, 6, 7, 8);
		tap("Play");
		play("wait 2");
		Assert.Equal("Menus", Host.scene);
		seen("Select Episode");
	}

	[Fact]
	public void NewGameStartsLevelOneAfterItsWelcome()
	{
		start();
		toMainMenu();
		finish(1);
		tap("Show menu");
		play("wait 2");
		tap("New game");
		play("wait 2");
		// New game shows the level 1 cinematic even when level 1 is already finished, and level 1
		// itself loads three seconds later.
		Assert.Equal("Level_1_Cinematic", Host.scene);
		seen("Welcome to CUBOT");
		play("wait 3");
		Assert.Equal("01_Beginning_Level", Host.scene);
	}

	[Fact]
	public void SocialButtonsOpenTheirAddresses()
	{
		start();
		toMainMenu();
		// Each share button opens one address, and Host.openedUrls records them in tap order, so
		// the checks depend on this tap sequence.
		tap("Textures/Interface/socials_facebook");
		tap("Textures/Interface/socials_twitter");
		tap("Textures/Interface/socials_google");
		Assert.Equal(3, Host.openedUrls.Count);
		Assert.StartsWith("https://www.facebook.com/dialog/feed", Host.openedUrls[0]);
		Assert.StartsWith("https://twitter.com/share", Host.openedUrls[1]);
		Assert.StartsWith("https://plus.google.com/share", Host.openedUrls[2]);
	}

	[Fact]
	public void EscapeThenATapQuits()
	{
		start();
		toMainMenu();
		// Escape shows the exit prompt within 0.6 seconds; a tap anywhere then shows the farewell,
		// and the game quits two seconds later.
		play("escape\nwait 0.6");
		seen("Tap on Screen to exit Cubot");
		play("tap 100 100\nwait 1");
		seen("Bye Bye");
		play("wait 2");
		Assert.True(Host.quit);
	}

	[Fact]
	public void EscapeWithoutATapReturnsToTheMenu()
	{
		start();
		toMainMenu();
		// Without a tap the prompt is gone after three seconds and the game keeps running; Play
		// then opens the level 1 cinematic because nothing is finished yet.
		play("escape\nwait 3");
		notSeen("Tap on Screen to exit Cubot");
		Assert.False(Host.quit);
		tap("Play");
		play("wait 2");
		Assert.Equal("Level_1_Cinematic", Host.scene);
	}

	/// <summary>
	/// Callers must already have called start; the episode list is reached through the folded
	/// menu's Select level entry.
	/// </summary>
	private void toEpisodes()
	{
		toMainMenu();
		tap("Show menu");
		play("wait 2");
		tap("Select level");
		play("wait 2");
		seen("Select Episode");
	}

	[Fact]
	public void AnUnlockedEpisodeOpensItsLevels()
	{
		start();
		toEpisodes();
		tap("Textures/Levels/episode_1");
		play("wait 2");
		seen("Episode 1 : \"The Beginning\"");
		seen("Textures/Levels/level_8");
	}

	[Fact]
	public void ALockedEpisodeShowsTheMoreUnlockScreenThenTheLastUnlockedEpisode()
	{
		start();
		toEpisodes();
		// A locked episode shows its notice for about 5.5 seconds, then the levels of episode 1,
		// the last unlocked episode, appear.
		tap("Textures/Levels/episode_2_lock");
		play("wait 2");
		seen("Episode is locked");
		play("wait 5.5");
		seen("Episode 1 : \"The Beginning\"");
	}

	[Fact]
	public void APremiumEpisodeShowsThePremiumPresentation()
	{
		start();
		toEpisodes();
		tap("Textures/Levels/episode_3_premium");
		play("wait 2");
		// Without the purchase, tapping premium episode 3 shows this presentation instead of its
		// levels.
		seen("It's the end of Cubot Freemium,");
		// a touch soon after a held finger is no double tap
		play("hold 640 360 1\ntap 640 360\nwait 1");
		seen("It's the end of Cubot Freemium,");
	}

	[Fact]
	public void ALevelStartsFromItsEpisodeAndBackReturns()
	{
		start();
		toEpisodes();
		tap("Textures/Levels/episode_1");
		play("wait 2");
		// Back from a level list returns to the episodes, and the same list can be opened again
		// before choosing level 2.
		tap("Back");
		play("wait 2");
		seen("Select Episode");
		tap("Textures/Levels/episode_1");
		play("wait 2");
		tap("Textures/Levels/level_2");
		play("wait 2");
		Assert.Equal("02_ZoomRotation_Level", Host.scene);
	}

	/// <summary>
	/// Unlike toEpisodes, this does not go to the main menu itself, so it also works after restart
	/// followed by toMainMenu.
	/// </summary>
	private void toOptions()
	{
		tap("Show menu");
		play("wait 2");
		tap("Options");
		play("wait 2");
	}

	[Fact]
	public void OptionsTurnMusicAndSoundOffForTheNextRunsAndShowTheVersion()
	{
		start();
		toMainMenu();
		toOptions();
		seen("Cubot 1.0.8");
		// the button on the screen is the one pressed
		float height = rectOf("Music").Value.height;
		tap("Music");
		Assert.True(rectOf("Music").Value.height > height);
		play("wait 2");
		tap("Sound");
		Assert.True(rectOf("Sound").Value.height > height);
		play("wait 2");
		seen("No Music");
		seen("No Sound");
		// Music and sound stay off after restart, so the off settings read back here are the ones
		// that were saved.
		restart();
		toMainMenu();
		Assert.False(MusicManager.DefaultMusicManager().getActivateMusic());
		Assert.False(MusicManager.DefaultMusicManager().getActivateSound());
		toOptions();
		// The button now labelled No Music turns music back on.
		tap("No Music");
		play("wait 2");
		Assert.True(MusicManager.DefaultMusicManager().getActivateMusic());
	}

	[Fact]
	public void ClearProgressAsksThenClearsOnYesOnly()
	{
		start();
		toMainMenu();
		finish(1);
		// Three cubots are added so the clear can be seen to reset the count to 0.
		LevelsManager.DefaultLevelsManager().addCubot(3);
		toOptions();
		tap("Clear");
		play("wait 2");
		// No keeps level 1 finished; only Yes clears it, sets cubots to 0 and leaves episode 1
		// unlocked.
		tap("No");
		play("wait 2");
		Assert.True(level(1).getIsFinish());
		tap("Clear");
		play("wait 2");
		tap("Yes");
		play("wait 2");
		Assert.False(level(1).getIsFinish());
		Assert.Equal(0, LevelsManager.DefaultLevelsManager().getCubot());
		Assert.True(LevelsManager.DefaultLevelsManager().getIsUnlockGroup(1));
		tap("Main menu");
		play("wait 2");
		seen("Play");
	}

	[Fact]
	public void CreditsTypeThemselvesAndADoubleTapReturns()
	{
		start();
		toMainMenu();
		tap("Show menu");
		play("wait 2");
		tap("Credits");
		// The credits take about four seconds to type out, and their text begins with the version.
		play("wait 4");
		seen("Textures/Interface/logo_512_transparent");
		Assert.Contains("text \"Cubot 1.0.8 \\nCopyright", show());
		// held to scroll faster, then touched again: no double tap
		play("hold 640 360 1\ntap 640 360\nwait 1");
		seen("Textures/Interface/logo_512_transparent");
		// doubleTap is a prepared input script; only it leaves the credits, since a hold followed
		// by a tap did not.
		play(doubleTap);
		play("wait 2");
		seen("Play");
	}

	[Fact]
	public void AFourSecondHoldOnShowMenuOpensTheEasterEggAndEscapeReturns()
	{
		start();
		toMainMenu();
		// the time held is counted for each touch alone
		Rect showMenu = rectOf("Show menu").Value;
		// Two 2.5 second holds only open and close the menu and are not added up; only the single
		// 4.2 second hold opens the easter egg.
		play(FormattableString.Invariant($"hold {showMenu.x + 20} {showMenu.y + 20} 2.5\nwait 2"));
		Rect hideMenu = rectOf("Hide menu").Value;
		play(FormattableString.Invariant($"hold {hideMenu.x + 20} {hideMenu.y + 20} 2.5\nwait 2"));
		seen("Show menu");
		play(FormattableString.Invariant($"hold {showMenu.x + 20} {showMenu.y + 20} 4.2\nwait 1.5"));
		seen("Textures/Interface/blue_background");
		Assert.Contains("── ── ──", show());
		play("hold 640 360 1\ntap 640 360\nwait 1");
		seen("Textures/Interface/blue_background");
		// Escape leaves the easter egg within 2.5 seconds, where the hold and tap did not.
		play("escape\nwait 2.5");
		seen("Play");
	}

	private void toGiveRating()
	{
		// Selects the rating menu and reloads the Menus scene directly instead of reaching it
		// through the game.
		MenuManager.DefaultMenuManager().setMenu(menuType.GiveRatingMenu);
		Application.LoadLevel("Menus");
		play("wait 2");
	}

	[Fact]
	public void GiveRatingOpensTheStoreThenTheMenu()
	{
		start();
		// 3.2 seconds lets the splash finish before the scene is reloaded by hand.
		play("wait 3.2");
		// showGiveRating set to 0 makes the prompt appear on this very visit, while the fresh save
		// in GiveRatingShowsOnlyOnItsTurns skips the first visit.
		PlayerPrefs.SetInt("showGiveRating", 0);
		toGiveRating();
		seen("You like Cubot ?");
		tap("Go to Play Store");
		play("wait 2");
		// After the store is opened, the prompt does not return on the next visit.
		Assert.Equal("market://details?id=com.pellavo.cubot", Host.openedUrls[0]);
		seen("Play");
		toGiveRating();
		notSeen("You like Cubot ?");
	}

	[Fact]
	public void GiveRatingShowsOnlyOnItsTurns()
	{
		start();
		play("wait 3.2");
		// From a fresh save the first visit skips the prompt and the second shows it; No thanks
		// opens no address and also keeps it away on the following visit.
		toGiveRating();
		notSeen("You like Cubot ?");
		seen("Play");
		toGiveRating();
		seen("You like Cubot ?");
		tap("No thanks !");
		play("wait 2");
		Assert.Empty(Host.openedUrls);
		toGiveRating();
		notSeen("You like Cubot ?");
	}

	private void toBuyLevels()
	{
		toEpisodes();
		tap("Textures/Levels/episode_3_premium");
		// Escape from the premium presentation leads to the upgrade question.
		play("wait 2\nescape\nwait 2");
		seen("Upgrade to Cubot Premium ?");
	}

	[Fact]
	public void BuyingPremiumFailsAtTheStoreAndReturnsToTheMenu()
	{
		start();
		toBuyLevels();
		tap("Yes");
		play("wait 2");
		// Without a paid answer the purchase shows this error and returns to the menu after 3.5
		// seconds, saves no purchase key and leaves episode 3 blocked.
		seen("Error :\\nSorry, check your internet connection and restart the game.");
		play("wait 3.5");
		seen("Play");
		Assert.False(PlayerPrefs.HasKey("FullVersionPurshased"));
		Assert.True(LevelsManager.DefaultLevelsManager().getIsBlockGroup(3));
	}

	[Fact]
	public void NoLeavesBuyLevels()
	{
		start();
		toBuyLevels();
		tap("No");
		play("wait 2");
		seen("Play");
	}

	[Fact]
	public void APurchaseThatSucceedsThanksThePlayerAndOpensTheLastUnlockedLevel()
	{
		// Called before start so the store answers that the purchase is paid.
		OpenIAB.setAnswersPaidForTest(true);
		start();
		toBuyLevels();
		tap("Yes");
		play("wait 1.5");
		seen("Thank you :)");
		// A paid purchase saves FullVersionPurshased as 1 and unblocks episode 3; four seconds
		// later the last unlocked level, here level 1's cinematic, loads.
		Assert.Equal(1, PlayerPrefs.GetInt("FullVersionPurshased"));
		Assert.False(LevelsManager.DefaultLevelsManager().getIsBlockGroup(3));
		play("wait 4");
		Assert.Equal("Level_1_Cinematic", Host.scene);
	}
}
