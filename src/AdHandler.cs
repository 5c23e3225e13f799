using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Kept across scenes, one only. Loads an interstitial and shows it to players without the premium
/// version.
/// </summary>
public class AdHandler : MonoBehaviour {

	public string interstitialAdUnitId;

	internal IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		if(Utils.Advertisements.adHandlerSpawned) {
			Destroy(gameObject);
			return;
		}
		Utils.Advertisements.adHandlerSpawned = true;
		DontDestroyOnLoad(gameObject);

		interstitial = new InterstitialClient();
		RequestInterstitial();
	}

	void RequestInterstitial() {
		interstitial.CreateInterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	/// <summary>
	/// Shows a loaded interstitial unless the premium version is active, then loads the next.
	/// </summary>
	public void CheckForInterstitial() {
		if(Utils.premiumVersion || !interstitial.IsLoaded())
			return;
		interstitial.ShowInterstitial();
		RequestInterstitial();
	}
}
