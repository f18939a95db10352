/*
 * Routes ad, Google+ and sharing calls to Services through a singleton that is looked up in the
 * scene on first use. Interstitials show only while the AdsRemoved preference is 0, and RemoveAds
 * sets it to 1.
 */
using UnityEngine;

public class DaldaLorAdsManager : MonoBehaviour
{
	private static DaldaLorAdsManager _instance;

	public static DaldaLorAdsManager Instance {
		// If no instance is in the scene, this returns null and searches again on the next call.
		get { return _instance ?? (_instance = FindObjectOfType<DaldaLorAdsManager>()); }
	}

	public void RemoveAds() { PlayerPrefs.SetInt(GameEnums.AdsRemoved, 1); }

	public void ShowAd(GameState state)
	{
		if (PlayerPrefs.GetInt(GameEnums.AdsRemoved) == 0) {
			Services.ShowInterstitial(state.ToString());
		}
	}

	public void HideGplus() { Services.HideGplusButton(); }
	public void Share() { Services.FacebookShare(); }
}
