// The start: plays the engine's part. It registers the scenes, loads "Spalsh" and runs the
// commands read from standard input, one a line, until quit or the end of the input (README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		Engine.LoadScene ("Spalsh");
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
			foreach (var pref in Engine.Prefs)
				Console.WriteLine (pref.Key + " = " + pref.Value);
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
	/// button would.
	/// </summary>
	static void Click (string method) {
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
			MethodInfo m = script.GetType ().GetMethod (method, Type.EmptyTypes);
			if (m == null || m.DeclaringType.Assembly == typeof (MonoBehaviour).Assembly)
				continue;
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
	/// fields and state.
	/// </summary>
	static void Show (string name) {
		GameObject go = Engine.Objects.FirstOrDefault (o => o.name == name);
		if (go == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Console.WriteLine (name + ": active " + go.activeSelf + ", tag " + go.tag + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents<Component> ().Where (c => c.GetType () != typeof (Transform))) {
			Type type = c.GetType ();
			var values = type.GetFields ().Select (f => f.Name + " " + Text (f.GetValue (c)))
				.Concat (type.GetProperties ().Where (p => p.DeclaringType.IsSubclassOf (typeof (Behaviour)) || p.DeclaringType == typeof (Behaviour))
				.Select (p => p.Name + " " + Text (p.GetValue (c))));
			Console.WriteLine ("  " + type.Name + ": " + string.Join (", ", values));
		}
	}

	static string Text (object value) {
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (Text)) + "]";
		return value == null ? "null" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
