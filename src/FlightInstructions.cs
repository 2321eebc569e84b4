using UnityEngine;
using Vectrosity;

public class FlightInstructions : MonoBehaviour
{
	public TextAsset page;
	public VectorLine line;

	// The page stays hidden until Menu shows it.
	void Start ()
	{
		line = VectorLine.MakeLine (name, new Vector2[2]);
		line.MakeText (page.text, new Vector2 (Screen.width * 0.1f, Screen.height * 0.85f), Screen.height * 0.04f);
		line.Draw ();
		line.vectorObject.SetActive (false);
	}
}
