// Stand-in for the game engine (UnityEngine), not the engine itself: its built-in components as
// plain state. There is no physics, sound, animation or rendering here: a wheel stands on the
// ground that the host sets, a sound or an animation is only marked as playing, and a texture is a
// named blank placeholder.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// World position and rotation; parent and children form the hierarchy only.
	/// </summary>
	public class Transform : Component {

		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			return Quaternion.Inverse (rotation) * (point - position);
		}
	}

	public class RectTransform : Transform {

		public Vector2 sizeDelta;

		public Rect rect {
			get { return new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
		}
	}

	public enum RigidbodyConstraints {
		None = 0,
		FreezeRotation = 112
	}

	public class Rigidbody : Component {

		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public class Collider : Behaviour {
	}

	public class CapsuleCollider : Collider {
	}

	public struct WheelHit {

		public Collider collider;
	}

	public class WheelCollider : Collider {

		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;

		/// <summary>
		/// Host state: the collider that the wheel stands on, or null while it is in the air.
		/// </summary>
		public Collider ground;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public class Renderer : Behaviour {
	}

	public class MeshRenderer : Renderer {
	}

	public class Animator : Behaviour {

		public readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			integers[name] = value;
		}

		public int GetInteger (string name) {
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public class Animation : Behaviour {

		public bool isPlaying { get; private set; }

		public bool Play () {
			isPlaying = true;
			return true;
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	public class Texture : Object {
	}
}
