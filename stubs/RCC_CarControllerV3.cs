// Stand-in for the car-physics asset's controller, RCC_CarControllerV3 (there is no wheel physics
// here): each frame it takes the player's controls, the arrow keys, into its gas and brake inputs
// and reports the rigidbody's speed in km/h; it holds the settings that PlayArea changes.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	public bool engineRunning;
	public float engineTorque = 3000;
	public float maxspeed = 80;
	public float boostInput;
	public float _gasInput;
	public float brakeInput;
	public float speed;

	public float gasInput {
		get { return _gasInput; }
	}

	public void KillOrStartEngine () {
		engineRunning = !engineRunning;
	}

	void Update () {
		_gasInput = Input.GetKey ("up") ? 1 : 0;
		brakeInput = Input.GetKey ("down") ? 1 : 0;
		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
	}
}
