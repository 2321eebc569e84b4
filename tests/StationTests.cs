/*
 * Tests the battle-station stages: which tower obstacles each wave shows, scoring on tops and
 * bunkers, the exhaust-port torpedo run and its bonus, trench collisions and the trench layout
 * masks. Stages are reached with the arrow keys, or by switching the fighters off and waiting out
 * wave 1's 33 s stage. Obstacles and Sections read the level objects straight from LevelSetup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StationTests : Play
{
	Transform[] Obstacles (string tag)
	{
		// Active children of the tower level that carry the given tag.
		return Levels.towerLevel.transform.Cast<Transform> ().Where (t => t.tag == tag && t.gameObject.activeSelf).ToArray ();
	}

	static Trench[] Sections ()
	{
		// Only trench children with a Trench component count as sections.
		return Levels.trenchLevel.transform.Cast<Transform> ().Select (t => t.GetComponent<Trench> ()).Where (t => t != null).ToArray ();
	}

	/// <summary>Wave 1 with no fighters, on to the trench, and down the trench until the port is 90 ahead.</summary>
	void FlyToThePort ()
	{
		StartGame ();
		TieLevel.gameObject.SetActive (false);
		// 33 s plus 2.1 s reach the trench, and 35 s of flight bring the port within 100 units
		// ahead.
		Run ("wait 33", "wait 2.1", "wait 35");
		Assert.InRange (Levels.exhaustPort.transform.position.z - Manager.playerTransform.position.z, 0, 100);
	}

	[Fact]
	public void TowerStageFliesInShowsTowersByWaveAndShootingTopsAndBunkersScores ()
	{
		StartGame ();
		Assert.Contains ("line DeathStar at", Run ("key up", "wait 2.1", "show"));
		Assert.Equal ((2, 2), (LevelSetup.currentWave, LevelSetup.currentStage));
		Assert.Contains ("line GroundDots", Run ("wait 4", "show"));
		// Wave 2's tower stage has no towers, only bunker blocks; shooting one scores bunkerPoints
		// and leaves the tower count at 16.
		Assert.Empty (Obstacles ("ObstacleTower"));
		Assert.True (TapOn ("ObstacleBlock"));
		Assert.Equal ((PlayerMove.bunkerPoints, 16), (UI.use.highscore, LevelSetup.towersLeft));

		Run ("key up", "wait 2.1", "wait 4");
		Assert.Equal (16, Obstacles ("ObstacleTower").Length);
		Assert.True (TapOn ("ObstacleTurret"));
		Assert.Equal ((PlayerMove.bunkerPoints + PlayerMove.towerTopPoints, 15), (UI.use.highscore, LevelSetup.towersLeft));
		Assert.Contains ("line Towers \"TOWERS 15\"", Show ());
		// In wave 3 there are 16 towers; shooting a top lowers the count to 15 and switches off
		// that top's collider.
		Assert.Equal (15, Obstacles ("ObstacleTower").Count (t => t.GetChild (0).GetComponent<Collider> ().enabled));
	}

	[Fact]
	public void ShootingTheLastTowerTopPaysFiftyThousandOnce ()
	{
		StartGame ();
		Run ("key up", "wait 2.1", "key up", "wait 2.1", "wait 4");
		// With one tower left, the last top pays 50000 on top of its own points; the next shot
		// takes the count to -1 and pays only the top.
		LevelSetup.towersLeft = 1;
		Assert.True (TapOn ("ObstacleTurret"));
		Assert.Equal (50000 + PlayerMove.towerTopPoints, UI.use.highscore);
		Assert.True (TapOn ("ObstacleTurret"));
		Assert.Equal ((50000 + 2 * PlayerMove.towerTopPoints, -1), (UI.use.highscore, LevelSetup.towersLeft));
	}

	[Fact]
	public void ATorpedoLinedUpWithThePortDestroysTheStationPaysTheBonusAndTheNextWaveBegins ()
	{
		FlyToThePort ();
		Run ("tap 400 240");
		Assert.NotNull (Find ("torpedo1"));
		Run ("wait 2");
		Assert.False (Levels.trenchLevel.activeSelf);
		string screen = Run ("wait 7.1", "show");
		Assert.Contains ("BATTLE STATION DESTROYED", screen);
		Assert.Contains ("5000 For Using the Force", screen);
		// 25000 + 5000 × 6 + 5000 = 60000, the last 5000 being the Force bonus shown on screen.
		Assert.Equal (25000 + 5000 * 6 + 5000, UI.use.highscore);
		Run ("wait 5", "wait 2.1");
		Assert.Equal ((2, 1), (LevelSetup.currentWave, LevelSetup.currentStage));
		Assert.Contains ("line Header \"Wave 2\"", Show ());
	}

	[Fact]
	public void ATorpedoOffLineOrNoneLetsThePlayerPassThePortAndTheRunStartsAgain ()
	{
		FlyToThePort ();
		// A torpedo fired from the left edge misses: it is gone within 2 s and the trench stays.
		// After 5 s the run restarts near z 0, with usedTheForce set again and nothing scored.
		Run ("mouse 0 240", "wait 0.5", "tap 0 240");
		Assert.NotNull (Find ("torpedo2"));
		Run ("wait 2");
		Assert.Null (Find ("torpedo2"));
		Assert.True (Levels.trenchLevel.activeSelf);
		LevelSetup.usedTheForce = false;
		Run ("wait 5");
		Assert.InRange (Manager.playerTransform.position.z, 0, 100);
		Assert.True (Levels.trenchLevel.activeSelf);
		Assert.True (LevelSetup.usedTheForce);
		Assert.Equal (0, UI.use.highscore);
	}

	[Fact]
	public void ALaserShotInTheTrenchLosesTheForceBonusAndBoughtBonusShieldsShowInTheStationBonus ()
	{
		Run ("wait 1", "tap 400 240", "click ShoppingCardButton");
		GoogleIAB.PayNextPurchaseForTest ();
		// Item 4 is the bonus shield, added to the shields at the station bonus.
		Run ("click BuyButton4", "click ShopBackButton", "click StartButton", "wait 2.1");
		TieLevel.gameObject.SetActive (false);
		// The tap as the trench begins fires a laser, which clears usedTheForce, so no Force bonus
		// is paid: 25000 + 5000 × 6 = 55000.
		Run ("wait 33", "wait 2.1", "tap 400 240");
		Assert.False (LevelSetup.usedTheForce);
		Run ("wait 35", "tap 400 240", "wait 9.1");
		string screen = Show ();
		Assert.DoesNotContain ("Force", screen);
		Assert.Contains ("1 ADDED TO DEFLECTOR SHIELD", screen);
		Assert.Contains ("line Shields \"SHIELDS 7\"", screen);
		Assert.Equal (7, Manager.lives);
		Assert.Equal (25000 + 5000 * 6, UI.use.highscore);
	}

	[Fact]
	public void FlyingIntoATrenchBlockCostsAShield ()
	{
		StartGame ();
		Run ("key right", "wait 2.1");
		Transform block = Sections ().SelectMany (t => t.blocks).First (b => b.gameObject.activeInHierarchy);
		// Placing the player 1 unit in front of an active block makes it hit the block on the next
		// frame.
		Manager.playerTransform.position = block.position - new Vector3 (0, 0, 1);
		Run ("wait 0.1");
		Assert.Equal (5, Manager.lives);
	}

	[Fact]
	public void TrenchSectionsFollowTheTableByWaveAndPositionAndLevelSetupsMasks ()
	{
		GameObject trenchLevel = Levels.trenchLevel;
		Trench[] sections = Sections ();
		// For each wave the trench is switched on ten times to sample layouts; sections at z up to
		// 60 or from 740 count as ends.
		foreach (int wave in new[] { 1, 2, 8 }) {
			LevelSetup.currentWave = wave;
			var seen = new HashSet<string> ();
			for (int layout = 0; layout < 10; layout++) {
				trenchLevel.SetActive (true);
				foreach (Trench section in sections) {
					string place = section.transform.position.z <= 60 || section.transform.position.z >= 740 ? "end " : "middle ";
					foreach ((string kind, List<Transform> children, string[] masks) in new[] { ("vent", section.vents, LevelSetup.ventMasks),
						("turret", section.turrets, LevelSetup.turretMasks), ("block", section.blocks, LevelSetup.blockMasks) }) {
						// Child i being active sets bit i: with children 0 and 2 shown, the mask
						// is 0b101 = 5, which must match one of the binary strings in LevelSetup's
						// tables.
						int shown = children.Select ((child, i) => child.gameObject.activeSelf ? 1 << i : 0).Sum ();
						if (shown != 0) {
							Assert.Contains (shown, masks.Select (mask => Convert.ToInt32 (mask, 2)));
							seen.Add (place + kind);
						}
					}
				}
				trenchLevel.SetActive (false);
			}
			// Across the samples, ends never get turrets or blocks; blocks in the middle come from
			// wave 2 on, and middle vents appear only below wave 8.
			Assert.DoesNotContain ("end turret", seen);
			Assert.DoesNotContain ("end block", seen);
			Assert.Equal (wave >= 2, seen.Contains ("middle block"));
			Assert.Equal (wave < 8, seen.Contains ("middle vent"));
			Assert.Contains ("middle turret", seen);
		}
	}
}
