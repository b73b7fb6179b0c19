/*
 * Drives a wheeled rigidbody around a loop of waypoints taken from the children of pathGroup. Each
 * frame, GetSteer turns the front wheels toward the current waypoint, advances the waypoint index
 * and picks a speed cap. RunJeep then applies rear motor torque or braking against that cap. A
 * coroutine started in Start returns the car to its spawn pose and first waypoint when it has not
 * moved for ResetTime seconds. BreakCar applies heavy braking on all four wheels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // for using list

public class AI_Car : MonoBehaviour {
	
	public float maxTroque=20;
	public float TurnSpeed = 6;
	public float MaxSpeed = 25;
	public float speed;
	public float distance;
	private float topSpeed = 25;
	private float decellarationSpeed= 100;
	private float maxsteer = 50;
	public Vector3 centerofMass1;
	private float currentSpeed1;
	private float currentSpeed;
	public bool IsRunnable = true;
	private float ResetTime = 10.0f;
	public bool Reset = true;
	public Rigidbody MyCarRB;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	private List<Transform> path;
	public Transform pathGroup;
	public int curentObj = 0;
	private Vector3 MyOldPosition; //Setup Reset Properties
	private Quaternion MyOldRotation;
	private Vector3 MyLastPosition;
	private int DefaultValue;
	
	void Start()
	{
		MyOldPosition = transform.position;
		MyOldRotation = transform.rotation;
		MyCarRB.centerOfMass = centerofMass1;
		GetPath();
		MyLastPosition = transform.position;
		StartCoroutine ("AccidentCheck");
		// Keeps the inspector's starting waypoint index so ResetMe can restore it.
		DefaultValue = curentObj;

	}
		
	void Update () 
	{
		if(IsRunnable)
		{
			GetSteer();
			RunJeep();
		}
	}
	
	void GetPath () {
		
		Transform[] pathTransforms = pathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		
		for (int i = 0; i < pathTransforms.Length; i++) {
			// GetComponentsInChildren also returns pathGroup's own transform, which is skipped.
			if(pathTransforms[i]!=pathGroup)
			{
				path.Add(pathTransforms[i]);
			}
		}
	}
	
	void GetSteer()
	{
		// The target is moved to the car's own height, so RelativeVector is a flat vector in the
		// car's local space, with x as the sideways offset.
		Vector3 RelativeVector = transform.InverseTransformPoint(path[curentObj].position.x,transform.position.y,path[curentObj].position.z);
		// x divided by the distance is the sine of the bearing, so steer runs from -50 to 50
		// degrees; for example, a target 3 to the right and 4 ahead gives 50*3/5 = 30.
		float newSteer = maxsteer*(RelativeVector.x/RelativeVector.magnitude);
		FrontLeftWheel.steerAngle = newSteer;
		FrontRightWheel.steerAngle = newSteer;
		if(RelativeVector.magnitude<=distance)
		{
			curentObj++;
		}
		// Wraps the index so the route loops back to the first waypoint.
		if (curentObj >=path.Count)
		{ curentObj = 0;
				}
		// This measures the waypoint before any advance above, so the cap drops to TurnSpeed
		// within 5 units of the waypoint just reached.
		if (RelativeVector.magnitude <= 5.0f) {
			topSpeed = TurnSpeed;		
				}
		else {
			topSpeed = MaxSpeed;		
				}
	}
	
	void RunJeep ()
	{
		// Converts m/s to km/h (factor 3.6) so the value compares against topSpeed, MaxSpeed and
		// TurnSpeed.
		speed  = GetComponent<Rigidbody>().velocity.magnitude*3.6f;
		
		if(speed<=topSpeed)
		{	
			RearLeftWheel.motorTorque = maxTroque;
			RearRightWheel.motorTorque = maxTroque;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
			FrontLeftWheel.brakeTorque =0;
			FrontRightWheel.brakeTorque =0;
		}
	else 
	{
			// Over the cap, a slight reverse torque and rear braking slow the car; the front
			// brakes keep whatever value they last had.
			RearLeftWheel.motorTorque = -1;
			RearRightWheel.motorTorque = -1;
			RearLeftWheel.brakeTorque = decellarationSpeed;
			RearRightWheel.brakeTorque = decellarationSpeed;
		}
	}
	
	public void ResetMe()
	{
		if(Reset)
		{
		transform.position = MyOldPosition;
		transform.rotation = MyOldRotation;
		// Restores the starting waypoint as well as the pose, so the car rejoins its route from
		// the beginning.
		curentObj =DefaultValue;
		IsRunnable = true;
		
	}
	}
	private IEnumerator AccidentCheck()
	{
	while (true) {
			// Checks once every ResetTime seconds (10 by default), comparing x and z rounded to
			// two decimals with the last sample, so moving less than about 0.01 units in that time
			// counts as stuck.
			yield return new WaitForSeconds (ResetTime);
			double x = System.Math.Round (transform.position.x, 2);
			double z =System.Math.Round (transform.position.z, 2);
			double lastX = System.Math.Round (MyLastPosition.x, 2);
			double lastZ = System.Math.Round (MyLastPosition.z, 2);

			if (lastX == x && lastZ == z) {
				ResetMe ();

			}
			MyLastPosition = transform.position;
		}
	}
	public void BreakCar()
	{
		// RunJeep clears every brake on the next frame that speed is under topSpeed, so the stop
		// holds only if IsRunnable is false.
		RearLeftWheel.brakeTorque = 30000;
		RearRightWheel.brakeTorque = 30000;
		FrontLeftWheel.brakeTorque = 30000;
		FrontRightWheel.brakeTorque = 30000;
	}
}
