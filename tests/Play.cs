using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game afresh through the scene that example/ builds and plays it with the
/// example's commands; a script exception or error logged on the way fails the test.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly Session game;

	protected Play (string prefsFile = null, bool editor = false)
	{
		game = new Session (prefsFile, editor);
		// The same game every run.
		UnityEngine.Random.seed = 7;
	}

	protected string Run (params string[] commands)
	{
		return string.Concat (commands.Select (game.Run));
	}

	protected string Show () { return game.Run ("show"); }

	/// <summary>Title screen, main menu, Start, and the fade into wave 1.</summary>
	protected void StartGame () { Run ("wait 1", "tap 400 240", "click StartButton", "wait 2.1"); }

	/// <summary>Taps where the first line of that name stands on the screen; false when none is seen.</summary>
	protected bool TapOn (string lineName)
	{
		Match at = Regex.Match (Show (), "line " + lineName + " at \\((\\d+), (\\d+)\\)");
		if (at.Success)
			Run ("tap " + at.Groups [1] + " " + at.Groups [2]);
		return at.Success;
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }

	protected static LevelSetup Levels { get { return Find ("_Manager").GetComponent<LevelSetup> (); } }

	protected static Transform TieLevel { get { return Levels.tieLevel.transform; } }

	protected static int FightersFlying ()
	{
		return TieLevel.Cast<Transform> ().Count (t => t.tag == "TieFighter" && t.gameObject.activeSelf);
	}

	/// <summary>A fireball from the shell prefab; placed at the player, it hits on the next frame.</summary>
	protected static GameObject ShellAt (Vector3 position)
	{
		return (GameObject)UnityEngine.Object.Instantiate (Manager.playerTransform.GetComponent<PlayerMove> ().shell, position, Quaternion.identity);
	}

	/// <summary>The last shield goes and the game is over, with its menu 2 s later.</summary>
	protected void LoseLastShield ()
	{
		Manager.lives = 0;
		ShellAt (Manager.playerTransform.position);
		Run ("wait 2.2");
	}

	protected static bool Logged (string text) { return UnityHost.log.Any (line => line.Contains (text)); }

	public virtual void Dispose ()
	{
		Assert.True (UnityHost.errors == 0, string.Join ("\n", UnityHost.log.Where (l => l.StartsWith ("Exception") || l.StartsWith ("Error"))));
	}
}
