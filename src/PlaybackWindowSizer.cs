/*
 * Draws corner markers in the editor's game view so its size can be matched to common resolutions.
 * For each listed width and height it places a right-aligned label and a small box just inside
 * that size's bottom-right corner. It also shows the current screen size at the top left.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class PlaybackWindowSizer : MonoBehaviour {

	private static KeyValuePair<int, int>[] resolutions = new KeyValuePair<int, int>[] {
		new KeyValuePair<int, int>(320, 240),	// 240p
		new KeyValuePair<int, int>(400, 240),	// 240p N-Gage QD
		new KeyValuePair<int, int>(800, 480),	// 480p
		
		new KeyValuePair<int, int>(854, 480),	// 480p
		new KeyValuePair<int, int>(960, 540),	// 540p
		new KeyValuePair<int, int>(1024, 600),	// WSVGA
		
		new KeyValuePair<int, int>(800, 600),	// SVGA
		new KeyValuePair<int, int>(1200, 800),	// WXGA
		new KeyValuePair<int, int>(1024, 768),	// XGA
		new KeyValuePair<int, int>(960, 640),	// 640p
	};

	void OnGUI() {
		if ((Application.platform != RuntimePlatform.WindowsEditor)
		 && (Application.platform != RuntimePlatform.OSXEditor))
			return;
		
		GUIStyle gs = new GUIStyle();
		gs.alignment = TextAnchor.LowerRight;
		
		foreach (var res in resolutions) {
			// GUI coordinates start at the top left, so for 800x480 the label area spans x 745–795
			// and y 465–480, and the box covers 793–798 by 473–478.
			GUILayout.BeginArea(new Rect(res.Key - 55, res.Value - 15, 50, 15));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(res.Key + "x" + res.Value, gs, GUILayout.ExpandHeight(true));
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
	        GUI.Box(new Rect(res.Key - 7, res.Value - 7, 5, 5), string.Empty);
		}
		GUI.Label (new Rect(0,0, 50, 20), Screen.width + "x" + Screen.height);
	}
}
