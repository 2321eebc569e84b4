// Stand-in for the Unity engine (the host, which does not run here). UnityHost is the small driver that
// example/ and tests/ call in place of Unity's player loop: it starts the program afresh and loads a scene
// (every Awake of the load before any Start), runs frames at 30 a second (Start, physics and triggers,
// Update, invokes, coroutines, OnGUI, then what was destroyed), feeds the input of a frame and sends a
// click to an object. Written for this project from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityHost
	{
		public const float frameTime = 1f / 30f;
		const double epsilon = 1e-6;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]> ();
		static Dictionary<FieldInfo, object> freshStatics;
		static bool loading;
		internal static int frame;
		internal static double time;

		// Every line the game and the stand-ins log; echo also prints them as they happen.
		public static readonly List<string> log = new List<string> ();
		public static bool echo;
		public static int errors;
		public static bool quit;

		/// <summary>
		/// Starts the program afresh, as a new launch would: the old scene is unloaded, every static field of
		/// the stand-ins and of the given program assemblies gets its first value back, and the objects made
		/// until EndLoad form the scene that is loaded.
		/// </summary>
		public static void NewScene (params Assembly[] program)
		{
			loading = false;
			foreach (GameObject root in roots.ToArray ())
				DestroyNow (root);
			roots.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			log.Clear ();
			time = frame = errors = 0;
			quit = false;
			if (freshStatics == null) {
				freshStatics = new Dictionary<FieldInfo, object> ();
				foreach (Type type in program.Append (typeof(UnityHost).Assembly).SelectMany (a => a.GetTypes ()))
					if (type != typeof(UnityHost) && !type.ContainsGenericParameters && !type.Name.Contains ("<"))
						foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly)
								freshStatics [f] = Fresh (f.GetValue (null));
			} else
				foreach (KeyValuePair<FieldInfo, object> pair in freshStatics)
					pair.Key.SetValue (null, Fresh (pair.Value));
			loading = true;
		}

		static object Fresh (object value)
		{
			if (value is Array)
				return ((Array)value).Clone ();
			if (value is ICollection && value.GetType ().IsGenericType)
				return Activator.CreateInstance (value.GetType (), value);
			return value;
		}

		/// <summary>Takes an object made during the load out of the scene: a prefab, seen only in its clones.</summary>
		public static void Prefab (GameObject go)
		{
			roots.Remove (go);
			SetInScene (go, false);
		}

		/// <summary>Ends the load: Awake and OnEnable for every active object, in scene order.</summary>
		public static void EndLoad ()
		{
			loading = false;
			foreach (GameObject root in roots.ToArray ())
				Refresh (root);
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in LiveScripts ())
				if (!script.started && script.live) {
					script.started = true;
					Call (script, "Start");
				}
			Physics.Step ();
			foreach (MonoBehaviour script in LiveScripts ())
				if (script.started && script.live)
					Call (script, "Update");
			RunInvokes ();
			RunCoroutines ();
			GUI.drawn.Clear ();
			foreach (MonoBehaviour script in LiveScripts ())
				if (script.live)
					Call (script, "OnGUI");
			foreach (KeyValuePair<Object, double> pair in doomed.ToArray ())
				if (time >= pair.Value - epsilon) {
					doomed.Remove (pair);
					DestroyNow (pair.Key);
				}
			Input.EndFrame ();
		}

		public static void MoveMouse (float x, float y) { Input.mouse = new Vector3 (x, y, 0); }

		/// <summary>Fire, the left mouse button and a touch at the cursor, for the next frame.</summary>
		public static void Tap ()
		{
			Input.fire = Input.mouseHeld = true;
			Input.touchList = new[] { new Touch { position = Input.mouse, phase = TouchPhase.Began } };
		}

		public static bool PressKey (string name)
		{
			KeyCode key = Input.KeyFromName (name);
			Input.keys.Add (key);
			return key != KeyCode.None;
		}

		/// <summary>One finger on the screen for the next frame.</summary>
		public static void Touch (Vector2 position, TouchPhase phase)
		{
			Input.touchList = new[] { new Touch { position = position, phase = phase } };
		}

		/// <summary>The mouse pressed on an object, as Unity reports it with OnMouseDown.</summary>
		public static void Click (GameObject go) { go.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver); }

		public static void KeepPrefsIn (string path) { PlayerPrefs.Load (path); }

		public static IEnumerable<string> GuiText { get { return GUI.drawn; } }

		public static void Log (string line)
		{
			log.Add (line);
			if (echo)
				Console.WriteLine (line);
		}

		internal static void AddToScene (GameObject go)
		{
			go.inScene = true;
			roots.Add (go);
		}

		static void SetInScene (GameObject go, bool inScene)
		{
			go.inScene = inScene;
			foreach (Transform child in go.transform.children)
				SetInScene (child.gameObject, inScene);
		}

		/// <summary>The active objects of the scene, parents before their children.</summary>
		public static List<GameObject> ActiveObjects ()
		{
			var list = new List<GameObject> ();
			foreach (GameObject root in roots)
				CollectActive (root, list);
			return list;
		}

		static void CollectActive (GameObject go, List<GameObject> list)
		{
			if (!go.activeFlag || go.dying)
				return;
			list.Add (go);
			foreach (Transform child in go.transform.children)
				CollectActive (child.gameObject, list);
		}

		static List<MonoBehaviour> LiveScripts ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (GameObject go in ActiveObjects ())
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).live)
						list.Add ((MonoBehaviour)c);
			return list;
		}

		/// <summary>
		/// Brings the scripts of an object and its children in line with their state: Awake the first time the
		/// object is active, OnEnable and OnDisable as it becomes active and enabled or stops being so.
		/// Coroutines stop when the object is inactive.
		/// </summary>
		internal static void Refresh (GameObject go)
		{
			if (loading || !go.inScene)
				return;
			foreach (Component c in go.components.ToArray ()) {
				var script = c as MonoBehaviour;
				if ((object)script == null || script.destroyed)
					continue;
				if (go.activeInHierarchy && !script.awakened) {
					script.awakened = true;
					Call (script, "Awake");
				}
				if (!go.activeInHierarchy)
					StopCoroutines (script, null);
				bool live = go.activeInHierarchy && script.enabled && !script.destroyed;
				if (live != script.live) {
					script.live = live;
					Call (script, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		internal static Object Instantiate (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object made in map.Values)
				if (made is Component && !(made is Transform))
					PointAtClones ((Component)made, map);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			SetInScene (copy, true);
			roots.Add (copy);
			Refresh (copy);
			return map [original];
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name, false) { tag = source.tag, activeFlag = source.activeFlag };
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) {
					var clone = (Component)c.CloneRaw ();
					clone.gameObject = copy;
					var script = clone as MonoBehaviour;
					if ((object)script != null)
						script.awakened = script.live = script.started = false;
					copy.components.Add (clone);
					map [c] = clone;
				}
			foreach (Transform child in source.transform.children) {
				Transform childCopy = CloneTree (child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy);
			}
			return copy;
		}

		// A clone's fields that point into the original's tree point into the clone's tree instead; lists
		// and arrays are the clone's own.
		static void PointAtClones (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (c);
					if (value is Array) {
						var array = (Array)((Array)value).Clone ();
						if (typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ()))
							for (int i = 0; i < array.Length; i++)
								array.SetValue (Mapped (array.GetValue (i), map), i);
						value = array;
					} else if (value is IList && value.GetType ().IsGenericType) {
						var list = (IList)Activator.CreateInstance (value.GetType ());
						foreach (object item in (IList)value)
							list.Add (Mapped (item, map));
						value = list;
					}
					f.SetValue (c, Mapped (value, map));
				}
		}

		static object Mapped (object value, Dictionary<Object, Object> map)
		{
			Object clone;
			return value is Object && map.TryGetValue ((Object)value, out clone) ? clone : value;
		}

		internal static void Destroy (Object obj, float delay)
		{
			if (obj)
				doomed.Add (new KeyValuePair<Object, double> (obj, time + delay));
		}

		static void DestroyNow (Object obj)
		{
			if (!obj)
				return;
			var go = obj as GameObject;
			var component = obj as Component;
			if ((object)go != null) {
				go.dying = true;
				Refresh (go);
				var tree = new List<GameObject> ();
				Collect (go, tree);
				foreach (GameObject each in tree)
					foreach (Component c in each.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).awakened)
							Call ((MonoBehaviour)c, "OnDestroy");
				foreach (GameObject each in tree) {
					each.destroyed = true;
					each.inScene = false;
					foreach (Component c in each.components)
						c.destroyed = true;
				}
				if (go.transform.parentTransform != null)
					go.transform.parentTransform.children.Remove (go.transform);
				roots.Remove (go);
			} else if ((object)component != null) {
				var script = component as MonoBehaviour;
				if ((object)script != null) {
					StopCoroutines (script, null);
					if (script.live)
						Call (script, "OnDisable");
					if (script.awakened)
						Call (script, "OnDestroy");
				}
				component.destroyed = true;
				component.gameObject.components.Remove (component);
			} else
				obj.destroyed = true;
		}

		static void Collect (GameObject go, List<GameObject> list)
		{
			list.Add (go);
			foreach (Transform child in go.transform.children)
				Collect (child.gameObject, list);
		}

		static MethodInfo FindMethod (Type type, string name, object argument)
		{
			MethodInfo[] found;
			if (!methodCache.TryGetValue ((type, name), out found)) {
				var list = new List<MethodInfo> ();
				for (Type t = type; t != null; t = t.BaseType)
					list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where (m => m.Name == name));
				methodCache [(type, name)] = found = list.ToArray ();
			}
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in found) {
				ParameterInfo[] p = m.GetParameters ();
				if (p.Length == 0)
					none = none ?? m;
				else if (p.Length == 1 && (argument == null ? !p [0].ParameterType.IsValueType : p [0].ParameterType.IsInstanceOfType (argument)))
					one = one ?? m;
			}
			return argument != null ? one ?? none : none ?? one;
		}

		/// <summary>Runs a script's method by name, as Unity's messages do; an exception is logged, as Unity logs it.</summary>
		internal static bool Call (MonoBehaviour script, string name, object argument = null)
		{
			MethodInfo m = FindMethod (script.GetType (), name, argument);
			if (m == null)
				return false;
			try {
				m.Invoke (script, m.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				LogException (e.InnerException, script, name);
			}
			return true;
		}

		internal static object Invoke (MonoBehaviour script, string name, object argument)
		{
			MethodInfo m = FindMethod (script.GetType (), name, argument);
			if (m == null)
				throw new MissingMethodException (script.GetType ().Name, name);
			return m.Invoke (script, m.GetParameters ().Length == 0 ? null : new[] { argument });
		}

		static void LogException (Exception e, MonoBehaviour script, string name)
		{
			errors++;
			string where = e.StackTrace == null ? "" : e.StackTrace.Split ('\n') [0].Trim ();
			Log ("Exception in " + script.GetType ().Name + "." + name + ": " + e.GetType ().Name + ": " + e.Message + " " + where);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			var co = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			co.steppedFrame = frame;
			try {
				if (co.routine.MoveNext ()) {
					co.waitingFor = co.routine.Current;
					if (co.waitingFor is WaitForSeconds)
						co.resumeAt = time + ((WaitForSeconds)co.waitingFor).seconds;
				} else
					co.done = true;
			} catch (Exception e) {
				co.done = true;
				LogException (e, co.owner, co.methodName ?? "coroutine");
			}
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done || co.steppedFrame == frame)
					continue;
				if (!(co.waitingFor is WaitForSeconds) || time >= co.resumeAt - epsilon)
					Step (co);
			}
			coroutines.RemoveAll (co => co.done);
		}

		internal static void StopCoroutines (MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals (co.owner, owner) && (name == null || co.methodName == name))
					co.done = true;
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add (new Invocation { owner = owner, method = method, at = time + delay, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => ReferenceEquals (i.owner, owner) && (method == null || i.method == method));
		}

		// Invokes go on while their object is inactive and end with it.
		static void RunInvokes ()
		{
			foreach (Invocation invocation in invokes.ToArray ()) {
				if (invocation.owner.destroyed)
					invokes.Remove (invocation);
				if (time < invocation.at - epsilon || !invokes.Contains (invocation))
					continue;
				if (invocation.repeat > 0)
					invocation.at += invocation.repeat;
				else
					invokes.Remove (invocation);
				Call (invocation.owner, invocation.method);
			}
		}
	}
}
