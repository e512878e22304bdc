/*
 * Drives a non-player car around a loop of waypoints taken from the children of pathGroup. Each
 * frame, GetSteer turns the front wheels toward the current waypoint, advances the index and sets
 * the speed cap; RunJeep then holds that cap with rear-wheel torque and braking. A coroutine puts
 * the car back at its start pose if it has not moved for ResetTime seconds, unless a
 * UserCar-tagged collider is inside its trigger. While that collider is inside, driving stops and
 * all four wheels brake.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
 

public class AICar : MonoBehaviour {

	public float speed;
	public float SpeedDistance;
	public float ObjDistance;

	private float maxTorque = 20f;
	private float topSpeed = 10f;
	private float decelerationSpeed= 30f;
	private float maxsteer= 50f;
	float currentSpeed1;
	float currentSpeed;
	public Vector3 centerofMass1;

	public Rigidbody MyCarRB;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	private List<Transform> path;
	public Transform pathGroup;
	public int curentObj;
	private float ResetTime=15f;
	private Vector3 MyLastPosition;
	private Vector3 MyStartPosition;
	private Quaternion MyStartRotation;
    bool run = true;
    private bool UserCarAway = true;
    void Start()
    {
        MyCarRB.centerOfMass = centerofMass1;
		MyStartPosition = transform.position;
		MyStartRotation = transform.rotation;
		MyLastPosition = transform.position;
		StartCoroutine("AccidentCheck");
		GetPath ();
	}
	void Update(){
        GetSteer();
        if (run) 
		{
			
			RunJeep();
		}
	}
	void GetPath(){
		// GetComponentsInChildren also returns pathGroup itself, which is skipped, so the path is
		// the children in hierarchy order.
		Transform[] pathTransforms = pathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		foreach (Transform pathTransform in pathTransforms) {
			if(pathTransform != pathGroup)
			{path.Add(pathTransform);
			}
		}
	}
	void GetSteer(){
		// The target is moved to the car's own height so only the horizontal offset counts. Local
		// x divided by distance is the sine of the angle to the target: local (5, 0, 5) gives
		// 5/7.07 ≈ 0.71, which is a steer of about 35 degrees.
		Vector3 RelativeVector = transform.InverseTransformPoint(new Vector3 (path [curentObj].position.x, transform.position.y, path [curentObj].position.z));
		float newsteer = maxsteer*(RelativeVector.x/RelativeVector.magnitude);
		FrontLeftWheel.steerAngle=newsteer;
		FrontRightWheel.steerAngle=newsteer;
		// The index advances after this frame's steering and wraps to 0 past the last waypoint, so
		// the path repeats without end.
		if (RelativeVector.magnitude <= ObjDistance) {
			curentObj++;
		}
		if (curentObj >= path.Count) 
		{
			curentObj=0;		
		}
		if(RelativeVector.magnitude <= SpeedDistance)
		{topSpeed = 5f;}
		else
		{topSpeed = 10f;}
	}
	void RunJeep(){
		// Multiplying metres per second by 3.6 gives km/h, the unit topSpeed is compared in.
		speed = GetComponent<Rigidbody> ().velocity.magnitude * 3.6f;
		if(speed<=topSpeed){
			RearLeftWheel.motorTorque= maxTorque;
			RearRightWheel.motorTorque= maxTorque;
			RearLeftWheel.brakeTorque=0;
			RearRightWheel.brakeTorque=0;
		}
		else{
			RearLeftWheel.motorTorque=-1f;
			RearRightWheel.motorTorque=-1f;
			RearLeftWheel.brakeTorque= decelerationSpeed;
			RearRightWheel.brakeTorque= decelerationSpeed;
		}
	}

	public void ResetMe(){
		transform.position= MyStartPosition;
		transform.rotation= MyStartRotation;
		curentObj = 0;
	}
	IEnumerator AccidentCheck(){
		while (true) {
		yield return new WaitForSeconds(ResetTime);
			// The positions must be exactly equal, so any movement at all during the interval
			// counts as not stuck.
			if(MyLastPosition==this.transform.position&&UserCarAway)
			{ResetMe ();}
		MyLastPosition = this.transform.position;
		}
	
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "UserCar")
        {
            // Clearing run only skips RunJeep; Update still calls GetSteer, so the car keeps
            // steering and advancing waypoints while braked.
            run = false;
		    UserCarAway=false;
		    FrontLeftWheel.brakeTorque= 200;
		    FrontRightWheel.brakeTorque= 200;
		    RearLeftWheel.brakeTorque= 200;
		    RearRightWheel.brakeTorque= 200;
        }
    }
    private void OnTriggerExit(Collider other)
    {
		if (other.gameObject.tag == "UserCar") 
		{
			run = true;
			UserCarAway=true;
			FrontLeftWheel.brakeTorque= 0;
			FrontRightWheel.brakeTorque= 0;
			RearLeftWheel.brakeTorque= 0;
			RearRightWheel.brakeTorque= 0;
		}
    }
}
