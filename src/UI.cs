using UnityEngine;
using System.Collections;
using Vectrosity;

/// <summary>
/// The HUD, drawn with screen-space vector lines: score, shield count and bar, the reticles that follow
/// the cursor, and the header, stage messages, tower count and points that show for a few seconds.
/// </summary>
public class UI : MonoBehaviour
{
	public static UI use;

	[HideInInspector]
	public int highscore;
	public int forceBonus = 5000;
	public float textSize = 0.05f; // of the screen height
	public float headerTime = 3f;
	public float messageTime = 3f;
	public float pointsTime = 1f;

	private GameObject hud;
	private VectorLine scoreLine, livesLine, headerLine, messageLine, towersLine, pointsLine, shieldLine, reticleLine;
	private Vector2[][] shieldStages;
	private Vector2[] reticlePoints;
	private float reticleDistance;

	void Awake ()
	{
		use = this;
	}

	public void StartUp ()
	{
		hud = new GameObject ("HUD");
		scoreLine = MakeLine ("Score", new Vector2[2]);
		livesLine = MakeLine ("Shields", new Vector2[2]);
		headerLine = MakeLine ("Header", new Vector2[2]);
		messageLine = MakeLine ("Message", new Vector2[2]);
		towersLine = MakeLine ("Towers", new Vector2[2]);
		pointsLine = MakeLine ("Points", new Vector2[2]);
		headerLine.vectorObject.SetActive (false);
		messageLine.vectorObject.SetActive (false);
		towersLine.vectorObject.SetActive (false);
		pointsLine.vectorObject.SetActive (false);

		LineData data = LineData.use;
		shieldStages = new Vector2[][] { null, data.shieldHUD1, data.shieldHUD2, data.shieldHUD3, data.shieldHUD4,
			data.shieldHUD5, data.shieldHUD6, data.shieldHUD7, data.shieldHUD8, data.shieldHUD9 };
		shieldLine = MakeLine ("ShieldBar", new Vector2[data.shieldHUD9.Length]);
		reticlePoints = (Vector2[])data.reticleNormalPoints.Clone ();
		Manager.use.ScalePointsToScreen (reticlePoints);
		reticleLine = MakeLine ("Reticle", new Vector2[reticlePoints.Length]);
	}

	VectorLine MakeLine (string lineName, Vector2[] points)
	{
		VectorLine line = VectorLine.MakeLine (lineName, points, Manager.use.uiColor);
		line.vectorObject.transform.parent = hud.transform;
		return line;
	}

	public void ShowHUD (bool show)
	{
		hud.SetActive (show);
	}

	/// <summary>
	/// Adds to the score; a positive amount at a point on the screen also shows there for a moment.
	/// (-1000, -1000) changes only the total.
	/// </summary>
	public void AddToScore (int points, Vector2 screenPos)
	{
		highscore += points;
		scoreLine.MakeText ("SCORE " + highscore, new Vector2 (Screen.width * 0.02f, Screen.height * 0.95f), Screen.height * textSize);
		scoreLine.Draw ();
		if (points > 0 && screenPos.x >= 0 && screenPos.y >= 0) {
			PrintFor (pointsLine, points.ToString (), screenPos, "HidePoints", pointsTime);
		}
	}

	public void SetLives (int lives)
	{
		livesLine.MakeText ("SHIELDS " + Mathf.Max (lives, 0), new Vector2 (Screen.width * 0.75f, Screen.height * 0.95f), Screen.height * textSize);
		livesLine.Draw ();
	}

	/// <summary>The bar takes the shape of shieldHUD1 to shieldHUD9; 0 or less leaves it empty.</summary>
	public void SetShieldLines (int lives)
	{
		Vector2[] stage = lives > 0 ? shieldStages [Mathf.Min (lives, 9)] : null;
		for (int i = 0; i < shieldLine.points2.Length; i++) {
			shieldLine.points2 [i] = stage == null ? Vector2.zero : stage [i];
		}
		Manager.use.ScalePointsToScreen (shieldLine.points2);
		for (int i = 0; i < shieldLine.points2.Length; i++) {
			shieldLine.points2 [i] += new Vector2 (Screen.width / 2, Screen.height * 0.85f);
		}
		shieldLine.Draw ();
	}

	public void FlashShield ()
	{
		StartCoroutine (shieldLine.FlashLine (Manager.use.uiColor, Color.white, 5));
	}

	/// <summary>Moves the reticles this far out from their place; they are back in place after 2 seconds.</summary>
	public void SetReticlePositions (float distance)
	{
		reticleDistance = distance;
		CancelInvoke ("ResetReticles");
		Invoke ("ResetReticles", 2f);
	}

	void ResetReticles ()
	{
		reticleDistance = 0;
	}

	void Update ()
	{
		if (reticleLine == null) {
			return;
		}
		// The reticles stand around the cursor, each corner pushed out by reticleDistance.
		for (int i = 0; i < reticlePoints.Length; i++) {
			Vector2 p = reticlePoints [i];
			reticleLine.points2 [i] = p + (Vector2)Input.mousePosition + new Vector2 (Mathf.Sign (p.x), Mathf.Sign (p.y)) * reticleDistance;
		}
		reticleLine.Draw ();
	}

	public void PrintHeader (string text)
	{
		PrintFor (headerLine, text, new Vector2 (Screen.width * 0.4f, Screen.height * 0.75f), "HideHeader", headerTime);
	}

	public void PrintTowers ()
	{
		PrintFor (towersLine, "TOWERS " + LevelSetup.towersLeft, new Vector2 (Screen.width * 0.4f, Screen.height * 0.88f), "HideTowers", headerTime);
	}

	public void PrintGameMessage (string text)
	{
		StopCoroutine ("PrintMessages");
		StartCoroutine ("PrintMessages", new string[] { text });
	}

	/// <summary>The current stage's messages, one after another.</summary>
	public void PrintWave ()
	{
		StopCoroutine ("PrintMessages");
		StartCoroutine ("PrintMessages", LevelSetup.HudMessage);
	}

	IEnumerator PrintMessages (string[] messages)
	{
		foreach (string message in messages) {
			messageLine.MakeText (message, new Vector2 (Screen.width * 0.2f, Screen.height * 0.6f), Screen.height * textSize);
			messageLine.Draw ();
			messageLine.vectorObject.SetActive (true);
			yield return new WaitForSeconds (messageTime);
		}
		messageLine.vectorObject.SetActive (false);
	}

	public int GetForceBonus ()
	{
		return forceBonus;
	}

	void PrintFor (VectorLine line, string text, Vector2 position, string hide, float time)
	{
		line.MakeText (text, position, Screen.height * textSize);
		line.Draw ();
		line.vectorObject.SetActive (true);
		CancelInvoke (hide);
		Invoke (hide, time);
	}

	void HideHeader ()
	{
		headerLine.vectorObject.SetActive (false);
	}

	void HideTowers ()
	{
		towersLine.vectorObject.SetActive (false);
	}

	void HidePoints ()
	{
		pointsLine.vectorObject.SetActive (false);
	}
}
