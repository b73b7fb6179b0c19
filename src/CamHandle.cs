/*
 * Chase camera for the car picked by the saved UserCar index. Start shows only that car and snaps
 * to it. FixedUpdate sets the target yaw and widens the field of view with speed. LateUpdate damps
 * yaw and height toward those targets and places the camera behind the car. CamClick toggles
 * between two height and distance presets.
 */
using UnityEngine;
public class CamHandle : MonoBehaviour {
	public float distance = 6.4f;
	public float height = 1.4f;
	public float rotationDamping = 1f;
	public float heightDamping = 2f;
	public GameObject[] UserCar;
	private Vector3 rotationVector;
	private float zoomRacio = 0.5f;
	private float DefaultFOV=50;
	private int camint=0;
	private int carIndex;
	void Start ()
	{
		// With no saved key GetInt returns 0; the index must lie within UserCar.
		carIndex = PlayerPrefs.GetInt ("UserCar");
		for(int i=0;i<UserCar.Length;i++){
			UserCar[i].SetActive(false);
		}
		UserCar [carIndex].SetActive (true);
		transform.position = UserCar [carIndex].transform.position;
		transform.rotation = UserCar [carIndex].transform.rotation;
	}
	void LateUpdate ()
	{
		var wantedRotationAngle = rotationVector.y;
		var wantedHeight = UserCar[carIndex].transform.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = UserCar[carIndex].transform.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(UserCar[carIndex].transform);
	}
	void FixedUpdate ()
	{
		// Moving backward faster than 0.3 along the car's local forward axis swings the target yaw
		// 140 degrees off the car's heading.
		if(UserCar[carIndex].transform.InverseTransformDirection(UserCar[carIndex].GetComponent<Rigidbody>().velocity).z < -0.3)
		{
			rotationVector.y = UserCar[carIndex].transform.eulerAngles.y + 140f;
		}else{
			rotationVector.y = UserCar[carIndex].transform.eulerAngles.y  ;
		}
		
		var speed = UserCar[carIndex].GetComponent<Rigidbody>().velocity.magnitude;
		// At 20 units per second, the field of view is 50 + 20 * 0.5 = 60.
		GetComponent<Camera>().fieldOfView = DefaultFOV + speed * zoomRacio;
	}
	public void CamClick(){
		if(camint==0){
			height=2.0f;
			distance=3.8f;
			camint=1;
		}else if(camint==1){
			height=1.1f;
			distance=3.8f;
			camint=0;
		}
	}
}
