using UnityEngine;
using Vectrosity;

public class VectorPart : MonoBehaviour
{
	public VectorLine line;
	public float lifeTime = 3f;

	// Manager hands over the line after Instantiate; the part flies, dims and is gone after lifeTime.
	void Start ()
	{
		VectorManager.ObjectSetup (gameObject, line, Visibility.Dynamic, Brightness.Fog);
		StartCoroutine (line.animateColor (line.color, Color.black, lifeTime));
		Destroy (gameObject, lifeTime);
	}
}
