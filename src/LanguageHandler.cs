/*
 * Runs the language picker. On first launch it stores English as the default, labels its menus,
 * and lets each language button store a new code and relabel at once. Each button handler plays a
 * click sound through the object named forSound, writes its code under Localize_Language, runs
 * ChangeLanguage again and hides the Languages canvas. Other screens read that same key when they
 * start, so the codes here and the table in each script must stay in step.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LanguageHandler : MonoBehaviour {

	public Text Arabic;
	public Text Back;
	public Text ButtonT;
	public Text Controller_Back;
	public Text Brake;
	public Text Chinese_S;
	public Text Chinese_T;
	public Text ChooseController;
	public Text ChooseLanguage;
	public Text Engine;
	public Text English;
	public Text Handle;
	public Text Japanese;
	public Text Joystick;
	public Text Korean;
	public Text Later;
	public Text MoreGame;
	public Text Now;
	public Text Play;
	public Text ChooseCar_Play;
	public Text PlsRateText;
	public Text Rate;
	public Text Spanish;
	public Text Speed;
	public Text Steering;
	public Text TryAgain;
	public Text OK;

	public Canvas Languages;
	// Use this for initialization

	void Start () 
	{
		// LanguageDefault reads 0 only before its first write; setting it to 100 marks the default
		// as done, so English (code 3) is forced once and later choices survive restarts.
		if(PlayerPrefs.GetInt("LanguageDefault")==0)
		{
			PlayerPrefs.SetInt("Localize_Language",3);
			PlayerPrefs.SetInt("LanguageDefault",100);
		}

		ChangeLanguage ();

		// The picker starts hidden, and Languageclick shows it.
		Languages.enabled = false;
	}
	public void Languageclick()
	{
		Languages.enabled = true;
	}
	
	/*Sound Functions*/
	
	public void FindSoundObj()
	{
		// The object is looked up by name on every click; if it is missing or has no BGSound, this
		// throws before the handler saves the new code.
		GameObject BGSoundObj=GameObject.Find("forSound");
		BGSound soundScript=BGSoundObj.GetComponent<BGSound>();
		soundScript.BTEffect();
	}

	public void ChineseSimplifiedClick()
	{
		FindSoundObj ();

		// Code 2 becomes zh-CHS in ChangeLanguage.
		PlayerPrefs.SetInt ("Localize_Language", 2);

		ChangeLanguage ();

		Languages.enabled = false;
	}
	/// <summary>
	/// Stores code 1, which ChangeLanguage turns into "zh-CHT".
	/// </summary>
	public void ChineseTraditionalClick()
	{
		FindSoundObj ();

		PlayerPrefs.SetInt ("Localize_Language", 1);

		ChangeLanguage ();

		Languages.enabled = false;
	}
	public void EnglishClick()
	{
		FindSoundObj ();

		// Code 3 is also the first-launch default set in Start.
		PlayerPrefs.SetInt ("Localize_Language", 3);

		ChangeLanguage ();

		Languages.enabled = false;
	}
	public void JapaneseClick()
	{
		FindSoundObj ();

		// Code 4 becomes ja, 5 becomes ko, 6 becomes es and 7 becomes ar-EG, in the handlers
		// below.
		PlayerPrefs.SetInt ("Localize_Language", 4);

		ChangeLanguage ();

		Languages.enabled = false;
	}
	public void KoreanClick()
	{
		FindSoundObj ();

		PlayerPrefs.SetInt ("Localize_Language", 5);

		ChangeLanguage ();

		Languages.enabled = false;
	}

	public void SpanishClick()
	{
		FindSoundObj ();

		PlayerPrefs.SetInt ("Localize_Language", 6);

		ChangeLanguage ();

		Languages.enabled = false;
	}

	public void ArabicClick()
	{
		FindSoundObj ();

		PlayerPrefs.SetInt ("Localize_Language", 7);

		ChangeLanguage ();

		Languages.enabled = false;
	}

	/// <summary>
	/// The same code table as the mode and level screens; a code outside 1 to 7 leaves the current
	/// culture unchanged.
	/// </summary>
	void ChangeLanguage()
	{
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

		// Unlike the other screens, this runs on every button press, so these labels change
		// language at once.
		Arabic.text = LanguageManager.Instance.GetTextValue("Arabic");
		Back.text = LanguageManager.Instance.GetTextValue("Back");
		// ButtonT reads the key Button; the two back labels share Back, and the two play labels
		// share Play.
		ButtonT.text = LanguageManager.Instance.GetTextValue("Button");
		Controller_Back.text = LanguageManager.Instance.GetTextValue("Back");
		Brake.text = LanguageManager.Instance.GetTextValue("Brake");
		Chinese_S.text = LanguageManager.Instance.GetTextValue("Chinese-S");
		Chinese_T.text = LanguageManager.Instance.GetTextValue("Chinese-T");
		ChooseController.text = LanguageManager.Instance.GetTextValue("ChooseController");
		ChooseLanguage.text = LanguageManager.Instance.GetTextValue("ChooseLanguage");
		Engine.text = LanguageManager.Instance.GetTextValue("Engine");
		English.text = LanguageManager.Instance.GetTextValue("English");
		Handle.text = LanguageManager.Instance.GetTextValue("Handle");
		Japanese.text = LanguageManager.Instance.GetTextValue("Japanese");
		Joystick.text = LanguageManager.Instance.GetTextValue("Joystick");
		Korean.text = LanguageManager.Instance.GetTextValue("Korean");
		Later.text = LanguageManager.Instance.GetTextValue("Later");
		MoreGame.text = LanguageManager.Instance.GetTextValue("MoreGame");
		Now.text = LanguageManager.Instance.GetTextValue("Now");
		Play.text = LanguageManager.Instance.GetTextValue("Play");
		ChooseCar_Play.text = LanguageManager.Instance.GetTextValue("Play");
		PlsRateText.text = LanguageManager.Instance.GetTextValue("PlsRateText");
		Rate.text = LanguageManager.Instance.GetTextValue("Rate");
		Spanish.text = LanguageManager.Instance.GetTextValue("Spanish");
		Speed.text = LanguageManager.Instance.GetTextValue("Speed");
		Steering.text = LanguageManager.Instance.GetTextValue("Steering");
		TryAgain.text = LanguageManager.Instance.GetTextValue("TryAgain");
		OK.text = LanguageManager.Instance.GetTextValue("OK");
	}
}
