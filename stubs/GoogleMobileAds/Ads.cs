// Stands in for the Google Mobile Ads plug-in: no ad network here; an interstitial is "loaded" by LoadAd and "shown" by being recorded.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}

namespace GoogleMobileAds.Common
{
	public class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		bool loaded;
		public int shown;

		public void CreateInterstitialAd(string adUnitId) => loaded = false;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void ShowInterstitial()
		{
			shown++;
			loaded = false;
		}
		public void DestroyInterstitial() => loaded = false;
	}
}
