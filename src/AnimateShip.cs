/*
 * Nudges the ship's local x and y toward the cursor: each axis maps screen position to -1..1,
 * scaled to 0.04 horizontally and 0.02 vertically; the right edge gives 0.04.
 */
using UnityEngine;

public class AnimateShip : MonoBehaviour
{
	private float cursorXPos;
	private float cursorYPos;
	
	private void Update()
	{
		Vector3 cursorPos = Input.mousePosition;
		
		cursorXPos = cursorPos.x / Screen.width;
		cursorXPos = (cursorXPos - 0.5f) * 2f;
		cursorXPos = cursorXPos * 4f/100;
		
		cursorYPos = cursorPos.y / Screen.height;
		cursorYPos = (cursorYPos - 0.5f) * 2f;
		cursorYPos = cursorYPos * 2f/100f;

		
		
		transform.localPosition = new Vector3(Mathf.Clamp(cursorXPos, -0.04f, 0.04f), Mathf.Clamp(cursorYPos, -0.02f, 0.02f), transform.localPosition.z);
	}	
}
