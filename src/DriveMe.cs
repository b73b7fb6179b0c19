/*
 * Drives the player's car on top of RCC_CarControllerV3 and adds a flight mode, checkpoint
 * scoring, dust effects, a game over on touching an object named waterrrr, and a reset to the
 * nearest reset point. PlaneTakeClick opens the fans; once Update sees speed reach 50 it turns
 * gravity off and starts StartSkyFly, and each later frame flies the car forward, steering it from
 * JoyObject's local position. Landing comes from the toggle, from a city hit while fully airborne,
 * or from a broken main fan. Landing turns gravity back on, hides the joystick and calls
 * ChooseControl on the camera's mode script. CareerModePlayArea, read in Start, decides whether
 * the CareerMode or playarea script on the main camera receives these UI changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DriveMe : MonoBehaviour
{
	public	float speed;
	public	WheelCollider		FrontLeftWheel;
	public	WheelCollider		FrontRightWheel;
	public	WheelCollider		RearLeftWheel;
	public	WheelCollider		RearRightWheel;
	
	/// <summary>
	/// Filled by GetGroundHit in DhuvadoStart and GameOverCheck; only the rear pair is read.
	/// </summary>
	WheelHit  		WheelHitRL;
	WheelHit  		WheelHitRR;
	WheelHit  		WheelHitFL;
	WheelHit  		WheelHitFR;

	public Transform JoyObject;

	public GameObject CamObject;

	/// <summary>
	/// True from the moment PlaneTakeClick opens the fans until a landing path clears it.
	/// </summary>
	public bool IsFan =false;
	/// <summary>
	/// Set by StartSkyFly once the car is airborne; while true, a centred stick levels the car and
	/// a city hit lands it.
	/// </summary>
	bool IsTriger =false;
	/// <summary>
	/// Set by FanFlag three seconds after the fans open; only then can a city contact on a FAN
	/// collider break a fan.
	/// </summary>
	public bool DestroyFan =false;
	/// <summary>
	/// Set through Fan.ItsMe; while true, neither Update nor StartSkyFly will start a flight.
	/// </summary>
	public bool IsMainFan =false;


	public RawImage	    planeimg;
	public Texture  planegreen;
	public Texture	planered;
	float maxt;
	int tops=0;
	public GameObject [] particle;

	public Transform ResetPoint;
	/// <summary>
	/// Static, so every DriveMe instance shares one flag; Start sets it back to false on each load.
	/// </summary>
	public static bool IsFlyCar = false;
	public List<Transform> path;
	Transform[] path_objs;
	private Transform closestTransform;

	/// <summary>
	/// Forward speed in units per second while flying, kept between the min and max below by 0.8
	/// steps.
	/// </summary>
	private	float	MoveSkySpeed = 10 ;
	private	float	MoveSkySpeedMax = 12 ;
	private	float	MoveSkySpeedMin = 10 ;
	bool    IsSpeedPlane = false;

	public ParticleSystem[] dust;
	/// <summary>
	/// 1 sends UI calls to CareerMode on the main camera; any other value sends them to playarea.
	/// </summary>
	public int CareerModePlayArea;


	// Use this for initialization
	void Start ()
	{

		// Reads the pref once, so a change to it later in the scene does not switch the target
		// script.
		CareerModePlayArea = PlayerPrefs.GetInt("CareerMode");

		dust[0].Stop();
		dust[1].Stop();
	
		IsFlyCar = false;
	
		// The fan particles start hidden and are shown only when the fans are opened.
		foreach(GameObject Obj in particle)
		{
			Obj.SetActive(false);
		}


		getPathForReset();

		StartCoroutine("joystrickdelay");
	}

	void getPathForReset()
	{
		// GetComponentsInChildren also returns ResetPoint itself; only an entry equal to this
		// car's transform is skipped, so every other one can be picked by ResetCar.
		path_objs = ResetPoint.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		
		foreach(Transform path_obj in path_objs)
		{
			if(path_obj != transform)
			{				
			path.Add(path_obj);
			}
		}
	}


	/// <summary>
	/// Keeps the joystick hidden for the first 0.1 seconds of the scene, then shows it.
	/// </summary>
	IEnumerator joystrickdelay()
	{
		JoyObject.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(.1f);
		
		JoyObject.gameObject.SetActive(true);
	}

	public void BusterStart()
	{
		StartCoroutine("BusterOff");
	}
	

	/// <summary>
	/// Enables the mode script's Buster button again ten seconds after BusterStart.
	/// </summary>
	IEnumerator BusterOff()
	{				
		yield return new WaitForSeconds(10);
		
		// Looks the camera up by the name "Main Camera" on each call.
		GameObject g1 = GameObject.Find("Main Camera");
		if(CareerModePlayArea == 1)
		{
			g1.GetComponent<CareerMode>().Buster.interactable = true;
		}
		else
		{
			playarea pa = g1.GetComponent<playarea>();
			pa.Buster.interactable = true;
		}
		
		StopCoroutine("BusterOff");
	}

	public void ResetCar()
	{
		// Starting above any real distance, the first point always wins; with an empty path list
		// closestTransform keeps the value from an earlier reset.
		float closest = 1000000000;

		Vector3 position = this.transform.position;

		foreach (Transform path in path)
		{
			var distance = Vector3.Distance(position, path.position);
			
			if (distance < closest)
			{
				closest = distance;
				closestTransform = path;
			}
		}
		transform.position = closestTransform.position;
		transform.rotation = closestTransform.rotation;
		// Zeroing velocity stops the car carrying its old momentum into the reset spot.
		transform.GetComponent<Rigidbody>().velocity = Vector3.zero ;

	}
	
	void Update ()
	{	
		// Speed is read each frame from the car controller. The takeoff test, the dust test and
		// the engine sounds use it.
		speed  = gameObject.GetComponent<RCC_CarControllerV3>().speed;
		if(BGSound.Instance)
		{
			BGSound.Instance.CurentSpeed = speed;
			// Counts as accelerating only while gas input is above zero.
			BGSound.Instance.IsACCELARATING = gameObject.GetComponent<RCC_CarControllerV3>().gasInput > 0;
		}
		// Both checks run before the flight logic, so a flying frame stops the dust again right
		// after.
		DhuvadoStart();
		GameOverCheck();

		if(!IsFlyCar)
		{
			// Takeoff needs open fans, no broken main fan and speed of at least 50; IsFlyCar is
			// set in the same frame, so this branch runs once per flight.
			if(IsFan && !IsMainFan && speed >= 50)
			{					
				dust[0].Stop();
				dust[1].Stop();
				
				gameObject.GetComponent<Rigidbody>().useGravity = false;
				StartCoroutine("StartSkyFly");
				IsFlyCar = true;
			
				// The rear wheels take the controller's brake torque and lose motor torque, so
				// they neither drive nor roll freely once airborne.
				RearLeftWheel.brakeTorque = gameObject.GetComponent<RCC_CarControllerV3>().brakeTorque;
				RearRightWheel.brakeTorque = gameObject.GetComponent<RCC_CarControllerV3>().brakeTorque;
				// rear wheel drive
				RearLeftWheel.motorTorque = 0;
				RearRightWheel.motorTorque = 0;
	
			}
		}
		else
		{
			dust[0].Stop();
			dust[1].Stop();

			// Ramps by 0.8 each frame; from 10 toward a max of 12 it goes 10.8, 11.6, 12.4 and
			// then stops, because the test comes before the add.
			if(IsSpeedPlane)
			{
				if(MoveSkySpeed < MoveSkySpeedMax)
				{
					MoveSkySpeed += 0.8f;
				}
			}
			else
			{
				if(MoveSkySpeed > MoveSkySpeedMin)
				{
					MoveSkySpeed -= 0.8f;
				}
			}

			// Translate uses local space, so the car moves along its own nose direction at
			// MoveSkySpeed units per second.
			transform.Translate(Vector3.forward * Time.deltaTime * MoveSkySpeed);
			
			// These controls are disabled and the joystick shown on every flying frame, so
			// something else re-enabling them mid-flight is undone on the next frame.
			if(CareerModePlayArea == 1)
			{
				GameObject g1 = GameObject.FindWithTag("MainCamera");
				
				CareerMode pl = g1.GetComponent<CareerMode>();
				pl.steer.enabled = false;
				pl.left.enabled = false;
				pl.right.enabled = false;
				pl.gas123.enabled = false;
				pl.brack123.enabled = false;

				pl.Joystick.SetActive(true);
			}
			else
			{
				GameObject g1 = GameObject.FindWithTag("MainCamera");
				
				playarea pl = g1.GetComponent<playarea>();
				pl.steer.enabled = false;
				pl.left.enabled = false;
				pl.right.enabled = false;
				pl.gas123.enabled = false;
				pl.brack123.enabled = false;
				
				pl.Joystick.SetActive(true);
			}

			float joyX =  JoyObject.transform.localPosition.x;
		
			// Stick x turns and banks together; with x = 20 the car yaws 10 and rolls -10 degrees
			// that frame.
			float yaw = joyX/2 ;
			float roll =  -joyX/2 ;
			
			float joyY =  JoyObject.transform.localPosition.y;
			float pitch = -joyY/3 ;

			// Rotate takes these as degrees per frame, not scaled by deltaTime, so turn rate
			// follows frame rate.
			transform.Rotate(pitch , yaw , roll );


			// With the stick centred after takeoff, the car eases back toward level pitch and
			// roll, the heading kept. Angles above 180 target 360 instead of 0, so Lerp turns the
			// short way.
			if(JoyObject.transform.localPosition.x == 0)
			{
				if (JoyObject.transform.localPosition.y == 0)
				{
					if(IsTriger)
					{
						// Zero targets level pitch and roll unless the angle is over 180, in which
						// case the target becomes 360.
						float z = 0;
						float x = 0;
						if (transform.eulerAngles.z > 180)
						{
							z = 360;
						}
						if (transform.eulerAngles.x > 180)
						{
							x = 360;
						}
						
						Vector3 targetRotation = new Vector3(x, transform.eulerAngles.y, z);
						transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, targetRotation, Time.deltaTime * 1f);
					}
				}
			}
		}

		// Applies in every state: the car's height is capped at 40.
		if(transform.position.y > 40)
		{
			transform.position = new Vector3(transform.position.x ,40 , transform.position.z);
		}
	}

	public void kinematicss()
	{

		// Shows an interstitial through forAdd if that object exists; the game over continues
		// without it.
		GameObject g = GameObject.Find ("forAdd");		
		if (g) 
		{
			GoogleMobileAdsDemoScript b = g.GetComponent<GoogleMobileAdsDemoScript> ();
			b.Show_I();
		}



		// Freezing the body and setting timeScale to 0 halts play under the game over canvas.
		GetComponent<Rigidbody>().isKinematic = true;
		
		if(CareerModePlayArea == 1)
		{
			GameObject g1 = GameObject.Find("Main Camera");
			
			CareerMode ss = g1.GetComponent<CareerMode>();
			// Stopping the mode script's coroutines keeps its timers from running on after game
			// over.
			ss.StopAllCoroutines();
			
			ss.GameoverCanvas.enabled = true;
			
			Time.timeScale = 0;
		}
		else
		{
			GameObject g1 = GameObject.Find("Main Camera");
			
			playarea ss = g1.GetComponent<playarea>();
			ss.StopAllCoroutines();
			
			ss.GameoverCanvas.enabled = true;
			
			Time.timeScale = 0;
		}
	}
	
	public void RestartClick()
	{
		Application.LoadLevel("Main");
	}
	
	public void PlaneTakeClick()
	{

		// The plane pref and its icon flip on every press, 0 to green and 1, otherwise red and 0,
		// independent of IsFan.
		int i = PlayerPrefs.GetInt("plane");
		if(i == 0)
		{
			planeimg.texture 		= 	planegreen;
			PlayerPrefs.SetInt("plane" , 1);
		}
		else
		{
			planeimg.texture 		= 	planered;
			PlayerPrefs.SetInt("plane" , 0);
		}



		if(!IsFan)
		{
			foreach(GameObject Obj in particle)
			{
				Obj.SetActive(true);
			}

			// Playing the clip at speed 1 opens the fans; the reverse branch runs it at -1 from
			// its end to close them.
			gameObject.GetComponentInChildren<Animation>()["Take 001"].speed = 1;
			gameObject.GetComponentInChildren<Animation>().Play("Take 001");
			IsFan = true;
			// FanFlag arms DestroyFan after three seconds, so a fan cannot break in the first
			// seconds after opening.
			StartCoroutine("FanFlag");
		}
		else if(IsFan)
		{
			gameObject.GetComponentInChildren<Animation>()["Take 001"].speed = -1;
			gameObject.GetComponentInChildren<Animation>()["Take 001"].time = gameObject.GetComponentInChildren<Animation>()["Take 001"].length;
			gameObject.GetComponentInChildren<Animation>().Play("Take 001");
			
			// Gravity and physics come back so the car drops back to driving.
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;


			GameObject g = GameObject.FindWithTag("MainCamera");	
			if(g)
			{
				if (CareerModePlayArea == 1) 
				{
					CareerMode cp = g.GetComponent<CareerMode>();
					if (cp) 
					{
						cp.Joystick.SetActive(false);
						cp.ChooseControl ();
					}
				}
				else
				{
					playarea pl = g.GetComponent<playarea>();
					if (pl) 
					{
						pl.Joystick.SetActive(false);
						pl.ChooseControl ();
					}
				}
			}


			foreach(GameObject Obj in particle)
			{
				Obj.SetActive(false);
			}
			
			IsFlyCar = false;
			IsFan = false;
			IsTriger = false;
			DestroyFan = false;
			// Both coroutines are stopped so a pending takeoff or arming step does not fire after
			// landing.
			StopCoroutine("StartSkyFly");
			StopCoroutine("FanFlag");		
		}


		
				
	}
	
	
	void OnCollisionEnter(Collision collision )
	{


		// An object named waterrrr ends the run three seconds after the collision.
		if (collision.gameObject.name == "waterrrr")
		{


			Invoke ("kinematicss", 3);
		}


		if(collision.gameObject.tag == "CITY")
		{
			// Only the first contact is checked, and only when this car's own collider in that
			// contact is tagged FAN.
			if(DestroyFan && collision.contacts[0].thisCollider.gameObject.tag == "FAN")
			{
				ContactPoint contact = collision.contacts[0];
				
				GameObject go = Instantiate(Resources.Load("Sparks"),contact.point, Quaternion.identity) as GameObject;
				Destroy(go, 1);
				
				Fan FF = collision.contacts[0].thisCollider.gameObject.GetComponentInChildren<Fan>();
				
				foreach(GameObject Obj in particle)
				{
					Obj.SetActive(false);
				}
				
				if(FF != null)
				{
					// ItsMe may set IsMainFan, and it runs before the test below, so breaking the
					// main fan lands the car in the same call.
					FF.ItsMe();
				}
				
				if(IsMainFan)
				{
					GetComponent<Rigidbody>().useGravity = true;
					GetComponent<Rigidbody>().isKinematic = false;
					
					IsFlyCar = false;
					IsFan = false;
					IsTriger = false;
					StopCoroutine("StartSkyFly");
					StopCoroutine("FanFlag");		
					
				}



				GameObject g = GameObject.FindWithTag("MainCamera");	
				if(g)
				{
					if (CareerModePlayArea == 1) 
					{
						CareerMode cp = g.GetComponent<CareerMode>();
						if (cp) 
						{
							cp.Joystick.SetActive(false);
							cp.ChooseControl ();
						}
					}
					else
					{
						playarea pl = g.GetComponent<playarea>();
						if (pl) 
						{
							pl.Joystick.SetActive(false);
							pl.ChooseControl ();
						}
					}
				}

			}

			// A city hit while fully airborne, after StartSkyFly has set IsTriger, forces a
			// landing and turns the plane icon red.
			if( IsFan && IsFlyCar && IsTriger)
			{
				planeimg.texture 		= 	planered;
				PlayerPrefs.SetInt("plane" , 0);


				gameObject.GetComponentInChildren<Animation>()["Take 001"].speed = -1;
				gameObject.GetComponentInChildren<Animation>()["Take 001"].time = gameObject.GetComponentInChildren<Animation>()["Take 001"].length;
				gameObject.GetComponentInChildren<Animation>().Play("Take 001");
				
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<Rigidbody>().isKinematic = false;



				GameObject g = GameObject.FindWithTag("MainCamera");	
				if(g)
				{
					if (CareerModePlayArea == 1) 
					{
						CareerMode cp = g.GetComponent<CareerMode>();
						if (cp) 
						{
							cp.Joystick.SetActive(false);
							cp.ChooseControl ();
						}
					}
					else
					{
						playarea pl = g.GetComponent<playarea>();
						if (pl) 
						{
							pl.Joystick.SetActive(false);
							pl.ChooseControl ();
						}
					}
				}


				IsFlyCar = false;
				IsFan = false;
				IsTriger = false;
				DestroyFan = false;
				StopCoroutine("StartSkyFly");
				StopCoroutine("FanFlag");	


				foreach(GameObject Obj in particle)
				{
					Obj.SetActive(false);
				}
			}
			
		}
	}
	
	public void ResetPlaneImage()
	{
		
		// Shows the fan particles and sets the icon to green with plane pref 1, without changing
		// IsFan.
		foreach(GameObject Obj in particle)
		{
			Obj.SetActive(true);
		}
		planeimg.texture 		= 	planegreen;
		PlayerPrefs.SetInt("plane" , 1);    				    		
	}
	
	
	public void CheckPointSound()
	{
		// Plays the checkpoint sound through forSound only when that object and its BGSound exist.
		GameObject g = GameObject.Find("forSound");		
		if(g)
		{				
			BGSound	bgSound = g.GetComponent<BGSound>(); 
			
			if(bgSound)
			{
				bgSound.CPPlay();							
			}
		}
	}
	
	void OnTriggerEnter ( Collider other  )
	{
		
		if(other.gameObject.tag == "CheckPoint")
		{
			// Each checkpoint trigger is destroyed on entry and plays the sound in every mode;
			// only career mode counts it.
			Destroy(other.gameObject);
			
			
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						// A plain checkpoint counts when ParkingPlace is at most 5 or one of the
						// listed values.
						if(PlayerPrefs.GetInt("ParkingPlace") <= 5)
						{						
							cp.CurrentCheckPoint ++;
							// Shows count over target with two digits each, so 3 of 12 reads
							// "03/12"; gameover fires only on exact equality.
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
						
						else if((PlayerPrefs.GetInt("ParkingPlace") == 10) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 20) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 21) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 22) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 25) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 27) || 
						        (PlayerPrefs.GetInt("ParkingPlace") == 28))
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}							
						}		
					}
				}
			}
			CheckPointSound();
		}
		
		
		else if(other.gameObject.tag == "RedCheckPoint")
		{
			Destroy(other.gameObject);
			
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						// Taken together, a red checkpoint counts when ParkingPlace is at most 15,
						// or is 24, 29 or 30.
						if(PlayerPrefs.GetInt("ParkingPlace") <= 7 ||
						   PlayerPrefs.GetInt("ParkingPlace") <= 12 || 
						   PlayerPrefs.GetInt("ParkingPlace") <= 15 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 24 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 29 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 30)
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
					}
				}
			}
			CheckPointSound();
		}
		
		
		else  if(other.gameObject.tag == "GreenCheckPoint")
		{
			Destroy(other.gameObject);
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						// Taken together, a green checkpoint counts when ParkingPlace is at most
						// 13, or is 17, 18 or 23.
						if(PlayerPrefs.GetInt("ParkingPlace") <= 9 || 
						   PlayerPrefs.GetInt("ParkingPlace") <= 13 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 17 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 18 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 23)
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
					}
				}
			}
			CheckPointSound();
		}
		
		
		else  if(other.gameObject.tag == "YellowCheckPoint")
		{
			Destroy(other.gameObject);
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						// A yellow checkpoint counts only when ParkingPlace is 11, 24 or 26.
						if(PlayerPrefs.GetInt("ParkingPlace") == 11 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 24 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 26)
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
					}
				}
			}
			CheckPointSound();
		}
		
		
		else  if(other.gameObject.tag == "BlueCheckPoint")
		{
			Destroy(other.gameObject);
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						
						// A blue checkpoint counts only when ParkingPlace is 14 or 29.
						if(PlayerPrefs.GetInt("ParkingPlace") == 14 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 29)
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
					}
				}
			}
			CheckPointSound();
		}
		
		
		else  if(other.gameObject.tag == "PinkCheckPoint")
		{
			Destroy(other.gameObject);
			
			if(CareerModePlayArea == 1)
			{
				GameObject g11 = GameObject.FindWithTag("MainCamera");
				
				if(g11)
				{	
					CareerMode cp = g11.GetComponent<CareerMode>();
					
					if(cp)
					{
						// A pink checkpoint counts only when ParkingPlace is 16, 19, 23 or 30.
						if(PlayerPrefs.GetInt("ParkingPlace") == 16 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 19 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 23 || 
						   PlayerPrefs.GetInt("ParkingPlace") == 30)
						{
							cp.CurrentCheckPoint ++;
							cp.CheckPointText.text = cp.CurrentCheckPoint.ToString("00")+ "/" +cp.TargetCP.ToString("00");
							if(cp.CurrentCheckPoint ==  cp.TargetCP)
							{					
								g11.GetComponent<GameOver>().gameover();
							}
						}
					}
				}
			}
			CheckPointSound();
		}
		
		
		
		
		// A city trigger lands an airborne car the same way as a city collision, though it leaves
		// the plane icon as it is.
		if(other.gameObject.tag == "CITY" && IsFan && IsFlyCar && IsTriger)
		{
			gameObject.GetComponentInChildren<Animation>()["Take 001"].speed = -1;
			gameObject.GetComponentInChildren<Animation>()["Take 001"].time = gameObject.GetComponentInChildren<Animation>()["Take 001"].length;
			gameObject.GetComponentInChildren<Animation>().Play("Take 001");
			
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
			
			
			GameObject g = GameObject.FindWithTag("MainCamera");	
			if(g)
			{
				if (CareerModePlayArea == 1) 
				{
					CareerMode cp = g.GetComponent<CareerMode>();
					if (cp) 
					{
						cp.Joystick.SetActive(false);
						cp.ChooseControl ();
					}
				}
				else
				{
					playarea pl = g.GetComponent<playarea>();
					if (pl) 
					{
						pl.Joystick.SetActive(false);
						pl.ChooseControl ();
					}
				}
			}
			
			
			IsFlyCar = false;
			IsFan = false;
			IsTriger = false;
			DestroyFan = false;
			StopCoroutine("StartSkyFly");
			StopCoroutine("FanFlag");		
		}
		
	}
	
	IEnumerator StartSkyFly()
	{
		// After three seconds the car is held kinematic for 0.1 seconds, IsTriger is set, then
		// physics resumes without gravity.
		yield return new WaitForSeconds(3);
		if(!IsMainFan)
		{
			GetComponent<Rigidbody>().isKinematic = true;
			
			IsTriger = true;
			
			yield return new WaitForSeconds(.1f);
			
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().useGravity = false;
			
			GameObject go = GameObject.Find("Main Camera");
			if(go)
			{
				// Reads the pref directly rather than CareerModePlayArea; only career mode shows
				// the joystick here.
				if(PlayerPrefs.GetInt("CareerMode") == 1)
				{
					CareerMode cs = go.GetComponent<CareerMode>();
					cs.Joystick.SetActive(true);					
				}
			}
		}
	}
	
	IEnumerator FanFlag()
	{
		yield return new WaitForSeconds(3);
		DestroyFan = true;
	}



	void DhuvadoStart()
	{
		// If either rear wheel is off the ground, the dust is neither started nor stopped and
		// keeps its last state.
		if(RearLeftWheel.GetGroundHit(out WheelHitRL) &&  RearRightWheel.GetGroundHit(out WheelHitRR)) 
		{	
			// Dust plays only when both rear wheels are on objects named dust and speed is above
			// 15.
			if(WheelHitRL.collider.gameObject.name == "dust" && WheelHitRR.collider.gameObject.name == "dust" && speed > 15)
			{
				dust[0].Play();
				dust[1].Play();
			}
			else
			{
				dust[0].Stop();
				dust[1].Stop();				
			}	
		}
	}

	void GameOverCheck()
	{
		if(RearLeftWheel.GetGroundHit(out WheelHitRL) &&  RearRightWheel.GetGroundHit(out WheelHitRR)) 
		{	
			// Each frame both rear wheels are on waterrrr, another kinematicss call is scheduled
			// three seconds ahead.
			if(WheelHitRL.collider.gameObject.name == "waterrrr" && WheelHitRR.collider.gameObject.name == "waterrrr")
			{
				Invoke ("kinematicss", 3);
			}
		}
	}

}
