// Stand-in for the game engine (UnityEngine), not the engine itself: saved prefs (in memory),
// scene loads, time, keys, random numbers, the log, coroutine waits and web requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {

	public static class PlayerPrefs {

		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();

		/// <summary>
		/// 0 for a key that was never set.
		/// </summary>
		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {

		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingScene = name;
		}

		/// <summary>
		/// There is no browser here: the address is logged.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("open URL " + url);
		}

		public static void Quit () {
			Debug.Log ("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Time {

		public static float timeScale = 1;

		/// <summary>
		/// The frame's length, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Input {

		/// <summary>
		/// True while the host holds that key.
		/// </summary>
		public static bool GetKey (string name) {
			return Engine.keys.Contains (name);
		}
	}

	public static class Random {

		static readonly System.Random numbers = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return numbers.Next (min, max);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception) {
			Log (exception.GetType ().Name + ": " + exception.Message + " " + exception.StackTrace?.Split ('\n')[0].Trim ());
		}
	}

	/// <summary>
	/// Waits that long in scaled time, so a time scale of 0 holds it.
	/// </summary>
	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A coroutine that yields it waits while keepWaiting is true.
	/// </summary>
	public abstract class CustomYieldInstruction {

		public abstract bool keepWaiting { get; }
	}

	/// <summary>
	/// A real HTTP GET, done in the constructor; error is null on a 2xx answer, else the failure.
	/// It goes through the http_proxy setting, as .NET's HttpClient does.
	/// </summary>
	public class WWW : CustomYieldInstruction {

		public string error { get; private set; }

		public WWW (string url) {
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) })
				using (HttpResponseMessage response = client.GetAsync (url).GetAwaiter ().GetResult ())
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public override bool keepWaiting {
			get { return false; }
		}
	}

	public sealed class Coroutine {

		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int yieldedFrame;
		internal double until;
		internal bool stopped;
	}
}
