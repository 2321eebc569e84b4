using UnityEngine;

public class FaceBook : MonoBehaviour
{
	public string picture = "icon.png";

	void Awake ()
	{
		FB.Init ();
	}

	/// <summary>Posts the best saved score, linking the store page.</summary>
	public void onBragClicked ()
	{
		int score = PlayerPrefs.GetInt (GameManager.HighScoreKey, 0);
		FB.Feed (Settings.googlePlayWebsiteProductDetails, "Get it on Google Play", "I scored " + score + " against the battle station!",
			Settings.facebookImagesCDN + picture);
	}

	/// <summary>Invites friends to beat the best saved score.</summary>
	public void onChallengeClicked ()
	{
		int score = PlayerPrefs.GetInt (GameManager.HighScoreKey, 0);
		FB.AppRequest ("I scored " + score + ". Can you beat it?", "Beat my score");
	}
}
