/*
 * Keeps this object near CAR on the X and Z axes separately: once the gap on an axis reaches its
 * threshold, 320 on X and 350 on Z, the object jumps a fixed step, 624 or 666, toward and past the
 * car.
 */
using UnityEngine;

public class MapSet : MonoBehaviour
{

	public GameObject CAR;
	
	float X_Diference = 320;
	float Z_Diference = 350;
	
	float X_Move = 624;
	float Z_Move = 666;
	

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(transform.position.x >= CAR.transform.position.x )
		{
			float d = Mathf.Abs(transform.position.x - CAR.transform.position.x);
			// With the object at x = 400 and CAR at x = 70, the gap of 330 reaches 320, so x
			// becomes -224, now 294 on the other side of the car, which is below the threshold.
			if(d >= X_Diference)
			{
				transform.position = new Vector3(transform.position.x - X_Move, transform.position.y, transform.position.z);
			}
		}
		
		if(transform.position.x < CAR.transform.position.x )
		{
			
			float d = Mathf.Abs(CAR.transform.position.x - transform.position.x );
			if(d >= X_Diference)
			{
				transform.position = new Vector3(transform.position.x + X_Move, transform.position.y, transform.position.z);
			}
		}
		
		//###################.......Z value .........##################
		
		
		if(transform.position.z >= CAR.transform.position.z )
		{
			
			float d = Mathf.Abs(transform.position.z - CAR.transform.position.z );
			if(d >= Z_Diference)
			{
				transform.position = new Vector3(transform.position.x , transform.position.y, transform.position.z - Z_Move);
			}
		}
		
		
		if(transform.position.z < CAR.transform.position.z )
		{
			
			float d = Mathf.Abs(CAR.transform.position.z - transform.position.z);
			if(d >= Z_Diference)
			{
				transform.position = new Vector3(transform.position.x , transform.position.y, transform.position.z + Z_Move);
			}
		}
	}
	
}
