using UnityEngine;
using Vectrosity;

public class LaserControl : MonoBehaviour
{
	public float beamTime = 0.15f;
	private VectorLine beams;

	void Awake ()
	{
		beams = VectorLine.MakeLine ("Laser", new Vector2[4], Color.red);
		beams.vectorObject.SetActive (false);
	}

	/// <summary>
	/// Fires both beams from the bottom corners toward the direction, seen through the player's camera, for
	/// beamTime; Vector3.zero stops them.
	/// </summary>
	public void SetForwardDir (Vector3 dir)
	{
		CancelInvoke ("StopBeams");
		if (dir == Vector3.zero) {
			StopBeams ();
			return;
		}
		Camera cam = Manager.playerTransform.GetComponentInChildren<Camera> ();
		Vector2 target = cam.WorldToScreenPoint (cam.transform.position + dir);
		beams.points2 [0] = Vector2.zero;
		beams.points2 [1] = target;
		beams.points2 [2] = new Vector2 (Screen.width, 0);
		beams.points2 [3] = target;
		beams.Draw ();
		beams.vectorObject.SetActive (true);
		Invoke ("StopBeams", beamTime);
	}

	void StopBeams ()
	{
		beams.vectorObject.SetActive (false);
	}
}
