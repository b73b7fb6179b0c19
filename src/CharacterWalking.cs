/*
 * Walks a character around a looping route made of pathGroup's descendant transforms, facing the
 * current waypoint and stepping forward each frame while Walk is set. A UserCar-tagged collider
 * entering its trigger stops the walk, plays the death animation and tells BGSound. It also starts
 * a periodic check that resets the character once it has stayed put between two checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterWalking : MonoBehaviour {
	public float speed = 2;
	public bool Walk=true;
	public float distance;
	List<Transform> path;
	public Transform pathGroup;
	public int curentObj;
	private Vector3 MyLastPosition;
	private float ResetTime = 10f;
	private Vector3 MyStartPosition;
	private Quaternion MyStartRotation;
	private bool Reset = true;
	
	void Start () {
		GetPath ();
		MyStartPosition = transform.position;
		MyStartRotation = transform.rotation;
		MyLastPosition=transform.position;		
	}

	void GetPath()
	{
		// Nested descendants count as waypoints too, visited in hierarchy order.
		Transform[] pathTransForm = pathGroup.GetComponentsInChildren<Transform> ();
		path = new List<Transform> ();

		foreach(Transform item in pathTransForm )
		{
			// The results include pathGroup itself, which is skipped.
			if( item != pathGroup )
			{
				path.Add (item);
			}
		}
	}
	
	void GetSteer()
	{
		float dist = Vector3.Distance (transform.position, path [curentObj].position);
		// Within distance of the waypoint, aim at the next one; with four waypoints, index 3
		// advances to 4 and then wraps to 0.
		if (dist < distance) 
		{
			curentObj++;
		}
		if (curentObj >= path.Count) 
		{
			curentObj = 0;
		}		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Walk)
		{	
			GetSteer();
			transform.LookAt(path[curentObj]);
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}
	public void ResetMe()
	{
		transform.position = MyStartPosition;
		transform.rotation = MyStartRotation;
		curentObj = 0;
		GetComponent<Animation> ().Play ("walk");
		GetComponent<Animation> ().Stop ("death");
		Walk = true;
		Reset = true;		
	}
	IEnumerator AccidentCheck()
	{
		for (;;)
		{
			yield return new WaitForSeconds (ResetTime);
			// MyLastPosition is set only at Start and by this loop, so after a hit the first check
			// usually just records the resting spot and the reset follows one interval later.
			if(MyLastPosition == transform.position)
			{
				ResetMe();
			}
			MyLastPosition=transform.position;
		}
	}
	void OnTriggerEnter(Collider other){
		// Reset stays false until ResetMe, so repeated hits don't restart the fall. A hit after a
		// reset stops the earlier check before starting another.
		if(Reset && other.gameObject.tag=="UserCar"){
			Walk=false;
			StopCoroutine ("AccidentCheck");
			StartCoroutine ("AccidentCheck");
			GetComponent<Animation> ().Stop ("C1");
			GetComponent<Animation> ().Play ("death");
			GameObject soundObject = GameObject.Find("forSound");
			if(soundObject)
			{
				BGSound bgSound = soundObject.GetComponent<BGSound> ();
				if(bgSound)
				{
					bgSound.CharacteManON();
				}
			}
			Reset=false;
		}
	}
}
