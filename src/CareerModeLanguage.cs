/*
 * Fills the career-mode screen's labels with localized text once, when the scene starts. It reads
 * the stored language code, switches the shared LanguageManager to the matching culture, and only
 * then reads each label's text by key. Several labels share a key, such as Home and Restart on the
 * game-over, pause, score and time-up panels.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class CareerModeLanguage : MonoBehaviour {

	public Text GameOver;
	public Text Restart;
	public Text Home;
	public Text MOREGAME;
	public Text RATEUS_GAMEOVER;
	public Text NoInternet;
	public Text OK;
	
	public Text Pause;
	public Text Resume;
	public Text Home_Pause;
	public Text Restart_Pause;
	public Text MoreGame_Pause;

	public Text ChooseLevel;
	public Text YourScore;
	public Text Back;

	public Text Level;
	public Text Ok;
	public Text Next;
	public Text Restart_Score;
	public Text Home_Score;

	public Text Timesup;
	public Text Home_timesup;
	public Text Restart_timesup;
	public Text Chooselevel_timesup;

	public Text Star;
	public Text CollectedCoin;
	public Text Total;	

	public Text TimeText;
	public Text CheckPointsText;

	void Start () 
	{
		ChangeLanguage ();
	}

	void ChangeLanguage()
	{

		// Codes 2 to 7 map to simplified Chinese, British English, Japanese, Korean, Spanish and
		// Egyptian Arabic. An unset key reads 0, and any code outside 1 to 7 leaves the manager's
		// current language in place.
		if(PlayerPrefs.GetInt("Localize_Language")==1)
		{
			// Code 1 maps to "zh-CHT", as LanguageHandler stores it from its traditional Chinese
			// button, so the two files must be changed together.
			LanguageManager.Instance.ChangeLanguage("zh-CHT");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==2)
		{
			LanguageManager.Instance.ChangeLanguage("zh-CHS");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==3)
		{
			LanguageManager.Instance.ChangeLanguage("en-GB");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==4)
		{
			LanguageManager.Instance.ChangeLanguage("ja");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==5)
		{
			LanguageManager.Instance.ChangeLanguage("ko");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==6)
		{
			LanguageManager.Instance.ChangeLanguage("es");
		}
		else if(PlayerPrefs.GetInt("Localize_Language")==7)
		{
			LanguageManager.Instance.ChangeLanguage("ar-EG");
		}

		// These lookups run only from Start, so a language picked later shows here only after the
		// scene starts again; every Text field must be assigned or the assignment throws.
		GameOver.text = LanguageManager.Instance.GetTextValue("GameOver");
		Restart.text = LanguageManager.Instance.GetTextValue("Restart");
		Home.text = LanguageManager.Instance.GetTextValue("Home");
		MOREGAME.text = LanguageManager.Instance.GetTextValue("MOREGAME");
		// The field name differs from its key: this label reads RateUs.
		RATEUS_GAMEOVER.text = LanguageManager.Instance.GetTextValue("RateUs");
		NoInternet.text = LanguageManager.Instance.GetTextValue("NOINTERNET");
		OK.text = LanguageManager.Instance.GetTextValue("OK");
		
		Pause.text = LanguageManager.Instance.GetTextValue("PAUSE");
		Resume.text = LanguageManager.Instance.GetTextValue("RESUME");
		Home_Pause.text = LanguageManager.Instance.GetTextValue("Home");
		Restart_Pause.text = LanguageManager.Instance.GetTextValue("Restart");
		MoreGame_Pause.text = LanguageManager.Instance.GetTextValue("MOREGAME");

		ChooseLevel.text = LanguageManager.Instance.GetTextValue("CHOOSELEVEL");
		YourScore.text = LanguageManager.Instance.GetTextValue("YOURSCORE");
		Back.text = LanguageManager.Instance.GetTextValue("Back");

		Level.text = LanguageManager.Instance.GetTextValue("Level");
		// Ok and OK are separate labels that both read the OK key.
		Ok.text = LanguageManager.Instance.GetTextValue("OK");
		Next.text = LanguageManager.Instance.GetTextValue("NEXT");
		Restart_Score.text = LanguageManager.Instance.GetTextValue("Restart");
		Home_Score.text = LanguageManager.Instance.GetTextValue("Home");

		// The time-up panel repeats keys already used by the game-over and level panels.
		Timesup.text = LanguageManager.Instance.GetTextValue("TIMESUP");
		Home_timesup.text = LanguageManager.Instance.GetTextValue("Home");
		Restart_timesup.text = LanguageManager.Instance.GetTextValue("Restart");
		Chooselevel_timesup.text = LanguageManager.Instance.GetTextValue("CHOOSELEVEL");

		Star.text = LanguageManager.Instance.GetTextValue("STAR");
		CollectedCoin.text = LanguageManager.Instance.GetTextValue("COLLECTEDCOIN");
		Total.text = LanguageManager.Instance.GetTextValue("TOTAL");

		// The time and checkpoint labels read uppercase keys, TIME and CHECKPOINTS, which must
		// match the localization file exactly.
		TimeText.text = LanguageManager.Instance.GetTextValue("TIME");
		CheckPointsText.text = LanguageManager.Instance.GetTextValue("CHECKPOINTS");
	}
}
