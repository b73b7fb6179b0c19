using UnityEngine;

/// <summary>
/// Chase camera: follows the car at an offset in the car's local space, with damped position and
/// rotation.
/// </summary>
public class FolowCam : MonoBehaviour
{

	public Transform car;
	//distance um das object halten
	public Vector3 distance;

	public float positiondamping;
	public float rotationdamping;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// LateUpdate runs after the car has moved this frame, so the camera does not lag a frame
	/// behind.
	/// </summary>
	void LateUpdate ()
	{
		if(!car)
		{
			return;		
		}

		// The offset is rotated by the car, so distance (0,3,-6) stays behind and above the car as
		// it turns.
		Vector3 wantedposition =	car.position + car.rotation * distance;
		Vector3 myposition =     Vector3.Lerp(transform.position, wantedposition, positiondamping * Time.deltaTime);
		transform.position = myposition;

		Quaternion wantedrotation = Quaternion.LookRotation(car.position - transform.position,car.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, wantedrotation, Time.deltaTime *  rotationdamping);

	}
}
