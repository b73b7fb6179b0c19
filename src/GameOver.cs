/*
 * When a level ends, gameover stops the sounds and the player car's engine. It then turns the
 * CareerMode timer into a one-to-three star rating and saves it in PlayerPrefs. It fills the
 * result texts, shows the completion canvas, moves the saved parking place and unlock level on,
 * and freezes time. Start hides that canvas until then.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class GameOver : MonoBehaviour {
    public Text StarText;
    public Text TotalStarText;
    public Text CoinCollectedText;
    public Text TotalCoinCollectedText;
    public Text TotalText;
    public Text TotalScoreText;
    public Canvas levelcompleted;
    int scoresecond;
    public int starscore;
    int totalScore;
    public bool TimeOn;

    public RawImage StarIMG;
    public Texture[] StarT;
    // Use this for initialization
    void Start()
    {
        levelcompleted.enabled = false;
    }
    public void levelUpValueSet()
    {
        int value = PlayerPrefs.GetInt("ParkingPlace");
        // At place 30, neither ParkingPlace nor unlockLevel changes.
        if (value==30)
        {
            return;
        }
        else
        {
            PlayerPrefs.SetInt("ParkingPlace", value + 1);
        }
        int unlock = PlayerPrefs.GetInt("unlockLevel");
        // unlockLevel rises by one only when the next place passes it, e.g. value 4 and unlock 4
        // give unlock 5.
        if (value + 1 > unlock)
        {
            PlayerPrefs.SetInt("unlockLevel", unlock + 1);
        }

    }
    public void gameover()
    {

        GameObject sFX = GameObject.Find("forSound");
        BGSound bGSound = sFX.GetComponent<BGSound>();
        bGSound.StopCarEngineSound();
        bGSound.playAreaStop();

        GameObject userCar = GameObject.FindWithTag("UserCar");
        userCar.GetComponent<RCC_CarControllerV3>().KillEngine();
        
        
        if (TimeOn)
        {
            // With TimeOn the seconds scored are starscore minus the timer; otherwise the timer is
            // used as it is.
            scoresecond = starscore - GetComponent<CareerMode>().timer;
        }
        else
        {
            scoresecond = GetComponent<CareerMode>().timer;
        }


      
            int starplace = PlayerPrefs.GetInt("ParkingPlace");
            string starplaceTostring = string.Empty + starplace;

            // Integer halves set the limits: starscore 120 gives 60 and 30, so up to 60 seconds
            // earns 3 stars, up to 90 earns 2, more earns 1.
            int threeclock = starscore / 2;
            int twoclock = threeclock / 2;
            if (scoresecond <= threeclock)
            {
                // The saved best per place only ever rises, while Stars holds this run's rating.
                if (PlayerPrefs.GetInt("StarScore" + starplaceTostring) < 3)
                {
                    PlayerPrefs.SetInt("StarScore" + starplaceTostring, 3);
                }
                PlayerPrefs.SetInt("Stars", 3);
            }

            else if (scoresecond <= threeclock + twoclock)
            {
                if (PlayerPrefs.GetInt("StarScore" + starplaceTostring) < 2)
                {
                    PlayerPrefs.SetInt("StarScore" + starplaceTostring, 2);
                }
                PlayerPrefs.SetInt("Stars", 2);
            }
            else
            {
                if (PlayerPrefs.GetInt("StarScore" + starplaceTostring) < 1)
                {
                    PlayerPrefs.SetInt("StarScore" + starplaceTostring, 1);
                }
                PlayerPrefs.SetInt("Stars", 1);
            }



        
        // Stars is 1 to 3, so StarT needs at least three textures.
        StarIMG.texture = StarT[PlayerPrefs.GetInt("Stars") - 1];


        StarText.text = PlayerPrefs.GetInt("Stars").ToString() + " x100=";
        TotalStarText.text = (PlayerPrefs.GetInt("Stars") * 100).ToString();

        CoinCollectedText.text = GetComponent<CareerMode>().CurrentCheckPoint.ToString() + " x10=";
        TotalCoinCollectedText.text = (GetComponent<CareerMode>().CurrentCheckPoint * 10).ToString();

        // 2 stars and 5 checkpoints show "7=" here and 250 as the total.
        TotalText.text = (PlayerPrefs.GetInt("Stars") + GetComponent<CareerMode>().CurrentCheckPoint ).ToString()+"=";
       totalScore= PlayerPrefs.GetInt("Stars") * 100 + GetComponent<CareerMode>().CurrentCheckPoint * 10;
        TotalScoreText.text = totalScore.ToString();
        levelcompleted.enabled = true;
        // This runs after ParkingPlace was read, so the star key above used the finished place.
        levelUpValueSet();
        Time.timeScale = 0;
            }
}
