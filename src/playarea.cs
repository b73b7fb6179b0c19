/*
 * Runs the in-game HUD of a driving scene: a countdown fuel timer, settings and gearing panels,
 * car toggles and the pause, restart and exit flows. Start resets the toggle keys in PlayerPrefs,
 * hides the overlay canvases and moves the AudioListener from the "forSound" object onto this one.
 * It then starts the timer and banner coroutines. Car buttons find the player car by the "UserCar"
 * tag on each tap and call its components. When timer reaches zero, time freezes and the fuel
 * canvas appears. The refuel buttons check connectivity before asking the "forAdd" object for an
 * ad, and RewardFuel or RewardXFuel refill the timer and audio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;   //For GUI Elements
using SmartLocalization;

public class playarea : MonoBehaviour
{
    public Canvas PlayAreaCanvas;
    public Canvas Setting, Gearing, pause,fuelcanvas, GameoverCanvas, NoInternetCanvas;
    public RawImage AbsON, TcON, Rear, Auto;
	public Texture abs1, abs2, tc1, tc2, rear1, FXF, Front, auto1, none, offroad;
    /// <summary>
    /// True while the matching panel is closed, so each tap on SettingClick or GearingClick
    /// alternates between opening and closing it.
    /// </summary>
    bool set, gear;
    public Animation settin12, gearing12;
    public Button pause123,gas123,brack123,setting123,gearing123;
	/// <summary>
	/// Seconds left, shown as mm:ss by Update: 180 shows 03:00 and 360 shows 06:00.
	/// </summary>
	public int timer=180;
	public Text time;
	public Button Buster;
	public RawImage steer,left,right;
	public GameObject Joystick;
    /// <summary>
    /// gotimer disables this when fuel runs out, and both reward methods turn it back on.
    /// </summary>
    GameObject AllAudio;

    private void Start(){
        
        // Resets each toggle key, so every cycle on the HUD begins in its first state each time
        // the scene loads, whatever was saved before.
        PlayerPrefs.SetInt("auto0", 0);
        PlayerPrefs.SetInt("tc0", 0);
        PlayerPrefs.SetInt("abs1", 0);
        PlayerPrefs.SetInt("rear0", 0);
		PlayerPrefs.SetInt ("plane", 0);
        set = true;
        gear = true;
        pause.enabled = false;
        fuelcanvas.enabled = false;
        GameoverCanvas.enabled = false;
        NoInternetCanvas.enabled = false ;
		Joystick.SetActive (false);
        GameObject Sound_Object = GameObject.Find("forSound");
        if (Sound_Object)
        {
            // The listener on the sound object is removed before this object gets its own, so the
            // scene has one listener; the home, restart and resume handlers move it back.
            Destroy(Sound_Object.GetComponent<AudioListener>());
            gameObject.AddComponent<AudioListener>();
            BGSound bs = Sound_Object.GetComponent<BGSound>();
            if (bs)
            {
                bs.bgStop();
                bs.playAreaPlay();
            }
        }
        StartCoroutine("gotimer");
        StartCoroutine("DisplayAds");
        VolumeONOFF();
        VolumeONOFF1();
		ChooseControl();
        // Time.timeScale carries across scene loads, and PauseClick and gotimer set it to 0, so
        // the scene is forced to start unpaused.
        Time.timeScale = 1;
        AllAudio = GameObject.Find("All Audio Sources");
    }
    IEnumerator DisplayAds()
    {
        // Waits 0.3 seconds of scaled game time before showing the banner; if "forAdd" is absent,
        // nothing is shown.
        yield return new WaitForSeconds(0.3f);
        GameObject gos = GameObject.Find("forAdd");
        if (gos)
        {
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            gss.ShowBannerAds();
        }
    }

	public void ChooseControl(){
		
		// An unset Input_Controllers key reads as 0. After the controller change, every steering
		// and pedal element is switched back on.
		PlayAreaCanvas.GetComponent<RCC_MobileButtons> ().ChangeController (PlayerPrefs.GetInt("Input_Controllers"));
		
		steer.enabled = true;
		left.enabled = true;
		right.enabled = true;
		gas123.enabled = true;
		brack123.enabled = true;
		
	}

    void VolumeONOFF()
    {
        // Any soundImage value other than 1, including the unset 0, plays the play-area music, and
        // 1 stops it. Both paths stop the background track first.
        int val = PlayerPrefs.GetInt("soundImage");
        if (val != 1)
        {
            GameObject Sound_Object = GameObject.Find("forSound");
            if (Sound_Object)
            {
                BGSound bs = Sound_Object.GetComponent<BGSound>();
                if (bs)
                {
                    bs.bgStop();
                    bs.playAreaPlay();
                }
            }
        }
        else
        {
            GameObject Sound_Object = GameObject.Find("forSound");
            if (Sound_Object)
            {
                BGSound bs = Sound_Object.GetComponent<BGSound>();
                if (bs)
                {
                    bs.bgStop();
                    bs.playAreaStop();
                }
            }
        }
    }

    void VolumeONOFF1()
    {
        // Same rule for soundImage1: 1 stops the engine sound, and any other value starts it.
        int val1 = PlayerPrefs.GetInt("soundImage1");
        if (val1 != 1)
        {
            GameObject Sound_Object = GameObject.Find("forSound");
            if (Sound_Object)
            {
                BGSound bs = Sound_Object.GetComponent<BGSound>();
                if (bs)
                {
                    bs.StartCarEngineSound();
                }
            }
        }
        else
        {
            GameObject Sound_Object = GameObject.Find("forSound");
            if (Sound_Object)
            {
                BGSound bs = Sound_Object.GetComponent<BGSound>();
                if (bs)
                {
                    bs.StopCarEngineSound();
                }
            }
        }
    }


	void Update(){

		// For example, timer 125 gives 2 and 5 and is shown as 02:05.
		int minutes = timer / 60;
		int seconds = timer % 60;

		time.text = minutes.ToString("00") + ":" + seconds.ToString("00");

	}

	IEnumerator gotimer(){

		while (true) {

			// WaitForSeconds uses scaled time, so the countdown halts while timeScale is 0 after
			// pausing or running out of fuel.
			yield return new WaitForSeconds (1);
			timer--;

			if (timer == 0) {

				// Out of fuel: time freezes, the fuel canvas shows and the car stops. The loop
				// itself keeps running and counts again once a reward restores the timer and a
				// refuel click sets timeScale back to 1.
				Time.timeScale = 0;

				fuelcanvas.enabled = true;

				GameObject Car = GameObject.FindWithTag ("UserCar");

				if (Car) {

					Car.GetComponent<Rigidbody> ().velocity = Vector3.zero;

				}
                AllAudio.SetActive(false);
			}

		}
	}

	public void boosterClick(){
		// The booster can be used once, since no method in this class makes the button
		// interactable again.
		Buster.interactable = false;
		GameObject Car = GameObject.FindWithTag("UserCar");
		DriveMe dm = Car.GetComponent<DriveMe>();
		dm.BusterStart ();
	}

    public void Reset123Car()
    {
        ClickSound();
        GameObject Car = GameObject.FindWithTag("UserCar");
        DriveMe dm = Car.GetComponent<DriveMe>();
        dm.ResetCar();
    }

    void ClickSound()
    {
        GameObject Sound_Object = GameObject.Find("forSound");
        if (Sound_Object)
        {
            BGSound bs = Sound_Object.GetComponent<BGSound>();
            if (bs)
            {
                bs.BTEffect();
            }
        }
    }
    public void SettingClick()
    {
        // Opening the panel locks pause, gearing, gas and brake so they can't be pressed while it
        // is shown; closing unlocks them.
        if (set == true)
        {
            Setting.enabled = true;
            settin12.Play();
            pause123.interactable = false;
            gearing123.interactable = false;
            gas123.interactable = false;
            brack123.interactable = false;
            set = false;

        }
        else
        {
            Setting.enabled = false;
            pause123.interactable = true;
            gearing123.interactable = true;
            gas123.interactable = true;
            brack123.interactable = true;
            set = true;

        }
    }
    public void GearingClick()
    {
        // Hides the settings canvas on every gearing tap, whether gearing opens or closes.
        Setting.enabled = false;
        if (gear == true)
        {
            Gearing.enabled = true;
            gearing12.Play();
            pause123.interactable = false;
            setting123.interactable = false;
            gas123.interactable = false;
            brack123.interactable = false;
            gear = false;

        }
        else
        {
            Gearing.enabled = false;
            pause123.interactable = true;
            setting123.interactable = true;
            gas123.interactable = true;
            brack123.interactable = true;
            gear = true;

        }
    }
    public void ABSClick()
    {
        GameObject car = GameObject.FindWithTag("UserCar");
        RCC_CarControllerV3 carcontrol = car.GetComponent<RCC_CarControllerV3>();

        // abs1 is 0 after Start, so the first tap turns ABS off, shows abs1 and raises brake
        // torque to 1500. The next tap turns ABS back on with 1000.
        int val1 = PlayerPrefs.GetInt("abs1");
        if (val1 == 0)
        {

            carcontrol.ABS = false;
            AbsON.texture = abs1;
            PlayerPrefs.SetInt("abs1", 1);
            carcontrol.brakeTorque = 1500;
        }
        else if (val1 == 1)
        {
            carcontrol.ABS = true;
            AbsON.texture = abs2;
            PlayerPrefs.SetInt("abs1", 0);
            carcontrol.brakeTorque = 1000;
        }
    }
    public void TCClick()
    {
        GameObject car = GameObject.FindWithTag("UserCar");
        RCC_CarControllerV3 carcontrol = car.GetComponent<RCC_CarControllerV3>();
        // The first tap after Start turns traction control off and caps maxspeed at 70, and the
        // second turns it back on at 100.
        int val = PlayerPrefs.GetInt("tc0");

        if (val == 0)
        {
            carcontrol.TCS = false;
            TcON.texture = tc2;
            PlayerPrefs.SetInt("tc0", 1);
            carcontrol.maxspeed = 70;
        }
        else
        {
            carcontrol.TCS = true;
            TcON.texture = tc1;
            PlayerPrefs.SetInt("tc0", 0);
            carcontrol.maxspeed = 100;
        }


    }
    public void RearClick()
    {
        // Cycles rear0 through 0, 1, 2 and back to 0, showing FXF, Front and then rear1. A value
        // outside 0 to 2 leaves everything unchanged.
        int val1 = PlayerPrefs.GetInt("rear0");
        if (val1 == 0)
        {
            Rear.texture = FXF;
            PlayerPrefs.SetInt("rear0", 1);
        }
        else if (val1 == 1)
        {
            Rear.texture = Front;
            PlayerPrefs.SetInt("rear0", 2);
        }
        else if (val1 == 2)
        {
            Rear.texture = rear1;
            PlayerPrefs.SetInt("rear0", 0);
        }
    }
    public void AutoClick()
    {
        int val2 = PlayerPrefs.GetInt("auto0");
        // Cycles auto0 through 0, 1, 2 and also writes rear0: 1 with offroad and 0 otherwise. The
        // Rear image is not updated.
        if (val2 == 0)
        {
            Auto.texture = offroad;
            PlayerPrefs.SetInt("auto0", 1);
            PlayerPrefs.SetInt("rear0", 1);
        }
        else if (val2 == 1)
        {
            Auto.texture = none;
            PlayerPrefs.SetInt("auto0", 2);
            PlayerPrefs.SetInt("rear0", 0);
        }
        else if (val2 == 2)
        {
            Auto.texture = auto1;
            PlayerPrefs.SetInt("auto0", 0);
            PlayerPrefs.SetInt("rear0", 0);
        }
    }
    public void RestartClick()
    {
        Time.timeScale = 1;
        Application.LoadLevel("FreeMode");
        // Hands the listener back to "forSound" only when this object still holds one, so the
        // sound object never ends up with two.
        GameObject Sound_Object = GameObject.Find("forSound");
        if (Sound_Object && gameObject.GetComponent<AudioListener>())
        {
            Destroy(gameObject.GetComponent<AudioListener>());
            Sound_Object.AddComponent<AudioListener>();
        }
    }
    public void CancleClick()
    {
        GameObject gos = GameObject.Find("forAdd");
        if (gos)
        {
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            // The ad object's Show_I runs before the ChooseCar scene is loaded; without "forAdd",
            // the scene still changes.
            gss.Show_I();
        }
        Application.LoadLevel("ChooseCar");
    }
    public void RepairClick()

    {
        GameObject Car = GameObject.FindWithTag("UserCar");
        CarDamage2 damage = Car.GetComponent<CarDamage2>();
        damage.RepairCAR();
    }
    public void PlaneClick()
    {
        GameObject Car = GameObject.FindWithTag("UserCar");
        DriveMe dm = Car.GetComponent<DriveMe>();

        dm.PlaneTakeClick();

    }
    public void SettingGearDisable()
    {

        // Reads the static IsFlyCar flag on DriveMe and hides the setting and gearing button
        // images while it is true.
        if (DriveMe.IsFlyCar)
        {
            setting123.image.enabled = false;
            gearing123.image.enabled = false;
        }
        else
        {
            setting123.image.enabled = true;
            gearing123.image.enabled = true;
        }
    }
    public void PauseClick()
    {
        // Freezing time also holds gotimer's countdown, since its waits use scaled time.
        Time.timeScale = 0;
        pause.enabled = true;
    }
    public void HomeClick()
    {
        Time.timeScale = 1;
        Application.LoadLevel("ChooseCar");
        GameObject Sound_Object = GameObject.Find("forSound");
        if (Sound_Object && gameObject.GetComponent<AudioListener>())
        {
            Destroy(gameObject.GetComponent<AudioListener>());
            Sound_Object.AddComponent<AudioListener>();
        }
    }
    public void ResumeClick()
    {
        Time.timeScale = 1;
        pause.enabled = false;
        GameObject Sound_Object = GameObject.Find("forSound");
        // After a resume the listener is already back on "forSound", so it is not added again.
        if (Sound_Object && gameObject.GetComponent<AudioListener>())
        {
            Destroy(gameObject.GetComponent<AudioListener>());
            Sound_Object.AddComponent<AudioListener>();
        }
    }
    public void MoregamesClick()
    {
        Time.timeScale = 1;
        GameObject gos = GameObject.Find("forAdd");
        if (gos)
        {
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            gss.MoreGamesLink();
        }
    }
    public void RateUsClick()
    {
        Time.timeScale = 1;
        GameObject gos = GameObject.Find("forAdd");
        if (gos)
        {
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            gss.RateUsLink();
        }
    }

    public void XFuelClick()
    {
        Time.timeScale = 1;
        StartCoroutine("checkInternetConnection2");
        // Refuel records which refill was asked for: 2 here for the longer one, and 1 in
        // RefuelClick.
        PlayerPrefs.SetInt("Refuel", 2);
    }
    public void RewardXFuel()
    {
        fuelcanvas.enabled = false;
        // 360 seconds, twice the 180 given by RewardFuel and at the start.
        timer = 360;
        AllAudio.SetActive(true);
    }

    public void RefuelClick()
    {
        Time.timeScale = 1;
        StartCoroutine("checkInternetConnection2");
        PlayerPrefs.SetInt("Refuel", 1);
    }
    public void RewardFuel()
    {
        fuelcanvas.enabled = false;
        timer = 180;
        AllAudio.SetActive(true);
    }
    public void NoInternetOk()
    {
        NoInternetCanvas.enabled = false;
        Application.LoadLevel("ChooseCar");
    }
    IEnumerator checkInternetConnection2()
    {
        // Only the request's error decides success. If there is no error, the ad object's Show_R
        // is called; otherwise the no-internet canvas is shown, and its OK button leads to
        // ChooseCar.
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error == null)
        {
            GameObject gos = GameObject.Find("forAdd");
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            gss.Show_R();
        }
        else
        {
            NoInternetCanvas.enabled = true;

        }
    }


   
}
