/*
 * Passes each game message straight to Unity's debug log as it comes.
 */
using UnityEngine;

public class GameLogger
{
	public static void AddMessage (string message)
	{
		Debug.Log (message);
	}
}
