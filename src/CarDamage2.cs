/*
 * RepairCAR restores the car. For a flying car it resets DriveMe's fan flags and image and replays
 * the fan animation at normal speed. In every case it reactivates each AllFan object with its Fan
 * Check zeroed, then sets the controller's repairNow flag.
 */
using UnityEngine;

public class CarDamage2 : MonoBehaviour 
{
	public GameObject[] AllFan;
	public void RepairCAR()
	{
		if(DriveMe.IsFlyCar)
		{
			gameObject.GetComponent <DriveMe> ().IsMainFan = false;
			gameObject.GetComponent <DriveMe> ().IsFan = true;
			gameObject.GetComponent <DriveMe> ().ResetPlaneImage ();
			gameObject.GetComponentInChildren<Animation>()["Take 001"].speed = 1;
			gameObject.GetComponentInChildren<Animation>().Play("Take 001");
		}			
		for(int j = 0; j < AllFan.Length; j++)
		{
			AllFan [j].SetActive (true);
			AllFan [j].GetComponent<Fan> ().Check = 0;
		}
		GetComponent<RCC_CarControllerV3> ().repairNow = true;
	}
}
