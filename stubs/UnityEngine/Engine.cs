// Stand-in for the game engine (UnityEngine), not the engine itself: the host's side. It keeps the
// world's objects, loads the scenes that the host registers, runs frames of 1/30 s (Start, then
// FixedUpdate and Update, then coroutines, then a pending scene load), holds keys, sends triggers,
// and logs what a script or coroutine throws while the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public const float FrameLength = 1f / 30;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<string> keys = new HashSet<string> ();
		internal static string pendingScene;
		static double now;
		static int frame;
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>
		/// Set by Application.Quit: the host stops.
		/// </summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>
		/// Every object in the world, active or not, in creation order.
		/// </summary>
		public static IEnumerable<GameObject> Objects {
			get { return objects.ToArray (); }
		}

		public static IEnumerable<KeyValuePair<string, int>> Prefs {
			get { return PlayerPrefs.ints.ToArray (); }
		}

		public static void RegisterScene (string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// Loads at once: every object not kept by DontDestroyOnLoad leaves, then the scene is built.
		/// </summary>
		public static void LoadScene (string name) {
			Action build;
			if (!scenes.TryGetValue (name, out build)) {
				Debug.Log ("error: scene '" + name + "' couldn't be loaded, it is not registered");
				return;
			}
			Debug.Log ("scene " + name);
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keptOnLoad)
					Object.Destroy (go);
			build ();
		}

		public static void Step () {
			frame++;
			Time.deltaTime = FrameLength * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Scripts ())
				if (!b.started && b) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (MonoBehaviour b in Scripts ())
				Send (b, "FixedUpdate");
			foreach (MonoBehaviour b in Scripts ())
				Send (b, "Update");
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					Stop (c);
				else if (!c.stopped && Ready (c))
					Advance (c);
			string scene = pendingScene;
			pendingScene = null;
			if (scene != null)
				LoadScene (scene);
		}

		/// <summary>
		/// Runs frames for that many seconds of real time.
		/// </summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / FrameLength); i > 0; i--)
				Step ();
		}

		public static void Hold (string key) {
			keys.Add (key);
		}

		public static void Release (string key) {
			keys.Remove (key);
		}

		/// <summary>
		/// Other's collider enters or leaves target's trigger: target's scripts get OnTriggerEnter or
		/// OnTriggerExit, while both objects are active and that collider is enabled.
		/// </summary>
		public static void Trigger (GameObject target, GameObject other, bool enter) {
			Collider collider = other.GetComponent<Collider> ();
			if (!target.activeInHierarchy || !other.activeInHierarchy || !collider || !collider.enabled)
				return;
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ())
				Send (b, enter ? "OnTriggerEnter" : "OnTriggerExit", collider);
		}

		/// <summary>
		/// For tests: destroys every object and clears prefs, keys and coroutines.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToArray ())
				Object.Destroy (go);
			coroutines.Clear ();
			keys.Clear ();
			PlayerPrefs.ints.Clear ();
			pendingScene = null;
			Time.timeScale = 1;
			QuitRequested = false;
		}

		static MonoBehaviour[] Scripts () {
			return Object.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled).ToArray ();
		}

		internal static MethodInfo Method (Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == parameters);
			return m;
		}

		/// <summary>
		/// Calls the script's message of that name, public or not, if it has one and is still there.
		/// </summary>
		internal static void Send (Component script, string message, params object[] args) {
			MethodInfo m = Method (script.GetType (), message, args.Length);
			if (m == null || !script)
				return;
			try {
				m.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (Func<Coroutine, bool> which) {
			foreach (Coroutine c in coroutines.Where (which).ToArray ())
				Stop (c);
		}

		static void Stop (Coroutine c) {
			c.stopped = true;
			coroutines.Remove (c);
		}

		static void Advance (Coroutine c) {
			c.yieldedFrame = frame;
			try {
				if (!c.routine.MoveNext ()) {
					Stop (c);
					return;
				}
			} catch (Exception e) {
				Debug.LogException (e);
				Stop (c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			if (wait != null)
				c.until = now + wait.seconds;
		}

		/// <summary>
		/// A yield waits one frame at least: null just that, WaitForSeconds until its scaled time has
		/// passed, a CustomYieldInstruction while it keeps waiting.
		/// </summary>
		static bool Ready (Coroutine c) {
			if (c.yieldedFrame >= frame)
				return false;
			object current = c.routine.Current;
			if (current is WaitForSeconds)
				return now + 1e-6 >= c.until;
			CustomYieldInstruction custom = current as CustomYieldInstruction;
			return custom == null || !custom.keepWaiting;
		}
	}
}
