/*
 * Drives the player car's character animator from the car controller's inputs and wheel contact.
 * Start toggles the engine through RCC_CarControllerV3 and places the car from saved PlayerPrefs.
 * It also freezes rotation for one second and starts a loop that now and then forces a hands-up
 * pose. Each Update first applies the current flags to the animator, then checks for being
 * airborne and for falling off the map. Only then does it recompute Drive, Back and BackToDrive
 * from gas and brake input, so the animator shows the previous frame's flags. allAnimation gates
 * every per-frame animator write.
 */
using UnityEngine;
using System.Collections;

public class CarDriver : MonoBehaviour {


	public Animator santa;
	WheelHit WheelHitRL, WheelHitRR, WheelHitFL, WheelHitFR;
	public bool hited;
	public WheelCollider FrontLeftWheel, FrontRightWheel, RearLeftWheel, RearRightWheel;

	public bool Drive, Back, BackToDrive, backonetime;
	public GameObject particleEff;

	public bool heits;
	public bool allAnimation;
	RCC_CarControllerV3 RCCV3;


	void Start () {
		RCCV3 = GetComponent<RCC_CarControllerV3>();
		RCCV3.KillOrStartEngine ();
		generalDeclaration ();

	}
	public void generalDeclaration(){
		// Rotation stays frozen for the first second, until unFreeze runs, so the car settles at
		// its start position without tipping.
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		particleEff.SetActive (false);
		startPosition ();
		allAnimation = true;
		hited = true;
		StartCoroutine (unFreeze ());
		StartCoroutine ("PlayHandAnimation");
	}

	/// <summary>
	/// Each loop: animator writes stop at 60.5 s, hands go up at 61 s and the loop restarts, and
	/// StopAnimHand turns writes back on at 64 s. The pose therefore holds about 3.5 s in every 61
	/// s.
	/// </summary>
	IEnumerator PlayHandAnimation()
	{
		while (true) {
			yield return new WaitForSeconds (60.5f);
			allAnimation = false;
			yield return new WaitForSeconds (0.5f);

			santa.SetInteger ("HandsUp", 1);
			santa.SetInteger ("carForword", 0);
			santa.SetInteger ("CarBack", 0);
			santa.SetInteger ("Driving", 0);
			allAnimation = false;
			StartCoroutine ("StopAnimHand");
		}
	}

	IEnumerator StopAnimHand()
	{
		yield return new WaitForSeconds (3.0f);
		allAnimation = true;
	}

	IEnumerator unFreeze(){
		yield return new WaitForSeconds (1);
		transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}
	public void startPosition(){
		// GetInt returns 0 for a missing key, so with no saved mode the level branch runs. Mode 1
		// picks a spot by selected car 0 to 3; any other mode picks by level 1 to 10. Values
		// outside those ranges leave the transform where it is.
		int selectedCar = PlayerPrefs.GetInt ("selectedCar");
		int Mode=PlayerPrefs.GetInt("chooseMode");
		int tempLevel=PlayerPrefs.GetInt("Level");
		if (Mode==1) {
			if (selectedCar == 0) {
				transform.position = new Vector3 (-200, 7, -271);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			} else if (selectedCar == 1) {
				transform.position = new Vector3 (-207, 6.5f, -271);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			} else if (selectedCar == 2) {
				transform.position = new Vector3 (-213, 7, -271);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			} else if (selectedCar == 3) {
				transform.position = new Vector3 (-221, 7, -271);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			}
		} else {
			if (tempLevel == 1) {
				transform.position = new Vector3(18.18f,4.05f,-400.87f);
				transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (tempLevel == 2) {
				transform.position=new Vector3(-202.4f,4.1f,-170.6f);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (tempLevel == 3) {
				transform.position=new Vector3(-286,4f,-490.7f);
				transform.rotation = Quaternion.Euler (0, 270, 0);
			}
			else if (tempLevel == 4) {
				transform.position=new Vector3(-205.12f,4f,-273.05f);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (tempLevel == 5) {
				transform.position=new Vector3(-87.42f,-5.96f,-402.8f);
				transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (tempLevel == 6) {
				transform.position=new Vector3(-189.57f,4.03f,-311.67f);
				transform.rotation = Quaternion.Euler (0, 270, 0);
			}
			else if (tempLevel == 7) {
				transform.position=new Vector3(-334.72f,4f,-222.83f);
				transform.rotation = Quaternion.Euler (0, -180, 0);
			}
			else if (tempLevel == 8) {
				transform.position=new Vector3(51.52f,4f,-431.4f);
				transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (tempLevel == 9) {
				transform.position= new Vector3(148.6f,4f,-411.52f);
				transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (tempLevel == 10) {
				transform.position= new Vector3(-301.5f,4.7f,-101f);
				transform.rotation = Quaternion.Euler (0, -35, 0);
			}

			
		}
	}
	void Update () {
		AnimaTionPlay ();
		checkAirborne ();

		// Falling below this height teleports the car to a fixed point; its rotation and velocity
		// are kept.
		if (transform.position.y < -15.9f) {
			transform.position = new Vector3 (-213, 7, -270);
		}

		// Gas takes priority over brake. Input above 0.2 sets Drive or Back. A smaller positive
		// gas clears all three flags, and a smaller brake sets BackToDrive. With neither pressed,
		// the flags keep their last values. Every branch that runs clears heits.
		if (RCCV3.gasInput > 0) {
			if (RCCV3.gasInput > 0.2f) {
				Drive = true;
				Back = false;
				BackToDrive = false;
				heits = false;
			} 
			else {
				BackToDrive=false;
				Back=false;
				Drive = false;
				heits = false;
			}

		} 
		 else if (RCCV3.brakeInput > 0) {
			if (RCCV3.brakeInput > 0.2f) {
				Drive = false;
				Back = true;
				BackToDrive = false;
				heits = false;
			} 
			else {
				Drive = false;
				Back=false;
				BackToDrive=true;
				heits = false;
			}	

		}

	}
	void checkAirborne(){
		// With all four wheels grounded, heits is cleared only when one of them touches a
		// testingTerrain-tagged collider. With all four off the ground at RCC speed 15 or more,
		// heits is set. Mixed contact leaves it unchanged.
		if (FrontLeftWheel.GetGroundHit (out WheelHitFL) && FrontRightWheel.GetGroundHit (out WheelHitFR)
		    && RearLeftWheel.GetGroundHit (out WheelHitRL) && RearRightWheel.GetGroundHit (out WheelHitRR)) {
			if (WheelHitFL.collider.gameObject.tag=="testingTerrain" || WheelHitFR.collider.gameObject.tag == "testingTerrain" || WheelHitRL.collider.gameObject.tag=="testingTerrain" || WheelHitRR.collider.gameObject.tag=="testingTerrain") {
				heits = false;
			}
		}
		else if (!FrontLeftWheel.GetGroundHit (out WheelHitFL) && !FrontRightWheel.GetGroundHit (out WheelHitFR) &&
		    !RearLeftWheel.GetGroundHit (out WheelHitRL) && !RearRightWheel.GetGroundHit (out WheelHitRR) && RCCV3.speed>=15) {	
			heits = true;
		}
	}
	public void AnimaTionPlay(){
		// Branches are checked in priority order, and each sets at most one of the four animator
		// integers to 1. The up and down arrow keys also trigger the driving and reversing poses.
		// While allAnimation is false nothing is written, so the forced hands-up pose stays.
		if (allAnimation == true) {
			if (Drive == true || Input.GetKey ("up")) {
				santa.SetInteger ("HandsUp", 0);
				santa.SetInteger ("carForword", 0);
				santa.SetInteger ("CarBack", 0);
				santa.SetInteger ("Driving", 1);
			}
			else if (Back == true || Input.GetKey("down")) {
				santa.SetInteger ("HandsUp", 0);
				santa.SetInteger ("carForword", 0);
				santa.SetInteger ("CarBack", 1);
				santa.SetInteger ("Driving", 0);
			}
			else if (BackToDrive == true) {
				santa.SetInteger ("HandsUp", 0);
				santa.SetInteger ("carForword", 1);
				santa.SetInteger ("CarBack", 0);
				santa.SetInteger ("Driving", 0);
			}
			else if (heits == true) {
				santa.SetInteger ("HandsUp", 1);
				santa.SetInteger ("carForword", 0);
				santa.SetInteger ("CarBack", 0);
				santa.SetInteger ("Driving", 0);
			}
			else {
				santa.SetInteger ("HandsUp", 0);
				santa.SetInteger ("carForword", 0);
				santa.SetInteger ("CarBack", 0);
				santa.SetInteger ("Driving", 0);
			}
		} else {
			return;
		}

	}
	IEnumerator stopAnimHand()
	{
		yield return new WaitForSeconds (5);
		heits = false;
	}

}
