using UnityEngine;
using Vectrosity;

public class ObstacleControl : MonoBehaviour
{
	public int shapeNumber;

	// Manager sets shapeNumber right after Instantiate, after Awake, so the shape is made here.
	void Start ()
	{
		// Raised by its half height so that it stands on the ground.
		transform.position += Vector3.up * LineData.use.shapeSizeY [shapeNumber];
		VectorLine line = VectorLine.MakeLine (tag, LineData.use.shapePoints [shapeNumber], Manager.use.normalColor);
		VectorManager.ObjectSetup (gameObject, line, Visibility.Dynamic, Brightness.Fog);
		line.vectorObject.transform.parent = GameObject.Find ("VectorLines").transform;
	}
}
