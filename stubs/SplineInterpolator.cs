// Replacement for SplineInterpolator, the path script on the enemy fighters: moves its object from node to
// node of the list set in the scene at a steady speed, facing its way, and loops; it stops while disabled.
// Only what the game calls; written for this project from those calls.
using System.Collections.Generic;
using UnityEngine;

public class SplineInterpolator : MonoBehaviour
{
	public List<Transform> nodes = new List<Transform> ();
	public float speed = 10f;
	int next;

	public void SetToFirstNode ()
	{
		transform.position = nodes [0].position;
		next = 1 % nodes.Count;
	}

	void Update ()
	{
		Vector3 target = nodes [next].position;
		Vector3 way = target - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude <= step) {
			transform.position = target;
			next = (next + 1) % nodes.Count;
		} else {
			transform.position += way.normalized * step;
			transform.LookAt (target);
		}
	}
}
