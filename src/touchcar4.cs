using UnityEngine;

/// <summary>
/// Picks the car tagged "car5" when a touch begins on it, stores its index and hides the other
/// selectable cars.
/// </summary>
public class touchcar4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{

			if(touch.phase == TouchPhase.Began)
			{
				// Every began touch is aimed with the first touch's position, so a second finger
				// still raycasts from the first finger.
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit))
				{
					if(hit.transform.gameObject.tag == "car5")
					{
						GameObject mobCamera = GameObject.Find("Main Camera");

						Camera CarCamera = mobCamera.GetComponent<Camera>();
						// Narrows the main camera's view while it is turned toward the chosen car.
						CarCamera.fieldOfView = 27;

						SelectCar1 SelectCarScript = mobCamera.GetComponent<SelectCar1>();

						if(mobCamera)
						{
							mobCamera.transform.LookAt(this.gameObject.transform);

							SelectCar1.cartouch = true;

							SelectCarScript.car1.SetActive(false);
							SelectCarScript.car2.SetActive(false);
							SelectCarScript.car3.SetActive(false);
							SelectCarScript.car4.SetActive(false);
							SelectCarScript.car6.SetActive(false);
						}

						// The saved index is 4 for the car tagged "car5", one less than the tag
						// number.
						PlayerPrefs.SetInt("UserCar",4);

						SelectCar1.cartouch = true;
					}
				}
			}
		}
	}
}
