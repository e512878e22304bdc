// The start: plays the engine's part. It registers the scenes, loads "Spalsh" and runs the
// commands read from standard input, one a line, until quit or the end of the input (README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// The buttons that the scripts lock, by the method that each calls.
	/// </summary>
	static readonly Dictionary<string, string> Buttons = new Dictionary<string, string> {
		{ "boosterClick", "BoosterImg" }, { "netTimeClick", "Add100" }, { "fiftyTimeClick", "Add50" },
		{ "WatchVideoToTruck", "okBT" }, { "nextClick", "btGo" }, { "previousClick", "btBack" },
		{ "getLeftHit", "btLeft" }, { "getRightHit", "btRight" }, { "moregameClick", "moreGame" }
	};

	/// <summary>
	/// The saved prefs, kept for the next start as the engine keeps them.
	/// </summary>
	static readonly string PrefsFile = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "snow-driving-game", "prefs.txt");

	public static void Main () {
		if (File.Exists (PrefsFile))
			foreach (string[] pref in File.ReadAllLines (PrefsFile).Select (l => l.Split (new[] { " = " }, StringSplitOptions.None)))
				PlayerPrefs.SetInt (pref[0], int.Parse (pref[1], CultureInfo.InvariantCulture));
		Scenes.Register ();
		Engine.LoadScene ("Spalsh");
		// The first frame (the scripts' Start) runs before the player can tap anything.
		Engine.Step ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			if (words[0] == "quit")
				break;
			try {
				Run (words, line.Substring (line.IndexOf (words[0]) + words[0].Length).Trim ());
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine ("usage: click METHOD | wait SECONDS | key NAME SECONDS | enter TARGET OTHER | exit TARGET OTHER | show NAME | prefs | quit");
			}
		}
		Directory.CreateDirectory (Path.GetDirectoryName (PrefsFile));
		File.WriteAllLines (PrefsFile, PrefLines ());
	}

	/// <summary>
	/// The saved prefs, "KEY = VALUE" a line, as `prefs` shows them and the prefs file holds them.
	/// </summary>
	static IEnumerable<string> PrefLines () {
		return Engine.Prefs.Select (pref => pref.Key + " = " + pref.Value.ToString (CultureInfo.InvariantCulture));
	}

	static void Run (string[] words, string rest) {
		switch (words[0]) {
		case "click":
			Click (words[1]);
			break;
		case "wait":
			Engine.Run (Seconds (words[1]));
			break;
		case "key":
			Engine.Hold (words[1]);
			Engine.Run (Seconds (words[2]));
			Engine.Release (words[1]);
			break;
		case "enter":
		case "exit":
			GameObject target = GameObject.Find (words[1]), other = GameObject.Find (words[2]);
			if (target == null || other == null)
				Console.WriteLine ("no active object " + (target == null ? words[1] : words[2]));
			else
				Engine.Trigger (target, other, words[0] == "enter");
			break;
		case "show":
			Show (rest);
			break;
		case "prefs":
			foreach (string pref in PrefLines ())
				Console.WriteLine (pref);
			break;
		default:
			throw new FormatException ();
		}
	}

	static float Seconds (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Calls the public method of that name on the loaded scene's script that has it, as its
	/// button would; a locked button calls nothing.
	/// </summary>
	static void Click (string method) {
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
			MethodInfo m = script.GetType ().GetMethod (method, Type.EmptyTypes);
			if (m == null || m.DeclaringType.Assembly == typeof (MonoBehaviour).Assembly)
				continue;
			string button;
			FieldInfo field = Buttons.TryGetValue (method, out button) ? script.GetType ().GetField (button) : null;
			if (field != null && !((Button)field.GetValue (script)).interactable) {
				Console.WriteLine (button + " is locked");
				return;
			}
			try {
				m.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return;
		}
		Console.WriteLine ("no script here has " + method);
	}

	/// <summary>
	/// The object's active flag, tag, position and rotation, then each component with its public
	/// fields and state. The object by name, or by a path of names, parent first, separated by "/".
	/// </summary>
	static void Show (string name) {
		string[] path = name.Split ('/');
		GameObject go = Engine.Objects.FirstOrDefault (o => Named (o.transform, path, path.Length - 1));
		if (go == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Console.WriteLine (name + ": active " + go.activeSelf + ", tag " + go.tag + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component> ().Where (c => c.GetType () != typeof (Transform))) {
			Type type = c.GetType ();
			var values = type.GetFields ().Select (f => f.Name + " " + Text (f.GetValue (c)))
				.Concat (type.GetProperties ().Where (p => typeof (Behaviour).IsAssignableFrom (p.DeclaringType))
				.Select (p => p.Name + " " + Text (p.GetValue (c))));
			Console.WriteLine ("  " + type.Name + ": " + string.Join (", ", values));
		}
	}

	static bool Named (Transform t, string[] path, int i) {
		return t != null && t.name == path[i] && (i == 0 || Named (t.parent, path, i - 1));
	}

	static string Text (object value) {
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (Text)) + "]";
		return value == null ? "null" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
