// Stand-in for the Unity engine (the host, which does not run here): the components and services the
// scripts use. Cameras project with their field of view and the screen's aspect; physics treats every
// collider as a sphere of its radius (rays, triggers) and keeps forces as velocity; audio logs what plays
// by clip name; GUI keeps the text it is asked to draw; Social signs a local player in and keeps the best
// score reported to each leaderboard. Written for this project from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }

	public enum ForceMode { Force, Impulse }

	public enum TextAnchor { UpperLeft, MiddleCenter, LowerRight }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public CameraClearFlags clearFlags;
		Matrix4x4? customProjection;

		/// <summary>
		/// Read-only here and always the screen's width over its height, while Unity's
		/// Camera.aspect can be set and otherwise follows the camera's viewport.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		float TanHalfFov () { return (float)Math.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Matrix4x4 projectionMatrix {
			get {
				if (customProjection.HasValue)
					return customProjection.Value;
				var m = new Matrix4x4 ();
				m [0, 0] = 1f / (TanHalfFov () * aspect);
				m [1, 1] = 1f / TanHalfFov ();
				m [2, 2] = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				m [2, 3] = -2f * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				m [3, 2] = -1f;
				return m;
			}
			set { customProjection = value; }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float t = TanHalfFov ();
			var local = new Vector3 ((position.x / Screen.width * 2f - 1f) * t * aspect, (position.y / Screen.height * 2f - 1f) * t, 1f);
			return new Ray (transform.position, transform.rotation * local);
		}

		/// <summary>Pixels from the bottom left, and in z the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float t = TanHalfFov ();
			return new Vector3 ((local.x / (local.z * t * aspect) + 1f) * 0.5f * Screen.width,
				(local.y / (local.z * t) + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>
	/// Every collider has a radius and acts as a sphere here, where Unity gives a radius only to
	/// sphere and capsule colliders.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;

		public void AddExplosionForce (float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 away = transform.position - (position - Vector3.up * upwardsModifier);
			float falloff = radius > 0 ? Mathf.Clamp01 (1f - away.magnitude / radius) : 1f;
			velocity += away.normalized * force * falloff / mass * (mode == ForceMode.Impulse ? 1f : UnityHost.frameTime);
		}

		/// <summary>
		/// Divides by mass alone, where Unity divides torque by the body's inertia tensor.
		/// </summary>
		public void AddTorque (Vector3 torque) { angularVelocity += torque * UnityHost.frameTime / mass; }

		internal void Move ()
		{
			// Gravity applies to every body on each step, since this stub has no useGravity,
			// isKinematic or drag as Unity's Rigidbody does.
			velocity += Physics.gravity * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
			if (angularVelocity != Vector3.zero)
				transform.rotation = Quaternion.AngleAxis (angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static List<Collider> EnabledColliders ()
		{
			return UnityHost.ActiveObjects ().Select (go => go.collider).Where (c => c != null && c.enabled).ToList ();
		}

		/// <summary>The nearest collider the ray enters within the distance; one the ray starts inside is not hit.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			foreach (Collider c in EnabledColliders ()) {
				Vector3 toCentre = c.transform.position - ray.origin;
				float r2 = c.radius * c.radius, along = Vector3.Dot (toCentre, ray.direction);
				float miss = toCentre.sqrMagnitude - along * along;
				if (toCentre.sqrMagnitude <= r2 || along <= 0 || miss > r2)
					continue;
				float entry = along - (float)Math.Sqrt (r2 - miss);
				if (entry <= distance && (hit.collider == null || entry < hit.distance))
					hit = new RaycastHit { collider = c, distance = entry, point = ray.origin + ray.direction * entry };
			}
			return hit.collider != null;
		}

		// Each frame: bodies move, and two colliders whose spheres start to overlap both get OnTriggerEnter.
		internal static void Step ()
		{
			foreach (GameObject go in UnityHost.ActiveObjects ())
				if (go.rigidbody != null)
					go.rigidbody.Move ();
			List<Collider> colliders = EnabledColliders ();
			var now = new HashSet<(Collider, Collider)> ();
			var entered = new List<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					float reach = a.radius + b.radius;
					// Any two overlapping enabled colliders count here, with no isTrigger flag or
					// Rigidbody needed, unlike Unity, which sends OnTriggerEnter only when a
					// trigger and a body are involved.
					if ((a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
						continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b)) && !touching.Contains ((b, a)))
						entered.Add ((a, b));
				}
			touching = now;
			foreach ((Collider a, Collider b) in entered) {
				a.gameObject.SendMessage ("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage ("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;

		public Material material {
			get {
				if (!instance)
					instance = new Material ();
				return instance;
			}
			set { instance = value; }
		}

		/// <summary>
		/// Only the enabled flag and the object's active state decide, where Unity's isVisible asks
		/// whether any camera renders the object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class ParticleRenderer : Renderer
	{
		public float maxParticleSize;
	}

	public class Material : Object
	{
		public Color color;

		public Material () { }
		public Material (string name) { this.name = name; }

		/// <summary>
		/// The property name is ignored and any call sets color, while Unity sets the named shader
		/// property.
		/// </summary>
		public void SetColor (string propertyName, Color color) { this.color = color; }
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, minDistance = 1f, maxDistance = 500f;

		/// <summary>
		/// Nothing is heard: both play calls only log the clip's name, volume and volumeScale are
		/// ignored, and Stop does nothing.
		/// </summary>
		public void Play () { Played (clip); }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) { Played (clip); }
		public void Stop () { }

		static void Played (AudioClip clip)
		{
			if (clip != null)
				Debug.Log ("audio: " + clip.name + (AudioListener.volume == 0f ? " (muted)" : ""));
		}
	}

	public class TextAsset : Object
	{
		public readonly byte[] bytes;

		public TextAsset (byte[] bytes) { this.bytes = bytes; }
		public TextAsset (string text) : this (Encoding.UTF8.GetBytes (text)) { }

		public string text { get { return Encoding.UTF8.GetString (bytes); } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawRay (Vector3 from, Vector3 direction) { }
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		internal static List<string> drawn = new List<string> ();

		public static void Label (Rect position, string text) { Draw (text); }
		public static void Box (Rect position, string text) { Draw (text); }

		internal static void Draw (string text)
		{
			if (!string.IsNullOrEmpty (text))
				drawn.Add (text);
		}
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect screenRect) { }
		public static void EndArea () { }
		public static void BeginHorizontal (params GUILayoutOption[] options) { }
		public static void EndHorizontal () { }
		public static void FlexibleSpace () { }
		public static void Label (string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw (text); }
		public static GUILayoutOption ExpandHeight (bool expand) { return new GUILayoutOption (); }
	}

	/// <summary>The sign-in service: a local player signs in at once and the best score of each board is kept.</summary>
	public static class Social
	{
		internal static bool signedIn;
		static Dictionary<string, long> best = new Dictionary<string, long> ();

		public static LocalUser localUser { get { return new LocalUser (); } }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (signedIn) {
				long old;
				best [board] = best.TryGetValue (board, out old) ? Math.Max (old, score) : score;
				Debug.Log ("Social: score " + score + " reported to " + board);
			}
			callback (signedIn);
		}

		public static void ShowLeaderboardUI ()
		{
			Debug.Log ("Social: leaderboard: " + (best.Count == 0 ? "no scores" : string.Join (", ", best.Select (pair => pair.Key + " " + pair.Value))));
		}

		public static void ShowAchievementsUI () { Debug.Log ("Social: achievements: none unlocked"); }
	}

	public sealed class LocalUser
	{
		public void Authenticate (Action<bool> callback)
		{
			Social.signedIn = true;
			Debug.Log ("Social: local player signed in");
			callback (true);
		}
	}
}
