// Replacement for TouchKit, the gesture library: pan recognizers fed each frame from the first touch, or
// from the mouse while its button is held. A pan is recognized while the finger moves and completes when it
// lifts. Only what the game calls; written for this project from those calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchKit : MonoBehaviour
{
	static TouchKit instance;
	static List<TKPanRecognizer> recognizers = new List<TKPanRecognizer> ();
	bool wasDown;
	Vector2 lastPosition;

	public static void addGestureRecognizer (TKPanRecognizer recognizer)
	{
		if (!instance)
			instance = new GameObject ("TouchKit").AddComponent<TouchKit> ();
		recognizers.Add (recognizer);
	}

	public static void removeAllGestureRecognizers () { recognizers.Clear (); }

	void Update ()
	{
		bool down = Input.touches.Length > 0 ? Input.touches [0].phase != TouchPhase.Ended && Input.touches [0].phase != TouchPhase.Canceled : Input.GetMouseButton (0);
		Vector2 position = Input.touches.Length > 0 ? Input.touches [0].position : (Vector2)Input.mousePosition;
		foreach (TKPanRecognizer recognizer in recognizers.ToArray ())
			recognizer.Track (wasDown, down, position - lastPosition);
		wasDown = down;
		lastPosition = position;
	}
}

public class TKPanRecognizer
{
	public Vector2 deltaTranslation;
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;
	bool recognized;

	internal void Track (bool wasDown, bool down, Vector2 delta)
	{
		if (wasDown && delta != Vector2.zero) {
			deltaTranslation = delta;
			recognized = true;
			if (gestureRecognizedEvent != null)
				gestureRecognizedEvent (this);
		}
		if (!down && recognized) {
			recognized = false;
			if (gestureCompleteEvent != null)
				gestureCompleteEvent (this);
		}
	}
}
