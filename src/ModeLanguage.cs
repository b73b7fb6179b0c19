/*
 * Fills the mode-selection screen's four labels with localized text when the scene starts. It
 * first switches LanguageManager by the stored Localize_Language code, using the same table as the
 * other language scripts, and then reads each label by key.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class ModeLanguage : MonoBehaviour {

	public Text Back;
	public Text FreeMode;
	public Text CareerMode;
	public Text ModeText;

	void Start () 
	{
		ChangeLanguage ();
	}

	void ChangeLanguage()
	{
		// An unset or unknown code skips every branch and keeps the manager's current culture.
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

		// This must come after the switch above, or the labels read the previous language.
		FreeMode.text = LanguageManager.Instance.GetTextValue("FreeMode");
		Back.text = LanguageManager.Instance.GetTextValue("Back");
		CareerMode.text = LanguageManager.Instance.GetTextValue("CareerMode");
		ModeText.text = LanguageManager.Instance.GetTextValue("ModeText");
	}
}
