/*
 * Selects a car when a new touch hits an object tagged car5. It narrows the main camera to 27
 * degrees, turns it toward this object and hides five cars through SelectCar. It then sets
 * SelectCar.cartouch and stores 4 under UserCar.
 */
using UnityEngine;

public class touchcar4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only touches that began this frame count, and each one is raycast from the main camera.
		foreach(Touch touch in Input.touches)
		{

			if(touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit))
				{
					if(hit.transform.gameObject.tag == "car5")
					{
						GameObject mobCamera = GameObject.Find("Main Camera");

						Camera CarCamera = mobCamera.GetComponent<Camera>();
						CarCamera.fieldOfView = 27;

						SelectCar SelectCarScript = mobCamera.GetComponent<SelectCar>();

						if(mobCamera)
						{
							mobCamera.transform.LookAt(this.gameObject.transform);

							SelectCar.cartouch = true;

							SelectCarScript.car1.SetActive(false);
							SelectCarScript.car2.SetActive(false);
							SelectCarScript.car3.SetActive(false);
							SelectCarScript.car4.SetActive(false);
							SelectCarScript.car6.SetActive(false);
						}

						// Tag car5 stores 4, and this car5 object stays visible while the others
						// are hidden.
						PlayerPrefs.SetInt("UserCar",4);

						SelectCar.cartouch = true;
					}
				}
			}
		}
	}
}
