// Stand-in for the ad network's plug-in (Google Mobile Ads), not the plug-in itself: an
// interstitial is logged with its ad unit instead of shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Debug.Log("Interstitial ad " + adUnitId);
		}
	}
}
