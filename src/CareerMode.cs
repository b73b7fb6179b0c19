/*
 * Runs the career-mode driving scene: it picks a level from stored preferences, places the chosen
 * car at that level's start, shows that level's checkpoint group and runs a clock that counts up
 * or down. Start resets the per-session drive toggles and routes audio, then either opens the
 * level chooser or calls Levels, which ends paused on the target card until TargetOKClick restores
 * time. PlayerPrefs is the shared state: ParkingPlace holds the level number, unlockLevel and the
 * StarScore keys feed the chooser, and the toggle keys hold the ABS, traction, drive and auto
 * button states. Car buttons reach the car through the object tagged UserCar, and scene changes go
 * through Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

public class CareerMode : MonoBehaviour
{
    public Canvas Setting;
    public Canvas Gearing;
    public Canvas PlayAreaCanvas;
    public Canvas pause;
    public Canvas GameoverCanvas;
    public Canvas TargetCanvas;
    public Canvas NoInternetCanvas;
    public Canvas ChooseLevelCanvas;
    public Canvas TimesUpCanvas;

    public RawImage AbsON;
    public RawImage TcON;
    public RawImage Rear;
    public RawImage Auto;

    public Texture abs1;
    public Texture abs2;
    public Texture tc1;
    public Texture tc2;
    public Texture rear1;
    public Texture FXF;
    public Texture Front;
    public Texture auto1;
    public Texture none;
    public Texture offroad;

    /// <summary>
    /// Toggle flags for the settings and gearing panels: true means the panel is closed and the
    /// next click opens it. Start sets both to true.
    /// </summary>
    bool set;
    bool gear;

    public Animation settin12;
    public Animation gearing12;

    public RawImage[] StarImg;
    public Texture[] StarSetImg;
    public RawImage[] LockImg;

    public Button pause123;
    public Button gas123;
    public Button brack123;
    public Button setting123;
    public Button gearing123;

    public Text time;
    /// <summary>
    /// Clock value in whole seconds, read by Update for display. Levels overwrites this default for
    /// every level from 1 to 30.
    /// </summary>
    public int timer = 180;

    public Text CheckPointText;
    public Text TargetSentenceText;
    public Text LevelNumberText;
    /// <summary>
    /// Current level number, copied from the ParkingPlace preference in Levels. It is 1-based, so
    /// level n uses LevelCP[n - 1] and the text key "Leveln".
    /// </summary>
    int LevelNo;
    public Transform LevelCheckPoints;
    /// <summary>
    /// Checkpoint groups in level order, filled by CheckPoints so that index 0 is the child named
    /// Level1.
    /// </summary>
    [HideInInspector]
    public List<Transform> LevelCP;
    [HideInInspector]
    public List<Transform> CurrentCP;
    /// <summary>
    /// Only read here, to build the "current/target" checkpoint text in TargetOKClick.
    /// </summary>
    public int CurrentCheckPoint;
    public int TargetCP;

    public Button Buster;
    public RawImage steer;
    public RawImage left;
    public RawImage right;
    public GameObject Joystick;
    public GameObject[] UserCar;
    /// <summary>
    /// Index into UserCar, read from the UserCar preference in Start. It must lie inside the
    /// UserCar array or every car placement in Levels throws.
    /// </summary>
    int carIndex = 0;

    void Start()
    {
        // GetInt returns 0 for a missing key, so this branch runs only until the marker is
        // written. It unlocks level 1 once and stores 100 so later loads skip it.
        if (PlayerPrefs.GetInt("1234567") == 0)
        {
            PlayerPrefs.SetInt("unlockLevel", 1);
            PlayerPrefs.SetInt("1234567", 100);
        }
        carIndex = PlayerPrefs.GetInt("UserCar");

        // These toggle keys are forced back to 0 on every scene load, so the ABS, traction, drive
        // and auto buttons always restart from their first state here, whatever was stored before.
        PlayerPrefs.SetInt("auto0", 0);
        PlayerPrefs.SetInt("tc0", 0);
        PlayerPrefs.SetInt("abs1", 0);
        PlayerPrefs.SetInt("rear0", 0);

        PlayerPrefs.SetInt("plane", 0);

        set = true;
        gear = true;

        pause.enabled = false;
        TargetCanvas.enabled = false;
        GameoverCanvas.enabled = false;
        NoInternetCanvas.enabled = false;
        TimesUpCanvas.enabled = false;

        GameObject go = GameObject.Find("forSound");
        if (go != null)
        {
            // Moves the audio listener from the forSound object onto this object while the scene
            // runs. ChooseLevelClick and HomeClick move it back before leaving.
            Destroy(go.GetComponent<AudioListener>()); gameObject.AddComponent<AudioListener>();
            BGSound bgScript = go.GetComponent<BGSound>();
            if (bgScript != null)
            {

                bgScript.bgStop();
                bgScript.playAreaPlay();
            }
        }

        // CheckPoints must run before Levels, because Levels reaches FindCheckPoints, which
        // indexes the LevelCP list built here.
        CheckPoints();
        VolumeONOFF();
        VolumeONOFF1();
        ChooseControl();
        Joystick.SetActive(false);

        // The flag is set by ChooseLevelClick before it reloads this scene. It is cleared at once
        // so that a later reload without that click goes straight into play.
        if (PlayerPrefs.GetInt("SelectLevelClick") == 1)
        {
            setLockTexture();
            setStars();
            PlayAreaCanvas.enabled = false;
            ChooseLevelCanvas.enabled = true;
            // Time is frozen while the chooser is shown. LevelNumber then starts a level, and that
            // level's target card keeps time frozen until TargetOKClick.
            Time.timeScale = 0f;
            PlayerPrefs.SetInt("SelectLevelClick", 0);
        }
        else
        {
            Levels();
            PlayAreaCanvas.enabled = true;
            ChooseLevelCanvas.enabled = false;
        }
        // Both branches above leave Time.timeScale at 0, and WaitForSeconds runs on scaled time,
        // so the banner only appears after the game is unpaused.
        StartCoroutine("DisplayAds");
    }

    IEnumerator DisplayAds()
    {
        yield return new WaitForSeconds(0.3f);
        GameObject go = GameObject.Find("forAdd");
        if (go != null)
        {
            // Only the forAdd object is null-checked. The component is used as found.
            GoogleMobileAdsDemoScript adScript = go.GetComponent<GoogleMobileAdsDemoScript>();
            adScript.ShowBannerAds();
        }
    }

    void setLockTexture()
    {
        // Hides the lock icon for levels 1 to unlockLevel. LockImg needs at least that many
        // entries. For example, with unlockLevel 4 the entries at index 0 to 3 are hidden.
        int Level = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < Level; i++)
        {
            LockImg[i].enabled = false;
        }
    }
    void setStars()
    {
        int Level = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < Level; i++)
        {
            // Star keys are 1-based, so StarScore1 belongs to StarImg[0]. The stored count picks a
            // texture directly, so it must be a valid index into StarSetImg, with 0 meaning the
            // first texture.
            int SetStarNo = PlayerPrefs.GetInt("StarScore" + (i + 1));
            StarImg[i].texture = StarSetImg[SetStarNo ];
        }
    }

    public void ChooseControl()
    {
        // Passes the stored controller choice to RCC_MobileButtons, then forces the steering and
        // arrow images on. It disables the gas and brake Button components, not their graphics.
        // RepairClick calls this again after a repair.
        PlayAreaCanvas.GetComponent<RCC_MobileButtons>().ChangeController(PlayerPrefs.GetInt("Input_Controllers"));
        steer.enabled = true;
        left.enabled = true;
        right.enabled = true;
        gas123.enabled = false;
        brack123.enabled = false;
    }
    void VolumeONOFF()
    {
        // Any value other than 1 means the music is on. Both branches first call bgStop, then
        // either start or stop the play-area music.
        int soundState = PlayerPrefs.GetInt("soundImage");
        if (soundState != 1)
        {
            GameObject go = GameObject.Find("forSound");
            if (go != null)
            {
                BGSound bgScript = go.GetComponent<BGSound>();
                if (bgScript != null)
                {
                    bgScript.bgStop();
                    bgScript.playAreaPlay();
                }
            }
        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            if (go != null)
            {
                BGSound bgScript = go.GetComponent<BGSound>();
                if (bgScript != null)
                {
                    bgScript.bgStop();
                    bgScript.playAreaStop();
                }
            }
        }
    }
    void VolumeONOFF1()
    {
        // Same pattern as VolumeONOFF, but the soundImage1 key controls only the car engine sound.
        int soundState = PlayerPrefs.GetInt("soundImage1");
        if (soundState != 1)
        {
            GameObject go = GameObject.Find("forSound");
            if (go != null)
            {
                BGSound bgScript = go.GetComponent<BGSound>();
                if (bgScript != null)
                {
                    bgScript.StartCarEngineSound();
                }
            }
        }
        else
        {
            GameObject go = GameObject.Find("forSound");
            if (go != null)
            {
                BGSound bgScript = go.GetComponent<BGSound>();
                if (bgScript != null)
                {
                    bgScript.StopCarEngineSound();
                }
            }
        }
    }
    void CheckPoints ()
    {
        // GetComponentsInChildren walks the hierarchy in order and includes the LevelCheckPoints
        // object itself. Only names matching the next expected "Level" + l are taken.
        Transform[] childrenPointsT = LevelCheckPoints.GetComponentsInChildren<Transform>();
        LevelCP = new List<Transform>();

        // The counter advances only on a match, so groups must appear in number order. With
        // children ordered Level1, Level3, Level2, the list gets Level1 and Level2, and Level3 is
        // dropped because it came while Level2 was expected.
        int l = 1;
        for (int i = 0; i < childrenPointsT.Length; i++)
        {
            if (childrenPointsT[i].name == "Level" + l)
            {
                LevelCP.Add(childrenPointsT[i]);
                l++;
            }
        }

        // Every group starts hidden. FindCheckPoints later shows only the current level's group.
        for (int i = 0; i < LevelCP.Count; i++)
        {
            LevelCP[i].gameObject.SetActive(false);
        }
    }
    void FindCheckPoints()
    {
        // Requires LevelNo between 1 and LevelCP.Count. A ParkingPlace of 0, as read on a fresh
        // install, would index -1 and throw.
        LevelCP[LevelNo - 1].gameObject.SetActive(true);
    }

    void Levels()
    {
        // Hides the clock until one of the timer coroutines below turns it on again.
        time.transform.parent.gameObject.SetActive(false);
        LevelNo = PlayerPrefs.GetInt("ParkingPlace");
        ChooseLevelCanvas.enabled = false;
        PlayAreaCanvas.enabled = true;
        FindCheckPoints();
        // The two-digit format pads the number, so level 7 shows as "07".
        LevelNumberText.text = LevelNo.ToString("00");
        // Each branch sets the selected car's start pose, the checkpoint target, the clock mode
        // and GameOver's TimeOn flag and star score. Levels 1 to 9 and 26 count up from 0 with
        // gotimer1. The rest count down from their own value with gotimer2. A number outside 1 to
        // 30 matches no branch, so the previous values stay.
        if (LevelNo == 1)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 5;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 200;
        }
        else if (LevelNo == 2)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1554.66f, -282.235f, 230.05f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            TargetCP = 7;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 300;
        }
        else if (LevelNo == 3)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1468.7f, -282.282f, 221.88f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            TargetCP = 9;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 300;
        }
        else if (LevelNo == 4)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1444.94f, -282.296f, 82.39f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 12;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 250;
        }
        else if (LevelNo == 5)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1562.312f, -282.235f, 146.285f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 15;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 280;
        }
        else if (LevelNo == 6)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 5;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 150;
        }
        else if (LevelNo == 7)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 7;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 180;
        }
        else if (LevelNo == 8)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 9;
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 180;
        }
        else if (LevelNo == 9)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1562.312f, -282.235f, 146.285f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 12;
            timer = 0;
            StartCoroutine("gotimer1");

            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 250;
        }
        else if (LevelNo == 10)
        {
            // First countdown level: 80 seconds shows as 01:20 and falls by one each unpaused
            // second. TimeOn true tells GameOver the level is timed.
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 5;
            timer = 80;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 120;
        }
        else if (LevelNo == 11)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1554.66f, -282.235f, 230.05f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            TargetCP = 5;
            timer = 130;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 180;
        }
        else if (LevelNo == 12)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1468.7f, -282.282f, 221.88f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            TargetCP = 5;
            timer = 100;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 180;
        }
        else if (LevelNo == 13)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1444.94f, -282.296f, 82.39f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 7;
            timer = 200;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 400;
        }
        else if (LevelNo == 14)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1562.312f, -282.235f, 146.285f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 7;
            timer = 180;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 350;
        }
        else if (LevelNo == 15)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 10;
            timer = 250;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 400;
        }
        else if (LevelNo == 16)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 9;
            timer = 220;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 400;
        }
        else if (LevelNo == 17)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 8;
            timer = 150;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 400;
        }
        else if (LevelNo == 18)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1562.312f, -282.235f, 146.285f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 15;
            timer = 320;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 19)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1444.94f, -282.296f, 82.39f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 15;
            timer = 320;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 20)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1444.94f, -282.296f, 82.39f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
            TargetCP = 20;
            timer = 280;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 21)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1469.6f, -282.296f, 103.4f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
            TargetCP = 25;
            timer = 310;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 22)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 30;
            timer = 350;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 23)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 30;
            timer = 380;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 24)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 30;
            timer = 380;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 25)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1444.94f, -282.296f, 82.39f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
            TargetCP = 40;
            timer = 400;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 400;
        }
        else if (LevelNo == 26)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 35;
            // This level counts up from 0 like levels 1 to 9, so TimeOn is false.
            timer = 0;
            StartCoroutine("gotimer1");
            GetComponent<GameOver>().TimeOn = false;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 27)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 35;
            timer = 300;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 500;
        }
        else if (LevelNo == 28)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 50;
            timer = 450;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 650;
        }
        else if (LevelNo == 29)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 35;
            timer = 400;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 600;
        }
        else if (LevelNo == 30)
        {
            UserCar[carIndex].transform.localPosition = new Vector3(-1614.9f, -282.244f, 146.32f);
            UserCar[carIndex].transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            TargetCP = 40;
            timer = 450;
            StartCoroutine("gotimer2");
            GetComponent<GameOver>().TimeOn = true;
            GetComponent<GameOver>().starscore = 700 ;
        }
        // Runs after the branch so that the target text uses the current LevelNo. The card then
        // freezes time, which also keeps the clock coroutine waiting until TargetOKClick.
        ChangeTargetText();
        TargetCanvas.enabled = true;
        Time.timeScale = 0f;
    }

    void ChangeTargetText()
    {
        // Values 1 to 7 select a language before the lookup. Any other stored value leaves
        // LanguageManager on its current language.
        if (PlayerPrefs.GetInt("Localize_Language") == 1)
        {
            LanguageManager.Instance.ChangeLanguage("zh-CHT");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 2)
        {
            LanguageManager.Instance.ChangeLanguage("zh-CHS");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 3)
        {
            LanguageManager.Instance.ChangeLanguage("en-GB");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 4)
        {
            LanguageManager.Instance.ChangeLanguage("ja");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 5)
        {
            LanguageManager.Instance.ChangeLanguage("ko");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 6)
        {
            LanguageManager.Instance.ChangeLanguage("es");
        }
        else if (PlayerPrefs.GetInt("Localize_Language") == 7)
        {
            LanguageManager.Instance.ChangeLanguage("ar-EG");
        }

        // Level 12 looks up the key "Level12". The localization data must hold an entry for every
        // level number used.
        string TargetKEY = "Level" + LevelNo;
        TargetSentenceText.text = LanguageManager.Instance.GetTextValue(TargetKEY);
    }

    public void TargetOKClick ()
    {
        // Setting the parent to null moves the car to the scene root, so it no longer moves with
        // its former parent once play starts.
        UserCar[carIndex].transform.parent = null;
        TargetCanvas.enabled = false; 
        // Builds the counter text, for example "00/05" when no checkpoint is reached yet and the
        // target is 5.
        CheckPointText.text = CurrentCheckPoint.ToString("00") + "/" + TargetCP.ToString("00");
        // Restarting time also lets the timer coroutine and the banner wait in DisplayAds go on.
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        // The clock is drawn only while its parent is active. Levels hides it, and the timer
        // coroutines show it.
        if (time.transform.parent.gameObject.activeSelf == true)
        {
            // Splits whole seconds into minutes and seconds: 125 gives 2 and 5, shown as "02:05".
            int mint = timer / 60;
            int sec = timer % 60;
            time.text = mint.ToString("00") + ":" + sec.ToString("00");
        }
    }

    IEnumerator gotimer1()
    {
        time.transform.parent.gameObject.SetActive(true);
        while (true)
        {
            // WaitForSeconds uses scaled time, so the count stops while the pause menu, target
            // card or level chooser holds Time.timeScale at 0.
            yield return new WaitForSeconds(1f);
            timer = timer + 1;
        }
    }

    IEnumerator gotimer2()
    {
        time.transform.parent.gameObject.SetActive(true);
        while (true)
        {
            yield return new WaitForSeconds(1f);
            timer = timer - 1;
            // When the countdown reaches 0, time freezes, the times-up canvas shows and the engine
            // and music stop. The frozen time scale then holds the loop at its next wait.
            if (timer == 0)
            {
                Time.timeScale = 0f;
                TimesUpCanvas.enabled = true;
                // Unlike the other sound lookups in this class, this one uses forSound and its
                // BGSound component without a null check.
                GameObject go = GameObject.Find("forSound");
                BGSound bgScript = go.GetComponent<BGSound>();
                bgScript.StopCarEngineSound();
                bgScript.playAreaStop();
            }
        }
    }

    public void boosterClick()
    {
        // The boost button is disabled after one use. DriveMe makes it clickable again ten
        // seconds later.
        Buster.interactable = false;
        // Each car action looks up the object tagged UserCar again at click time instead of using
        // UserCar[carIndex].
        GameObject car = GameObject.FindWithTag("UserCar");
        DriveMe script = car.GetComponent<DriveMe>();
        script.BusterStart();
    }

    public void Reset123Car()
    {
        // The click sound plays first, then DriveMe resets the car.
        ClickSound();
        GameObject car = GameObject.FindWithTag("UserCar");
        DriveMe script = car.GetComponent<DriveMe>();
        script.ResetCar();
    }
    void ClickSound()
    {
        GameObject go = GameObject.Find("forSound");
        if (go != null)
        {
            BGSound bgScript = go.GetComponent<BGSound>();
            if (bgScript != null)
            {
                bgScript.BTEffect();
            }
        }
    }

    public void SettingClick()
    {
        // When the panel opens, the other HUD buttons are made non-interactive so that only the
        // panel takes input. Closing it makes them interactive again.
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
        // The settings canvas is hidden before the gearing panel toggles, so both panels never
        // show together. The set flag is left as it is.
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
        RCC_CarControllerV3 CarScript = car.GetComponent<RCC_CarControllerV3>();
        // Start resets abs1 to 0, so the first click turns ABS off and raises brake torque to
        // 1500. The next click turns ABS back on with torque 1000 and stores 0 again.
        int absState = PlayerPrefs.GetInt("abs1");
        if (absState == 0)
        {
            CarScript.ABS = false;
            AbsON.texture = abs1;
            PlayerPrefs.SetInt("abs1", 1);
            CarScript.brakeTorque = 1500f;
        }
        else if (absState == 1)
        {
            CarScript.ABS = true;
            AbsON.texture = abs2;
            PlayerPrefs.SetInt("abs1", 0);
            CarScript.brakeTorque = 1000f;
        }

    }
    public void TCClick()
    {
        GameObject car = GameObject.FindWithTag("UserCar");
        RCC_CarControllerV3 CarScript = car.GetComponent<RCC_CarControllerV3>();

        // State 0 turns traction control off and caps maxspeed at 70. Any other stored value takes
        // the else branch, which turns it on with maxspeed 100 and stores 0.
        int tcState = PlayerPrefs.GetInt("tc0");
        if (tcState == 0)
        {
            TcON.texture = tc2;
            PlayerPrefs.SetInt("tc0", 1);
            CarScript.maxspeed = 70f;
            CarScript.TCS = false;
        }
        else
        {
            TcON.texture = tc1;
            PlayerPrefs.SetInt("tc0", 0);
            CarScript.maxspeed = 100f;
            CarScript.TCS = true;
        }
    }

    public void RearClick()
    {
        // Cycles 0 to 1 to 2 and back to 0, showing FXF, Front and rear1 in turn. Only the icon
        // and the stored state change here. The car script is not touched.
        int rearState = PlayerPrefs.GetInt("rear0");
        if (rearState == 0)
        {
            Rear.texture = FXF;
            PlayerPrefs.SetInt("rear0", 1);
        }
        else if (rearState == 1)
        {
            Rear.texture = Front;
            PlayerPrefs.SetInt("rear0", 2);
        }
        else if (rearState == 2)
        {
            Rear.texture = rear1;
            PlayerPrefs.SetInt("rear0", 0);
        }
    }

    public void AutoClick()
    {
        // Cycles 0 to 1 to 2 and back to 0 like RearClick, and also writes rear0. The next
        // RearClick goes on from that value: 1 after the offroad state, 0 after the other two.
        int autoState = PlayerPrefs.GetInt("auto0");
        if (autoState == 0)
        {
            Auto.texture = offroad;
            PlayerPrefs.SetInt("auto0", 1);
            PlayerPrefs.SetInt("rear0", 1);
        }
        else if (autoState == 1)
        {
            Auto.texture = none;
            PlayerPrefs.SetInt("auto0", 2);
            PlayerPrefs.SetInt("rear0", 0);
        }
        else if (autoState == 2)
        {
            Auto.texture = auto1;
            PlayerPrefs.SetInt("auto0", 0);
            PlayerPrefs.SetInt("rear0", 0);
        }
    }

    public void RestartClick()
    {
        // Time must be restored before reloading, because Time.timeScale is global and would stay
        // at 0 in the reloaded scene.
        Time.timeScale = 1f;
        Application.LoadLevel("CareerMode");
    }
    public void ChooseLevelClick()
    {
        Time.timeScale = 1f;
        // Makes the reloaded scene's Start open the level chooser instead of starting ParkingPlace
        // directly.
        PlayerPrefs.SetInt("SelectLevelClick", 1);
        Application.LoadLevel("CareerMode");

        // Application.LoadLevel finishes its load at the end of the frame, so these lines still
        // run here and put the audio listener back on forSound before the scene changes.
        GameObject go = GameObject.Find("forSound");
        if (go != null)
        {
            Destroy(gameObject.GetComponent<AudioListener>());
            go.AddComponent<AudioListener>();
        }

    }
    public void CancleClick()
    {
        GameObject go = GameObject.Find("forAdd");    
        if (go != null)
        {
            GoogleMobileAdsDemoScript adScript = go.GetComponent<GoogleMobileAdsDemoScript>();
            // Calls Show_I on the ad object before loading ChooseCar. The scene load is not made
            // to wait for it.
            adScript.Show_I();
        }
        Application.LoadLevel("ChooseCar");
    }

    public void RepairClick()
    {
        GameObject car = GameObject.FindWithTag("UserCar");
        CarDamage2 script = car.GetComponent<CarDamage2>();
        script.RepairCAR();
        // Reapplies the control layout after the repair, so the steering and arrow images return
        // and the gas and brake buttons are disabled again.
        ChooseControl();
    }
    public void PlaneClick()
    {
        GameObject car = GameObject.FindWithTag("UserCar");
        DriveMe script = car.GetComponent<DriveMe>();
        script.PlaneTakeClick();
    }

    public void SettingGearDisable()
    {
        // Reads the static IsFlyCar flag on DriveMe. It hides only the images of the settings and
        // gearing buttons, not their interactable state.
        if (DriveMe.IsFlyCar == true)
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
        // Freezing time also stops the timer coroutines, because their waits use scaled time.
        Time.timeScale = 0f;
        pause.enabled = true;
    }
    public void HomeClick()
    {
        // Time is restored before leaving, and the audio listener goes back to forSound in the
        // same way as in ChooseLevelClick.
        Time.timeScale = 1f;
        Application.LoadLevel("ChooseCar");
        GameObject go = GameObject.Find("forSound");
        if (go != null)
        {
            Destroy(gameObject.GetComponent<AudioListener>());
            go.AddComponent<AudioListener>();
        }
    }
    public void ResumeClick()
    {
        Time.timeScale = 1f;
        pause.enabled = false;
    }

    public void MoregamesClick()
    {
        Time.timeScale = 1f;
        GameObject go = GameObject.Find("forAdd");
        if (go != null)
        {
            GoogleMobileAdsDemoScript adScript = go.GetComponent<GoogleMobileAdsDemoScript>();
            adScript.MoreGamesLink();
        }
    }

    public void RateUsClick()
    {
        Time.timeScale = 1f;
        GameObject go = GameObject.Find("forAdd");
        if (go != null)
        {
            GoogleMobileAdsDemoScript adScript = go.GetComponent<GoogleMobileAdsDemoScript>();
            adScript.RateUsLink();
        }
    }
    public void NoInternetOk()
    {
        NoInternetCanvas.enabled = false;
        Application.LoadLevel("ChooseCar");
    }



    public void LevelNumber(int CareerLevelNo)
    {
        // ParkingPlace is stored even for a locked level, but play starts only when unlockLevel is
        // at least the chosen number. For example, with unlockLevel 3, tapping 5 stores 5 and
        // leaves the chooser open.
        PlayerPrefs.SetInt("ParkingPlace", CareerLevelNo);
        if (PlayerPrefs.GetInt("unlockLevel") >= CareerLevelNo)
        {
            // Levels hides the chooser, shows the play area and ends on the paused target card.
            Levels();
        }

    }
    public void ChooseLevelBack()
    {
        Application.LoadLevel("Main");
    }

    public void RetryClick()
    {
        // At level 30 the method returns without doing anything. Otherwise it stores one less than
        // the current level number and reloads this scene.
        int NextLevelNo = PlayerPrefs.GetInt("ParkingPlace");
        if (NextLevelNo == 30)
            return;

        PlayerPrefs.SetInt("ParkingPlace", NextLevelNo - 1);
        Application.LoadLevel("CareerMode");
    }
}
