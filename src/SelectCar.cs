/*
 * Drives a car selection screen. On start it shows the car model matching the saved "UserCar"
 * index, and every frame it fills the stat labels from the same index. Buttons play a click sound,
 * save the selection, change scenes, or check connectivity before showing an ad through the
 * "forAdd" object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SelectCar : MonoBehaviour {

    public GameObject car1, car2, car3 , car4, car5, car6;
    public static bool cartouch;
    private int _currentID;

    public GameObject showdetails;
    public Text Rate , Speed , Engine , Handeling , Break;
    // Use this for initialization
    void Start () {

        Time.timeScale = 1;

        _currentID = 0;
        int car = PlayerPrefs.GetInt("UserCar");

        // Only indices 0 to 3 are handled, and car5 and car6 are never touched; any other value
        // leaves every model as placed in the scene.
        if (car == 0)
        {
            car1.SetActive(true);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
        }

        else if( car ==1 )
        {
            car1.SetActive(false);
            car2.SetActive(true);
            car3.SetActive(false);
            car4.SetActive(false);
        }

        else if (car == 2)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(true);
            car4.SetActive(false);
        }

        else if( car == 3 )
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(true);
        }

        if (PlayerPrefs.GetInt("ChooseCar") == 1)
        {
            VolumeONOFF();
            VolumeONOFF1();
            // Clearing the flag makes this block run only once each time the flag is set to 1.
            PlayerPrefs.SetInt("ChooseCar" , 0);
        }

    }

    void ShowDetail()
    {
        int car = PlayerPrefs.GetInt("UserCar");
        // Values are fixed strings per index; for example, UserCar 2 gives Speed "250" and
        // Handeling "600", and other indices leave the labels as they were.
        if (car == 0)
        {
            Rate.text = "1000";
            Speed.text = "200";
            Engine.text = "1200";
            Handeling.text = "500";
            Break.text = "300";
        }

        else if (car == 1)
        {
            Rate.text = "1100";
            Speed.text = "210";
            Engine.text = "1500";
            Handeling.text = "300";
            Break.text = "250";
        }

        else if (car == 2)
        {
            Rate.text = "900";
            Speed.text = "250";
            Engine.text = "1100";
            Handeling.text = "600";
            Break.text = "400";
        }

        else if (car == 3)
        {
            Rate.text = "1300";
            Speed.text = "280";
            Engine.text = "1200";
            Handeling.text = "700";
            Break.text = "500";
        }
    }

    void VolumeONOFF()
    {
        PlayerPrefs.GetInt("soundImage");
    }

    void VolumeONOFF1()
    {
        PlayerPrefs.GetInt("soundImage1");
    }


    // Update is called once per frame
    void Update () {
        ShowDetail();
}

void BTSound()
{
    if (PlayerPrefs.GetInt("sound2") != 1)
    {
        GameObject.Find("forSound").GetComponent<BGSound>().BTEffect();
    }
}

    public void getLeftHit()
    {
        BTSound();
        // Start sets _currentID to 0 and this class never changes it, so this saves car 0; the
        // shown model only changes when Start runs again.
        PlayerPrefs.SetInt("UserCar", _currentID);
    }

    public void back()
    {
        BTSound();
        Application.LoadLevel("Splash");
    }

    public void Play()
    {
        BTSound();
        PlayerPrefs.SetInt("SelectLevel", 1);
        Application.LoadLevel("Main");
    }

    public void UnlockCarClick()
    {
        BTSound();
        // The coroutine is started by name, so this string must match the method below.
        StartCoroutine("checkInternetConnection2");
    }

    IEnumerator checkInternetConnection2()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        // A null error is taken to mean the connection works; any error leaves the click without
        // effect.
        if (www.error == null)
        {
            GameObject gos = GameObject.Find("forAdd");
            GoogleMobileAdsDemoScript gss = gos.GetComponent<GoogleMobileAdsDemoScript>();
            gss.Show_R();
        }
    }
}
