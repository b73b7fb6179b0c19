/*
 * Resets time scale, hides banner ads through forAdd if present, and loads CareerMode or FreeMode
 * by the CareerMode pref with activation held back. StartCounter fills LevelSCR and the text one
 * step per 0.1 seconds; after 100 steps, about ten seconds, the loaded scene may activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loading : MonoBehaviour
{

	public Image LevelSCR;
	
	AsyncOperation loadOperation;
	
	private float	 COUNTER;
	
	public Text countertxt;
	
	// Use this for initialization
	void Start () 
	{

		Time.timeScale = 1;

		GameObject g = GameObject.Find ("forAdd");		
		if (g) 
		{
			GoogleMobileAdsDemoScript b = g.GetComponent<GoogleMobileAdsDemoScript> ();
			b.HideBannerAds();
		}


		if(PlayerPrefs.GetInt("CareerMode") == 1)
		{
			loadOperation = Application.LoadLevelAsync("CareerMode");			
		}
		else
		{
			loadOperation = Application.LoadLevelAsync("FreeMode");						
		}

		loadOperation.allowSceneActivation = false;
		StartCoroutine("StartCounter");
	}

	IEnumerator StartCounter ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			COUNTER++;
			LevelSCR.fillAmount = COUNTER/100 ; 	
			countertxt.text = COUNTER.ToString();
			if(COUNTER >= 100 )
			{
				StopCoroutine("StartCounter");
				loadOperation.allowSceneActivation = true;
			}
		}

	}
}
