using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the interstitial ads, for the ad unit that RanManager picks.
/// </summary>
public class GoogleAdmob : MonoBehaviour {

	static public GoogleAdmob ins;
	InterstitialAd interstitial;

	void Awake()
	{
		ins = this;
	}

	public void showAdsGG()
	{
		// RanManager stores its start date on first use; the ad unit is drawn from it.
		RanManager.getInstance ();
#if UNITY_IOS
		string adUnitId = RanManager.getIdIOS ();
#else
		string adUnitId = RanManager.getIDAndroid ();
#endif
		interstitial = new InterstitialAd (adUnitId);
		interstitial.LoadAd (new AdRequest ());
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}
}
