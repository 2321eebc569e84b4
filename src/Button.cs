/*
 * Clicking this collider sends targetMethod to targetGO, requiring a receiver.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public GameObject targetGO;
	public string targetMethod;
	
	private void OnMouseDown()
	{
		targetGO.SendMessage(targetMethod, SendMessageOptions.RequireReceiver);
	}
}
