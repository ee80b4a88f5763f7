using UnityEngine;

/// <summary>
/// Interstitials and rewarded videos. Ads are initialised by UnityAdsExample; the rewarded video
/// outcomes reach UnityAdsEventListener, registered here once.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	public override void Awake ()
	{
		base.Awake ();
		if (Instance == this) {
			UnityAdsEventListener.SetListeners ();
		}
	}

	public void DisplayAd ()
	{
		ShowInterstitial ();
	}

	public void ShowMopubAdOnLevelEnd ()
	{
		ShowInterstitial ();
	}

	public void RequestForMopubAd ()
	{
		Debug.Log ("Interstitial requested");
	}

	public void ShowRewardedVideo ()
	{
		UnityAdsHelper.ShowRewardedAd ();
	}

	void ShowInterstitial ()
	{
		// A purchase removes the interstitials.
		if (UserPrefs.isIgnoreAds) {
			return;
		}
		Constants.AdsCounter++;
		Debug.Log ("Interstitial shown: " + Constants.AdsCounter);
	}
}
