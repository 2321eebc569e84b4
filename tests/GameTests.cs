/*
 * Plays a fresh game for each test through Play's command strings (wait, tap, key, mouse, show)
 * and checks what follows: the title and menu, the HUD at the start of wave 1, stage timing and
 * order, fighters and the boss, shells, losing shields through to game over, the shield bar, and
 * the ship's sway. Results are read from the text that "show" returns and from static game fields
 * such as LevelSetup.currentWave and Manager.lives. The random seed is fixed at 7, so spawns and
 * timings repeat from run to run, and Play's Dispose fails any test that logged an exception or
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vectrosity;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void TitleGlidesBlinksAndOnlyATapInsideTheWindowOpensTheMenu ()
	{
		// At 5.9 s the demo camera is still gliding (x above -50) and "Touch To Play" is hidden;
		// 0.2 s later it shows, and 0.5 s after that it is gone again, so it blinks.
		Assert.DoesNotContain ("Touch To Play", Run ("wait 5.9", "show"));
		Assert.True (Find ("DemoCam").transform.position.x > -50);
		Assert.Contains ("line GameOver \"Touch To Play\"", Run ("wait 0.2", "show"));
		Assert.DoesNotContain ("Touch To Play", Run ("wait 0.5", "show"));
		// A tap at x -5 lies left of the screen's edge and must not open the menu; the tap at the
		// centre does.
		Run ("tap -5 240");
		Assert.DoesNotContain ("StartButton", Show ());
		string menu = Run ("tap 400 240", "show");
		Assert.Contains ("StartButton", menu);
		Assert.DoesNotContain ("TowerLevel", menu);
	}

	[Fact]
	public void StartBuildsHudAndPlayerAndBeginsWaveOneWithTheStartingShields ()
	{
		// StartGame goes through the title, the menu and Start, then waits 2.1 s for the fade, so
		// wave 1 is already running here.
		StartGame ();
		string screen = Show ();
		foreach (string line in new[] { "Header \"Wave 1\"", "Shields \"SHIELDS 6\"", "Score \"SCORE 0\"", "Message \"SHOOT ENEMY FIGHTERS\"", "ShieldBar", "Reticle" })
			Assert.Contains ("line " + line, screen);
		Assert.Contains ("buttons: PauseButton", screen);
		Assert.NotNull (Find ("Player"));
		Assert.True (TieLevel.gameObject.activeSelf);
		// Six shields is the normal start; a bought extra shield makes it seven (see ShopTests).
		Assert.Equal ((1, 1, 6), (LevelSetup.currentWave, LevelSetup.currentStage, Manager.lives));
	}

	[Fact]
	public void FightersStageHasItsBossAt20sEndsAt33sIntoTheTrenchAndArrowKeysJumpStages ()
	{
		StartGame ();
		GameObject boss = TieLevel.FindChild ("Boss").gameObject;
		// 19.8 s into the stage the boss is still inactive, and 0.2 s later it has appeared.
		Run ("wait 19.8");
		Assert.False (boss.activeSelf);
		Run ("wait 0.2");
		Assert.True (boss.activeSelf);
		// 20 + 13.1 = 33.1 s is past the stage's 33 s end, and 2.1 s more covers the change; wave
		// 1 skips the towers and goes straight to the trench, stage 3.
		Assert.Contains ("line Message \"SHOOT FIREBALLS\"", Run ("wait 13.1", "wait 2.1", "show"));
		Assert.True (Find ("TrenchLevel").activeSelf);
		Assert.Equal ((1, 3), (LevelSetup.currentWave, LevelSetup.currentStage));

		// Each arrow key raises the wave and picks a stage: left gives stage 1, up stage 2, right
		// stage 3, taking the wave from 1 to 3, then to 4, then to 5.
		Assert.Contains ("line Header \"Wave 3\"", Run ("key left", "wait 2.1", "show"));
		Assert.Equal ((3, 1), (LevelSetup.currentWave, LevelSetup.currentStage));
		Run ("key up", "wait 2.1");
		Assert.Equal ((4, 2, "SHOOT TOWERS"), (LevelSetup.currentWave, LevelSetup.currentStage, LevelSetup.HudMessage [0]));
		Run ("key right", "wait 2.1");
		Assert.Equal ((5, 3, "AVOID CATWALKS"), (LevelSetup.currentWave, LevelSetup.currentStage, LevelSetup.HudMessage [1]));
	}

	[Fact]
	public void AfterWaveOneFightersLeadToTowersAndTowersToTheTrench ()
	{
		StartGame ();
		// Switching the fighters off and forcing wave 2 shows the order after wave 1: each stage
		// lasts 33 s plus 2.1 s, and the towers come before the trench.
		TieLevel.gameObject.SetActive (false);
		LevelSetup.currentWave = 2;
		Run ("wait 33", "wait 2.1");
		Assert.Equal ((2, 2), (LevelSetup.currentWave, LevelSetup.currentStage));
		Run ("wait 33", "wait 2.1");
		Assert.Equal ((2, 3), (LevelSetup.currentWave, LevelSetup.currentStage));
		Assert.True (Find ("TrenchLevel").activeSelf);
	}

	[Fact]
	public void FightersAppearOneByOneAndAHitOneFlashesExplodesScoresAndRespawnsAfterItsStun ()
	{
		StartGame ();
		// With seed 7 one more fighter flies every 2 s up to three, and no fourth joins in the
		// next 6 s.
		for (int flying = 1; flying <= 3; flying++) {
			Run ("wait 2");
			Assert.Equal (flying, FightersFlying ());
		}
		Run ("wait 6");
		Assert.Equal (3, FightersFlying ());

		// The hit scores 1000 at once, shows a Points line, and breaks the fighter into five
		// VectorPart pieces.
		Assert.True (TapOn ("TieFighter"));
		Assert.Equal (1000, UI.use.highscore);
		Assert.Contains ("line Points \"1000\"", Show ());
		Assert.Equal (5, UnityHost.ActiveObjects ().Count (go => go.name == "VectorPart(Clone)"));
		Run ("wait 0.25");
		// The stunned fighter is the only one whose SplineInterpolator is off; it stays parked and
		// its line turns grey.
		AIController hit = TieLevel.Cast<Transform> ().Select (t => t.GetComponent<AIController> ())
			.Single (ai => ai != null && !ai.GetComponent<SplineInterpolator> ().enabled);
		Assert.Equal (Color.grey, hit.line.color);

		// Stunned for 3 s: another shot does nothing.
		Vector3 at = Manager.playerTransform.GetComponentInChildren<Camera> ().WorldToScreenPoint (hit.transform.position);
		Run ("tap " + at.x + " " + at.y);
		Assert.Equal (1000, UI.use.highscore);
		Vector3 parked = hit.transform.position;
		// 2.25 s after the hit it is back on its path with one health left, and by 2.75 s it has
		// moved from where it was parked.
		Run ("wait 2");
		Assert.True (hit.GetComponent<SplineInterpolator> ().enabled);
		Assert.Equal (1, hit.health);
		Run ("wait 0.5");
		Assert.NotEqual (parked, hit.transform.position);
	}

	[Fact]
	public void TheBossTakesOneHitPerStunAndThreeToGoDown ()
	{
		StartGame ();
		// 20.1 s is just past the boss's arrival; the fighters are switched off so that TapOn can
		// only find the boss.
		Run ("wait 20.1");
		foreach (Transform fighter in TieLevel)
			if (fighter.tag == "TieFighter")
				fighter.gameObject.SetActive (false);
		// Each round taps the boss twice and then waits 3 s for the stun to pass; the score stays
		// 0 until the third round, so the second tap of a round never counts as a hit.
		for (int hits = 1; hits <= 3; hits++) {
			Assert.True (TapOn ("DarthTieBomber"));
			Assert.True (TapOn ("DarthTieBomber"));
			Assert.Equal (hits == 3 ? 2000 : 0, UI.use.highscore);
			Run ("wait 3");
		}
	}

	[Fact]
	public void FighterShellsHomeOnThePlayerAndCostAShield ()
	{
		StartGame ();
		Transform shells = Find ("Shells").transform;
		// Polls in 0.5 s steps, at most 20 s for the first shell and then 30 s for the hit, so a
		// missing shell fails the test instead of hanging it.
		for (int i = 0; i < 40 && shells.childCount == 0; i++)
			Run ("wait 0.5");
		Transform shell = shells.GetChild (0);
		Assert.Equal ("Shell(Clone)", shell.name);
		for (int i = 0; i < 60 && Manager.lives == 6; i++)
			Run ("wait 0.5");
		Assert.Equal (5, Manager.lives);
		Assert.NotNull (Find ("ExplosionParticles(Clone)"));
	}

	[Fact]
	public void ShellsTurnTowardThePlayerVanishOnceBehindAndCanBeShot ()
	{
		StartGame ();
		TieLevel.gameObject.SetActive (false);
		// A shell 5 units behind the player is gone within 0.1 s, while one ahead turns toward the
		// player: a dot product above 0.99 means within about 8 degrees.
		GameObject ahead = ShellAt (new Vector3 (20, 0, 60));
		GameObject behind = ShellAt (new Vector3 (0, 0, -5));
		Run ("wait 0.1");
		Assert.True (behind == null);
		Assert.True (Vector3.Dot (ahead.transform.forward, (Manager.playerTransform.position - ahead.transform.position).normalized) > 0.99f);

		GameObject target = ShellAt (new Vector3 (0, 3, 40));
		// The shell is put under Shells, as the ones the fighters fire are, before it is shot.
		target.transform.parent = Find ("Shells").transform;
		Vector3 at = Manager.playerTransform.GetComponentInChildren<Camera> ().WorldToScreenPoint (target.transform.position);
		Run ("tap " + at.x + " " + at.y, "wait 0.1");
		Assert.True (target == null);
		Assert.Equal (PlayerMove.fireballPoints, UI.use.highscore);
		// A tap with nothing under it still draws a Laser line.
		Assert.Contains ("line Laser", Run ("tap 400 240", "show"));
	}

	[Fact]
	public void HitsCostOneShieldEach2sStageByStageUntilShieldGoneGameOverAndItsMenu ()
	{
		StartGame ();
		TieLevel.gameObject.SetActive (false);
		var screens = new List<string> ();
		// Seven rounds take the shields from 5 down to -1: a shell 2 units ahead costs one shield
		// within 0.1 s, a second one straight after costs nothing, and the 2 s wait lets the next
		// hit count. screens[5] is taken at 0 shields (SHIELD GONE) and screens[6] at -1 (GAME
		// OVER).
		for (int lives = 5; lives >= -1; lives--) {
			ShellAt (Manager.playerTransform.position + new Vector3 (0, 0, 2));
			screens.Add (Run ("wait 0.1", "show"));
			Assert.Equal (lives, Manager.lives);
			ShellAt (Manager.playerTransform.position + new Vector3 (0, 0, 2));
			Run ("wait 0.1");
			Assert.Equal (lives, Manager.lives);
			Run ("wait 2");
		}
		Assert.Contains ("line Shields \"SHIELDS 5\"", screens [0]);
		Assert.Contains ("line Header \"SHIELD GONE\"", screens [5]);
		Assert.Contains ("line Header \"GAME OVER\"", screens [6]);
		Assert.Contains ("ChartBoost: interstitial shown", string.Join ("\n", UnityHost.log));
		string menu = Show ();
		foreach (string button in new[] { "RetryButton", "QuitButton", "ShareButton", "InviteButton", "ShopButton" })
			Assert.Contains (button, menu);
		Assert.DoesNotContain ("ResumeButton", menu);
		// The game-over menu has no Resume button, and the player's PlayerMove is off.
		Assert.False (Manager.playerTransform.GetComponent<PlayerMove> ().enabled);
	}

	[Fact]
	public void TheShieldBarTakesEachStageFromNineDownToOneAndEmptiesAtZero ()
	{
		StartGame ();
		// shieldLine is private, so it is read by reflection.
		var bar = (VectorLine)typeof(UI).GetField ("shieldLine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (UI.use);
		for (int stage = 9; stage >= 0; stage--) {
			UI.use.SetShieldLines (stage);
			// Stages 9 to 1 must take the points of LineData's shieldHUD<stage>, scaled by 10
			// about (400, 408): a point (1, -2) becomes (410, 388). Stage 0 expects 42 points that
			// all lie at (400, 408).
			var shape = stage == 0 ? new Vector2[42] : (Vector2[])typeof(LineData).GetField ("shieldHUD" + stage).GetValue (LineData.use);
			Assert.Equal (shape.Select (p => new Vector2 (400 + 10 * p.x, 408 + 10 * p.y)), bar.points2);
		}
	}

	[Fact]
	public void TheShipModelSwaysWithTheCursor ()
	{
		// The sway works without starting a game. Both results fit no offset at the screen centre
		// (400, 240): x moves 0.0001 per pixel, so 800 gives 0.04 and 200 gives -0.02.
		Transform ship = Find ("Ship").transform;
		Run ("mouse 800 480");
		Assert.Equal (new Vector3 (0.04f, 0.02f, 0), ship.localPosition);
		Run ("mouse 200 240");
		Assert.Equal (new Vector3 (-0.02f, 0, 0), ship.localPosition);
	}
}
