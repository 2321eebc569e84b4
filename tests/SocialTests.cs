/*
 * Checks sign-in, the leaderboard and achievements, saved best scores, and the Facebook share and
 * invite, all through stubs that write to UnityHost.log. The AutoAuthenticate key in PlayerPrefs
 * decides whether a later launch signs in again; the second test points several Sessions at one
 * prefs file so that each launch reads what the one before left.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SocialTests : Play
{
	[Fact]
	public void SignInShowsLeaderboardAndAchievementsScoresReachTheLeaderboardAndSignOutUndoesIt ()
	{
		Run ("wait 1", "tap 400 240");
		string menu = Run ("click SignInButton", "show");
		// Signing in swaps SignIn for SignOut and adds the LeaderBoard and Achievements buttons.
		Assert.Contains ("buttons: StartButton, HelpButton, MoreButton, RateButton, VolumeONButton, ShoppingCardButton, SignOutButton, LeaderBoardButton, AchievementsButton\n", menu);
		Assert.True (PlayerPrefs.HasKey ("AutoAuthenticate"));
		// 6 s gives a fighter time to fly in, and shooting it is worth 1000 for the leaderboard.
		Run ("click StartButton", "wait 2.1", "wait 6");
		Assert.True (TapOn ("TieFighter"));
		Run ("click PauseButton", "click QuitButton", "click LeaderBoardButton", "click AchievementsButton");
		Assert.True (Logged ("Social: leaderboard: " + GameManager.LeaderboardId + " 1000"));
		Assert.True (Logged ("Social: achievements"));
		menu = Run ("click SignOutButton", "show");
		Assert.Contains ("SignInButton", menu);
		Assert.DoesNotContain ("LeaderBoardButton", menu);
		Assert.False (PlayerPrefs.HasKey ("AutoAuthenticate"));
	}

	[Fact]
	public void ASignedInPlayerIsSignedInAgainAtTheNextLaunchAndASignedOutOneIsNot ()
	{
		// Each new Session(prefs) is a fresh launch from the same temporary prefs file, and
		// Authenticated is read after 0.1 s of it.
		string prefs = Path.GetTempFileName ();
		new Session (prefs).Run ("wait 0.1");
		Assert.False (GameManager.Instance.Authenticated);
		Run ("tap 400 240", "click SignInButton");
		new Session (prefs).Run ("wait 0.1");
		Assert.True (GameManager.Instance.Authenticated);
		Run ("tap 400 240", "click SignOutButton");
		new Session (prefs).Run ("wait 0.1");
		Assert.False (GameManager.Instance.Authenticated);
		File.Delete (prefs);
	}

	[Fact]
	public void SaveKeepsTheBestScoreAndWaveAndReportsOnlyWhileSignedIn ()
	{
		Run ("wait 0.1");
		GameManager.Instance.Save (500, 3);
		GameManager.Instance.Save (200, 4);
		// The best score and the best wave are kept apart: after 500 at wave 3 and 200 at wave 4,
		// the saved pair is 500 and 4.
		Assert.Equal ((500, 4), (PlayerPrefs.GetInt (GameManager.HighScoreKey), PlayerPrefs.GetInt (GameManager.HighWaveKey)));
		Assert.False (Logged ("reported"));
		GameManager.Instance.Authenticate ();
		GameManager.Instance.Save (300, 1);
		// Once signed in, even 300, below the saved best, is reported to the leaderboard.
		Assert.True (Logged ("Social: score 300 reported to " + GameManager.LeaderboardId));
	}

	[Fact]
	public void ShareAndInviteOnTheGameOverMenuPostTheBestScore ()
	{
		StartGame ();
		Run ("wait 6");
		Assert.True (TapOn ("TieFighter"));
		// The 1000 from the fighter is the best score that both posts carry.
		LoseLastShield ();
		Run ("click ShareButton", "click InviteButton");
		Assert.True (Logged ("FB: feed post \"Get it on Google Play\": I scored 1000 against the battle station! link "
			+ Settings.googlePlayWebsiteProductDetails + " picture " + Settings.facebookImagesCDN));
		Assert.True (Logged ("FB: app request \"Beat my score\": I scored 1000. Can you beat it?"));
	}
}
