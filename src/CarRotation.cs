/*
 * While rotate1 is set, spins the object about its own up axis at rotationDegreesAmount degrees
 * per second, and resets the time scale to 1 at start.
 */
using UnityEngine;

public class CarRotation : MonoBehaviour {
	public float rotationDegreesPerSecond = 10f;
	public float rotationDegreesAmount = 20f;
	float totalRotation = 10f;
	float degreesPerSecond = 20f;
	public bool rotate1=true;
	void Start () {
		Time.timeScale=1;
	}
	void Update () {
		if(rotate1){
			SwingOpen();
		}
	}

	void SwingOpen()
	{
		transform.RotateAround(transform.position, transform.up, Time.deltaTime * rotationDegreesAmount);
		totalRotation+= Time.deltaTime * degreesPerSecond;
	}
}
