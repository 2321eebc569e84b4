// Stand-in for the Unity engine (the host, which does not run here): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, keeping Unity's rules that the scripts rely on (clones named
// "X(Clone)", destroyed objects equal to null, messages by method name, coroutines and invokes).
// Only what the game's scripts call; written for this project from those calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		internal Object CloneRaw () { return (Object)MemberwiseClone (); }

		public static Object Instantiate (Object original) { return UnityHost.Instantiate (original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return UnityHost.Instantiate (original, position, rotation);
		}

		public static void Destroy (Object obj, float t = 0f) { UnityHost.Destroy (obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeFlag = true, inScene, dying;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name, params Type[] componentTypes) : this (name, true)
		{
			foreach (Type type in componentTypes)
				AddComponent (type);
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (inScene)
				UnityHost.AddToScene (this);
		}

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy {
			get { return inScene && !dying && activeFlag && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeFlag == value)
				return;
			activeFlag = value;
			UnityHost.Refresh (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			UnityHost.Refresh (this);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		/// <summary>
		/// Unlike Unity, which returns a component only from an active GameObject, this stub also
		/// returns components from inactive objects and children, searching depth first from this
		/// object.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children [i].gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		// Every script on an active object with a method of that name gets it, enabled or not.
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray ())
					if (c is MonoBehaviour && !c.destroyed)
						received |= UnityHost.Call ((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>
		/// Unity's GameObject.Find treats a name containing '/' as a path down the hierarchy, but
		/// this stub compares the whole string with each active object's name, so a path finds
		/// nothing.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in UnityHost.ActiveObjects ())
				if (go.name == name)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour)
					UnityHost.Refresh (gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// awakened: Awake ran; live: OnEnable ran and OnDisable has not; started: Start ran.
		internal bool awakened, live, started;

		/// <summary>
		/// Unity refuses to start a coroutine on an inactive GameObject and logs an error, but this
		/// stub starts it whatever the object's state. As in Unity, the first step runs at once,
		/// before this returns.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) { return UnityHost.StartCoroutine (this, routine, null); }

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }

		public Coroutine StartCoroutine (string methodName, object value)
		{
			var routine = (IEnumerator)UnityHost.Invoke (this, methodName, value);
			return UnityHost.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) { UnityHost.StopCoroutines (this, methodName); }

		public void StopAllCoroutines () { UnityHost.StopCoroutines (this, null); }

		public void Invoke (string methodName, float time) { UnityHost.AddInvoke (this, methodName, time, 0f); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			UnityHost.AddInvoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke () { UnityHost.CancelInvoke (this, null); }

		public void CancelInvoke (string methodName) { UnityHost.CancelInvoke (this, methodName); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitingFor;
		internal double resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					UnityHost.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else if (gameObject.inScene)
					UnityHost.roots.Add (gameObject);
				position = worldPosition;
				rotation = worldRotation;
				UnityHost.Refresh (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		/// <summary>
		/// Unity's child lookup by name also takes a '/' path through grandchildren, but this stub
		/// looks only at direct children and returns the first exact name match, or null.
		/// </summary>
		public Transform FindChild (string name) { return children.Find (child => child.name == name); }

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray ())
				child.parent = null;
		}

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public Vector3 TransformPoint (Vector3 point) { return position + rotation * point; }
	}
}
