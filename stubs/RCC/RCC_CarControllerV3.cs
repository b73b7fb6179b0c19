// Stand-in for Realistic Car Controller's car controller: it drives nothing; it reads the speed
// from the Rigidbody each frame and keeps the settings that the game changes.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>km/h, from the Rigidbody's velocity each frame.</summary>
	public float speed;
	public float brakeTorque = 1000;
	public bool ABS = true;
	public bool TCS = true;
	public float maxspeed = 100;
	/// <summary>Set to ask for a repair; cleared once the car is repaired.</summary>
	public bool repairNow;
	/// <summary>The gas pedal, 0 to 1.</summary>
	public float gasInput;
	public bool engineRunning = true;

	void Update()
	{
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		if (repairNow)
		{
			repairNow = false;
			Debug.Log(name + " repaired");
		}
	}

	public void KillEngine()
	{
		engineRunning = false;
		gasInput = 0;
	}
}
