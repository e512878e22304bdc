// Stand-in for the game engine (UnityEngine), not the engine itself: its objects, game objects,
// components and scripts, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		string ownName;
		internal bool destroyed;

		public virtual string name {
			get { return ownName; }
			set { ownName = value; }
		}

		internal virtual void Remove () {
			destroyed = true;
		}

		/// <summary>
		/// Takes effect at once: a game object leaves the world with its children, a component
		/// leaves its object.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj)
				obj.Remove ();
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToArray ();
		}

		// A destroyed object compares equal to null and converts to false, as in the engine.
		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			bool aGone = !a, bGone = !b;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object ? this == (Object)other : other == null && !this;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad;

		public string tag { get; set; }
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// A Transform, such as a RectTransform, takes the place of the object's transform. A script
		/// gets its Awake at once when the object is active.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			Transform t = c as Transform;
			if (t != null) {
				if (transform != null) {
					t.parent = transform.parent;
					foreach (Transform child in transform.children.ToArray ())
						child.parent = t;
					transform.parent = null;
					components.Remove (transform);
				}
				transform = t;
				components.Insert (0, t);
			} else {
				components.Add (c);
			}
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.Send (c, "Awake");
			return c;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}

		internal override void Remove () {
			base.Remove ();
			Engine.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			transform.parent = null;
			foreach (Component c in components)
				c.destroyed = true;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// This object's components first, then those of its children, depth first in order.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponents<T> ().Concat (transform.children.SelectMany (c => c.GetComponentsInChildren<T> ())).ToArray ();
		}

		internal override void Remove () {
			base.Remove ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component {

		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine, null);
		}

		/// <summary>
		/// Starts the IEnumerator method of that name; StopCoroutine with the name ends it.
		/// </summary>
		public Coroutine StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator)Engine.Method (GetType (), methodName, 0).Invoke (this, null);
			return Engine.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) {
			Engine.StopCoroutines (c => c.owner == this && c.name == methodName);
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.StopCoroutines (c => c.routine == routine);
		}
	}
}
