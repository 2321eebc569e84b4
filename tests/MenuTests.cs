/*
 * Tests the pause menu, the Escape key, the help pages, sound, the more-games and rate buttons,
 * and the screen-size overlay, each on a fresh game from Play. OpenMainMenu waits past the title
 * and taps the centre, which brings up the main menu, while StartGame also presses Start and waits
 * out the fade. The checks read the "show" text, Time.timeScale, AudioListener.volume, and the
 * host's log and quit flag.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	void OpenMainMenu () { Run ("wait 1", "tap 400 240"); }

	[Fact]
	public void PauseFreezesTheGameResumeGoesOnRetryStartsOverAndQuitGoesBackToTheMenu ()
	{
		StartGame ();
		Run ("wait 3");
		// Pausing sets timeScale to 0, offers Resume, Retry, Quit and Invite, and logs an
		// interstitial ad.
		string paused = Run ("click PauseButton", "show");
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("buttons: ResumeButton, RetryButton, QuitButton, InviteButton", paused);
		Assert.True (Logged ("ChartBoost: interstitial shown"));
		Transform fighter = TieLevel.Cast<Transform> ().First (t => t.gameObject.activeSelf && t.tag == "TieFighter");
		Vector3 at = fighter.position;
		Run ("wait 10");
		// 3 s in, one fighter is flying; 10 s of waiting while paused neither moves it nor brings
		// in a second one.
		Assert.Equal ((at, 1), (fighter.position, FightersFlying ()));

		Assert.Contains ("buttons: PauseButton", Run ("click ResumeButton", "show"));
		// Resuming plays one of two voice clips; either one passes.
		Assert.True (Logged ("audio: imOnTheLeader") || Logged ("audio: iHaveYouNow"));
		Run ("wait 1");
		Assert.NotEqual (at, fighter.position);

		// Jumps to wave 3 and scores a fighter so that Retry has a wave, a stage and a score to
		// reset.
		Run ("key left", "wait 2.1", "wait 6");
		Assert.True (TapOn ("TieFighter"));
		Run ("click PauseButton", "click RetryButton", "wait 2.1");
		Assert.Equal ((1, 1, 6, 0, 1f), (LevelSetup.currentWave, LevelSetup.currentStage, Manager.lives, UI.use.highscore, Time.timeScale));

		// Quit leaves the game for the main menu, with no Score line and the fighter level off;
		// Start then begins at wave 1 again.
		string menu = Run ("click PauseButton", "click QuitButton", "show");
		Assert.Contains ("buttons: StartButton", menu);
		Assert.DoesNotContain ("line Score", menu);
		Assert.False (TieLevel.gameObject.activeSelf);
		Assert.Contains ("line Header \"Wave 1\"", Run ("click StartButton", "wait 2.1", "show"));
		Assert.Equal ((1, 1, 6), (LevelSetup.currentWave, LevelSetup.currentStage, Manager.lives));
	}

	[Fact]
	public void APauseHoldsTheStageTimer ()
	{
		StartGame ();
		// 30 s, then 10 s paused, then 2.5 s is 32.5 s of stage time, still stage 1. After 0.6 s
		// more (33.1 s) and the 2.1 s change it is the trench, stage 3. Counting the pause would
		// have ended the stage earlier.
		Run ("wait 30", "click PauseButton", "wait 10", "click ResumeButton", "wait 2.5");
		Assert.Equal (1, LevelSetup.currentStage);
		Run ("wait 0.6", "wait 2.1");
		Assert.Equal (3, LevelSetup.currentStage);
	}

	[Fact]
	public void EscapePausesInPlayLeavesTheShopAndOtherwiseQuits ()
	{
		OpenMainMenu ();
		// Escape in the shop returns to the main menu and removes ShopMenu; in play it pauses
		// without quitting; on the pause menu's way back to the main menu it quits the
		// application.
		Assert.Contains ("buttons: StartButton", Run ("click ShoppingCardButton", "key escape", "show"));
		Assert.False (Find ("ShopMenu"));
		Run ("click StartButton", "wait 2.1", "key escape");
		Assert.Equal (0f, Time.timeScale);
		Assert.False (UnityHost.quit);
		Run ("click QuitButton", "key escape");
		Assert.True (UnityHost.quit);
		Assert.True (Logged ("Application.Quit"));
	}

	[Fact]
	public void HelpGoesFromTheFlightPageToTheScoringPageAndBackToTheMenu ()
	{
		OpenMainMenu ();
		string page = Run ("click HelpButton", "show");
		Assert.Contains ("line FlightInstructionsScreen \"FLIGHT", page);
		Assert.Contains ("buttons: FlightButton\n", page);
		page = Run ("click FlightButton", "show");
		Assert.Contains ("line ScoringInstructionsScreen \"SCORING", page);
		Assert.Contains ("buttons: ScoringButton\n", page);
		// Each value must appear with group separators from "N0", such as 50000 written as 50,000
		// in an English culture.
		foreach (int points in new[] { PlayerMove.fighterPoints, PlayerMove.bossPoints, PlayerMove.fireballPoints, PlayerMove.towerTopPoints,
			PlayerMove.bunkerPoints, PlayerMove.trenchTurretPoints, 50000, UI.use.GetForceBonus (), 25000 })
			Assert.Contains (points.ToString ("N0"), page);
		page = Run ("click ScoringButton", "show");
		Assert.DoesNotContain ("line FlightInstructionsScreen", page);
		Assert.DoesNotContain ("line ScoringInstructionsScreen", page);
		// The Scoring button returns to the main menu, which lists SignInButton because no one is
		// signed in.
		Assert.Contains ("buttons: StartButton, HelpButton, MoreButton, RateButton, VolumeONButton, ShoppingCardButton, SignInButton\n", page);
	}

	[Fact]
	public void VolumeOnMutesAndOffRestoresAndHelpBringsBackTheMatchingButton ()
	{
		OpenMainMenu ();
		// Muting sets the volume to 0 and swaps in the Off button, which stays after a trip
		// through the help pages; clicks are then logged as muted.
		Assert.Contains ("VolumeOffButton", Run ("click VolumeONButton", "show"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Contains ("VolumeOffButton", Run ("click HelpButton", "click FlightButton", "click ScoringButton", "show"));
		Assert.True (Logged ("audio: click (muted)"));
		Assert.Contains ("VolumeONButton", Run ("click VolumeOffButton", "show"));
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void MoreGamesShowsTheAdServicesPageAndRateOpensTheStorePage ()
	{
		OpenMainMenu ();
		Run ("click MoreButton", "click RateButton");
		Assert.True (Logged ("ChartBoost: more apps shown"));
		Assert.True (Logged ("ChartBoost: more apps cached"));
		Assert.True (Logged ("Application.OpenURL: " + Settings.googlePlayMarketProductDetails));
	}

	[Fact]
	public void TheScreenSizeOverlayDrawsOnlyInTheEditor ()
	{
		Assert.DoesNotContain ("gui:", Run ("wait 0.1", "show"));
		var editor = new Session (null, true);
		editor.Run ("wait 0.1");
		// Only an editor session (the second Session argument) draws the overlay, a list of eleven
		// sizes in which 800x480 appears twice.
		Assert.Contains ("gui: 320x240, 400x240, 800x480, 854x480, 960x540, 1024x600, 800x600, 1200x800, 1024x768, 960x640, 800x480", editor.Run ("show"));
	}
}
