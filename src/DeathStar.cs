using UnityEngine;
using Vectrosity;

public class DeathStar : MonoBehaviour
{
	public bool ExhaustPortDestroyed;

	// Made in Awake: LoadTrenchLevel shows and hides the station in the same frame.
	void Awake ()
	{
		VectorLine line = VectorLine.MakeLine ("DeathStar", LineData.use.deathStarPoints, Manager.use.normalColor);
		VectorManager.ObjectSetup (gameObject, line, Visibility.Dynamic, Brightness.Fog);
	}
}
