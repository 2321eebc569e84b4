using UnityEngine;
using Vectrosity;

public class FlightScript : MonoBehaviour
{
	public float OriginalSpeed = 20f;
	[HideInInspector]
	public float AmbientSpeed;
	// No steering while true: intros, fly-outs and menus.
	[HideInInspector]
	public bool cinematic = true;
	public float steerSpeed = 3f;

	private VectorLine dots;

	void Update ()
	{
		// Negative speeds fly backwards, as in the station fly-out.
		transform.position += transform.forward * AmbientSpeed * Time.deltaTime;
		if (cinematic)
			return;
		// The cursor picks a point within the stage's bounds, and the player eases toward it; zero bounds
		// in the dogfight hold it in place.
		Vector3 pos = transform.position;
		float x = Mathf.Lerp (LevelSetup.posXMIN, LevelSetup.posXMAX, Input.mousePosition.x / Screen.width);
		float y = Mathf.Lerp (LevelSetup.posYMIN, LevelSetup.posYMAX, Input.mousePosition.y / Screen.height);
		pos.x = Mathf.Lerp (pos.x, x, steerSpeed * Time.deltaTime);
		pos.y = Mathf.Lerp (pos.y, y, steerSpeed * Time.deltaTime);
		transform.position = pos;
	}

	/// <summary>Shows or hides a grid of dots on the ground, one every cellSize over the field.</summary>
	public void EnableDots (bool show)
	{
		if (dots == null) {
			int perSide = (int)(Manager.use.fieldSize / Manager.use.cellSize) + 1;
			var points = new Vector3[perSide * perSide];
			for (int i = 0; i < points.Length; i++) {
				points [i] = new Vector3 ((i % perSide) * Manager.use.cellSize - Manager.use.fieldSize / 2, 0, (i / perSide) * Manager.use.cellSize - Manager.use.fieldSize / 2);
			}
			dots = VectorLine.MakeLine ("GroundDots", points, Manager.use.normalColor);
			dots.material = Manager.use.dotMaterial;
		}
		dots.vectorObject.SetActive (show);
	}
}
