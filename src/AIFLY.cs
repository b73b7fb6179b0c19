/*
 * Moves the object forward along its own axis at 7 units per second while playing its animation
 * clip at normal speed, and returns it to its start position when it collides with an object named
 * END.
 */
using UnityEngine;

public class AIFLY : MonoBehaviour {

	public float topSpeed = 50.0f;
	public float brakeTorque = 1500f;
	public float maxTroque = 500f;
	public float decellarationSpeed= 200;
	public float currentsteer;
	public float speed;
	public Vector3 Center;
	public Vector3 startPosition;

	void Start () 
	{	
		startPosition = transform.position;
		gameObject.GetComponent<Animation>() ["Take 001"].speed = 1f;
		gameObject.GetComponent<Animation>().Play("Take 001");
	}
	void Update () 
	{		   
		transform.Translate (Vector3.forward * Time.deltaTime * 7f);
	}

	 void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.name=="END") 
		{
			transform.position = startPosition;
		}
	}
}
