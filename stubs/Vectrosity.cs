// Stand-in for Vectrosity, the vector-line renderer (nothing is drawn here). A VectorLine keeps its name,
// points, colour and text on a line object with a Renderer; VectorManager ties a line to a 3D object and
// gives brightness by distance from the camera. ScreenText lists what would be on the screen. Only the
// members the game's scripts call; written for this project from those calls.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Discrete, Continuous }

	public enum Joins { None, Fill, Weld }

	public enum Visibility { Dynamic, Static, Always, None }

	public enum Brightness { Fog, None }

	public class VectorLine
	{
		static List<VectorLine> lines = new List<VectorLine> ();
		static Color defaultColor = Color.white;
		static Material defaultMaterial;
		internal static Camera camera;
		static GameObject holder;

		public string name;
		public Vector2[] points2;
		public Vector3[] points3;
		public Color color;
		public Material material;
		public string text;
		public GameObject vectorObject;
		internal GameObject drawnOn;

		VectorLine (string name, Color color)
		{
			this.name = name;
			this.color = color;
			material = defaultMaterial;
			// Line objects sit under one object that comes after the scene's own, so that finding a scene
			// object by name does not find a line of the same name.
			if (!holder)
				holder = new GameObject ("VectorObjects");
			vectorObject = new GameObject (name, typeof(Renderer));
			vectorObject.transform.parent = holder.transform;
			lines.Add (this);
		}

		public static void SetLineParameters (Color color, Material material, float width, float capLength, int depth, LineType lineType, Joins joins)
		{
			defaultColor = color;
			defaultMaterial = material;
		}

		public static void SetCamera (Camera cam) { camera = cam; }

		public static VectorLine MakeLine (string name, Vector2[] points) { return MakeLine (name, points, defaultColor); }

		public static VectorLine MakeLine (string name, Vector2[] points, Color color)
		{
			return new VectorLine (name, color) { points2 = points };
		}

		public static VectorLine MakeLine (string name, Vector3[] points, Color color)
		{
			return new VectorLine (name, color) { points3 = points };
		}

		public void MakeText (string text, Vector2 position, float size) { this.text = text; }

		public void Draw () { }

		public void SetColor (Color color) { this.color = color; }

		/// <summary>Points stored as little-endian float triples.</summary>
		public static Vector3[] BytesToVector3Array (byte[] bytes)
		{
			var points = new Vector3[bytes.Length / 12];
			for (int i = 0; i < points.Length; i++) {
				var span = new ReadOnlySpan<byte> (bytes, i * 12, 12);
				points [i] = new Vector3 (BinaryPrimitives.ReadSingleLittleEndian (span), BinaryPrimitives.ReadSingleLittleEndian (span.Slice (4)),
					BinaryPrimitives.ReadSingleLittleEndian (span.Slice (8)));
			}
			return points;
		}

		/// <summary>
		/// What would be drawn: each visible line by name, with its text, and for a line on a 3D object where
		/// that object stands on the screen. Screen-space lines are drawn by the vector camera, so they show
		/// only while its Camera is enabled.
		/// </summary>
		public static List<string> ScreenText ()
		{
			var shown = new List<string> ();
			GameObject vectorCam = GameObject.Find ("VectorCam");
			bool vectorCamOn = vectorCam == null || vectorCam.camera.enabled;
			lines.RemoveAll (line => line.vectorObject == null);
			foreach (VectorLine line in lines) {
				if (!line.vectorObject.activeInHierarchy || !line.vectorObject.renderer.enabled)
					continue;
				string entry = "line " + line.name + (line.text == null ? "" : " \"" + line.text.Replace ("\n", "\\n") + "\"");
				if ((object)line.drawnOn != null) {
					GameObject on = line.drawnOn;
					if (camera == null || !on.activeInHierarchy || (on.renderer != null && !on.renderer.enabled))
						continue;
					Vector3 p = camera.WorldToScreenPoint (on.transform.position);
					if (p.z <= 0 || p.z > camera.farClipPlane || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
						continue;
					entry += string.Format (" at ({0:F0}, {1:F0})", p.x, p.y);
				} else if (line.points2 != null && !vectorCamOn)
					continue;
				shown.Add (entry);
			}
			return shown;
		}
	}

	public static class VectorManager
	{
		static float fadeOutDistance = 1f, fullBrightDistance;

		public static void SetBrightnessParameters (float fadeOutDistance, float fullBrightDistance, int levels, float frequency, Color color)
		{
			VectorManager.fadeOutDistance = fadeOutDistance;
			VectorManager.fullBrightDistance = fullBrightDistance;
		}

		/// <summary>The line follows the object and is seen only while the object is.</summary>
		public static void ObjectSetup (GameObject go, VectorLine line, Visibility visibility, Brightness brightness)
		{
			line.drawnOn = go;
			go.AddComponent<LineOwner> ().line = line;
		}

		/// <summary>1 up to the full-bright distance from the camera, falling to 0 at the fade-out distance.</summary>
		public static float GetBrightnessValue (Vector3 position)
		{
			if (VectorLine.camera == null)
				return 1f;
			float distance = Vector3.Distance (VectorLine.camera.transform.position, position);
			return 1f - Mathf.Clamp01 ((distance - fullBrightDistance) / (fadeOutDistance - fullBrightDistance));
		}
	}

	/// <summary>Goes with an object that ObjectSetup gave a line, and takes the line with it when the object is destroyed.</summary>
	public class LineOwner : MonoBehaviour
	{
		internal VectorLine line;

		void OnDestroy () { Destroy (line.vectorObject); }
	}
}
