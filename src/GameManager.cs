using UnityEngine;

/// <summary>
/// The game's wrapper of the sign-in service (Unity's Social API): sign-in state, the leaderboard, and the
/// best score and wave kept on the device.
/// </summary>
public class GameManager : MonoBehaviour
{
	public const string LeaderboardId = "high_score";
	public const string HighScoreKey = "HighScore";
	public const string HighWaveKey = "HighWave";
	private const string AutoAuthenticateKey = "AutoAuthenticate";

	public static GameManager Instance { get; private set; }

	public bool Authenticating { get; private set; }
	public bool Authenticated { get; private set; }

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>Signs in; once signed in, the game signs in again at every launch.</summary>
	public void Authenticate ()
	{
		if (Authenticated || Authenticating)
			return;
		Authenticating = true;
		Social.localUser.Authenticate (success => {
			Authenticating = false;
			Authenticated = success;
			if (success)
				PlayerPrefs.SetInt (AutoAuthenticateKey, 1);
		});
	}

	public void SignOut ()
	{
		Authenticated = false;
		PlayerPrefs.DeleteKey (AutoAuthenticateKey);
	}

	public void ShowLeaderboardUI ()
	{
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievementsUI ()
	{
		Social.ShowAchievementsUI ();
	}

	public void Save (int score, int wave)
	{
		if (score > PlayerPrefs.GetInt (HighScoreKey, 0))
			PlayerPrefs.SetInt (HighScoreKey, score);
		if (wave > PlayerPrefs.GetInt (HighWaveKey, 0))
			PlayerPrefs.SetInt (HighWaveKey, wave);
		if (Authenticated)
			Social.ReportScore (score, LeaderboardId, success => { });
	}
}
