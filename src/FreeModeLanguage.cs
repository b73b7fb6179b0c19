/*
 * Fills the free-mode screen's labels with localized text once, at start. The stored
 * Localize_Language code picks a culture on LanguageManager, and then each label is read by key.
 * The code-to-culture table has to match the other language scripts and the codes that
 * LanguageHandler stores.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class FreeModeLanguage : MonoBehaviour {

	public Text NoFuelText;
	public Text RATEUS;
	public Text REFUEL;
	public Text TwoXFuel;
	public Text HelpUs;
	public Text ClicktoContinue;
	public Text DoubleFuel;

	public Text GameOver;
	public Text Restart;
	public Text Home;
	public Text MOREGAME;
	public Text RATEUS_GAMEOVER;
	public Text NoInternet;

	public Text Pause;
	public Text Resume;
	public Text Home_Pause;
	public Text Restart_Pause;
	public Text MoreGame_Pause;

	public Text TimeText;

	void Start () 
	{
		ChangeLanguage ();
	}

	void ChangeLanguage()
	{
		
		// A missing or unknown code skips the switch, so labels come out in whatever language the
		// manager already holds.
		if(PlayerPrefs.GetInt("Localize_Language")==1)
		{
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

		// The fuel-panel keys are mixed case and must match the localization file exactly.
		NoFuelText.text = LanguageManager.Instance.GetTextValue("NoFuelText");
		RATEUS.text = LanguageManager.Instance.GetTextValue("RateUs");
		REFUEL.text = LanguageManager.Instance.GetTextValue("Refuel");
		// The key is 2XFuel, starting with a digit, unlike the field name TwoXFuel.
		TwoXFuel.text = LanguageManager.Instance.GetTextValue("2XFuel");
		HelpUs.text = LanguageManager.Instance.GetTextValue("HelpUs");
		ClicktoContinue.text = LanguageManager.Instance.GetTextValue("ClicktoContinue");
		DoubleFuel.text = LanguageManager.Instance.GetTextValue("DoubleFuel");
		
		// The game-over and pause panels read the same keys as the career-mode screen, so one
		// entry changes both screens.
		GameOver.text = LanguageManager.Instance.GetTextValue("GameOver");
		Restart.text = LanguageManager.Instance.GetTextValue("Restart");
		Home.text = LanguageManager.Instance.GetTextValue("Home");
		MOREGAME.text = LanguageManager.Instance.GetTextValue("MOREGAME");
		RATEUS_GAMEOVER.text = LanguageManager.Instance.GetTextValue("RateUs");
		NoInternet.text = LanguageManager.Instance.GetTextValue("NOINTERNET");
		
		Pause.text = LanguageManager.Instance.GetTextValue("PAUSE");
		Resume.text = LanguageManager.Instance.GetTextValue("RESUME");
		Home_Pause.text = LanguageManager.Instance.GetTextValue("Home");
		Restart_Pause.text = LanguageManager.Instance.GetTextValue("Restart");
		MoreGame_Pause.text = LanguageManager.Instance.GetTextValue("MOREGAME");

		// Read last, after the language switch at the top.
		TimeText.text = LanguageManager.Instance.GetTextValue("TIME");
	}
}
