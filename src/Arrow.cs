/*
 * Turns this object every frame to face a checkpoint. It picks the checkpoint by reading the
 * integer saved under "ParkingPlace" in PlayerPrefs and finding the object with the matching tag.
 * While lookat is true, both the choice and the lookup are redone on every Update, so a new saved
 * value or a moved checkpoint takes effect on the next frame.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	GameObject target;
	/// <summary>
	/// When false, Update does nothing and the arrow stays at its last rotation.
	/// </summary>
	public bool lookat=true;
	void Start () {

	}

	void Update () {

		if (lookat == true) {

			// The tests run in order and the first match wins. For example, 5 passes the <=5 test
			// here and gets CheckPoint before the red range of 5 to 7 is tried, and 24 reaches
			// RedCheckPoint before the yellow test. An unset key reads as 0, which also lands
			// here.
			if (PlayerPrefs.GetInt ("ParkingPlace") <= 5 || PlayerPrefs.GetInt ("ParkingPlace") == 10 || PlayerPrefs.GetInt ("ParkingPlace") == 20 || PlayerPrefs.GetInt ("ParkingPlace") == 21 || PlayerPrefs.GetInt ("ParkingPlace") == 22 || PlayerPrefs.GetInt ("ParkingPlace") == 25 || PlayerPrefs.GetInt ("ParkingPlace") == 27 || PlayerPrefs.GetInt ("ParkingPlace") == 28) {

				// If no object carries the tag, target becomes null and the check below skips the
				// turn.
				target = GameObject.FindGameObjectWithTag ("CheckPoint");
                
            }
			else if (PlayerPrefs.GetInt ("ParkingPlace") >= 5 && PlayerPrefs.GetInt ("ParkingPlace") <= 7 || 
                PlayerPrefs.GetInt ("ParkingPlace") == 12 || PlayerPrefs.GetInt ("ParkingPlace") == 15 ||
                PlayerPrefs.GetInt("ParkingPlace") == 24 || PlayerPrefs.GetInt("ParkingPlace") == 29 || 
                PlayerPrefs.GetInt("ParkingPlace") == 30 ) {

				target = GameObject.FindGameObjectWithTag ("RedCheckPoint");

			}
				
			else if (PlayerPrefs.GetInt ("ParkingPlace") == 8 || PlayerPrefs.GetInt ("ParkingPlace") == 9 ||
                PlayerPrefs.GetInt("ParkingPlace") == 13 || PlayerPrefs.GetInt("ParkingPlace") == 17 || 
                PlayerPrefs.GetInt("ParkingPlace") == 18 || PlayerPrefs.GetInt("ParkingPlace") == 23) {

				target = GameObject.FindGameObjectWithTag ("GreenCheckPoint");

			}
            
			else if (PlayerPrefs.GetInt ("ParkingPlace") == 11 || PlayerPrefs.GetInt("ParkingPlace") == 24||
                PlayerPrefs.GetInt("ParkingPlace") == 26)
            {

				target = GameObject.FindGameObjectWithTag ("YellowCheckPoint");

			}
			else if (PlayerPrefs.GetInt ("ParkingPlace") == 14 || PlayerPrefs.GetInt ("ParkingPlace") == 29) {

				target = GameObject.FindGameObjectWithTag ("BlueCheckPoint");

			}
            
			else if (PlayerPrefs.GetInt ("ParkingPlace") == 16 || PlayerPrefs.GetInt ("ParkingPlace") == 19|| 
                PlayerPrefs.GetInt("ParkingPlace") == 23 || PlayerPrefs.GetInt("ParkingPlace") == 30) {

				target = GameObject.FindGameObjectWithTag ("PinkCheckPoint");
                
            }
			// target is a field, so when no branch matches, the arrow keeps facing the last target it
			// found.
			if (target) {
                transform.LookAt (target.transform);
            } else {
				return;
			}

		}
	}
}
