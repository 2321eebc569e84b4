// Replacement for iTween, the tweening library: Hash builds the argument table, MoveTo moves an object to
// the given "y" over "time", ShakeRotation shakes its local rotation for "time" and then sends "onComplete"
// to "onCompleteTarget". Only what the game calls; written for this project from those calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool shake;
	float elapsed, duration, fromY;
	Quaternion startRotation;

	public static Hashtable Hash (params object[] args)
	{
		var table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Begin (target, args, false); }

	public static void ShakeRotation (GameObject target, Hashtable args) { Begin (target, args, true); }

	static void Begin (GameObject target, Hashtable args, bool shake)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.shake = shake;
		tween.duration = Number (args, "time");
		tween.fromY = target.transform.position.y;
		tween.startRotation = target.transform.localRotation;
	}

	static float Number (Hashtable args, string key) { return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : 0f; }

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp01 (elapsed / duration) : 1f;
		if (shake) {
			float fade = 1f - t;
			transform.localRotation = startRotation * Quaternion.Euler (Random.Range (-1f, 1f) * Number (args, "x") * fade,
				Random.Range (-1f, 1f) * Number (args, "y") * fade, Random.Range (-1f, 1f) * Number (args, "z") * fade);
		} else {
			Vector3 position = transform.position;
			position.y = Mathf.Lerp (fromY, Number (args, "y"), t);
			transform.position = position;
		}
		if (t < 1f)
			return;
		if (shake)
			transform.localRotation = startRotation;
		if (args.ContainsKey ("onComplete"))
			((GameObject)args ["onCompleteTarget"]).SendMessage ((string)args ["onComplete"], SendMessageOptions.DontRequireReceiver);
		Destroy (this);
	}
}
