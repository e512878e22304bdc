// Stand-in for the game engine's UI (UnityEngine.UI), not the engine itself: the widgets' state,
// with nothing drawn.
namespace UnityEngine.UI {

	public class Button : Behaviour {

		public bool interactable = true;
	}

	public class Text : Behaviour {

		public string text;
	}

	public class RawImage : Behaviour {

		public Texture texture;
	}
}
