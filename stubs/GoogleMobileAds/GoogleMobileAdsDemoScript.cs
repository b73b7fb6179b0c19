// Stand-in for the ads plug-in's script on "forAdd": it serves no real ads and opens no page; it
// logs what it would show. A rewarded video counts as watched at once and its reward goes to the
// game.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowBannerAds() { Debug.Log("ad: banner shown"); }
	public void HideBannerAds() { Debug.Log("ad: banner hidden"); }
	public void Show_I() { Debug.Log("ad: interstitial shown"); }
	public void MoreGamesLink() { Debug.Log("ad: would open the more games page"); }
	public void RateUsLink() { Debug.Log("ad: would open the rate us page"); }

	/// <summary>The reward is "RewardFuel" when the "Refuel" pref is 1, "RewardXFuel" when it is 2,
	/// sent to "Main Camera" where there is one.</summary>
	public void Show_R()
	{
		Debug.Log("ad: rewarded video shown and watched");
		int refuel = PlayerPrefs.GetInt("Refuel");
		GameObject receiver = GameObject.Find("Main Camera");
		if (receiver != null && (refuel == 1 || refuel == 2))
			receiver.SendMessage(refuel == 1 ? "RewardFuel" : "RewardXFuel", SendMessageOptions.DontRequireReceiver);
	}
}
