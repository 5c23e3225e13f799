/*
 * Contract for a full-screen ad: create by unit id, load, check IsLoaded, show, destroy.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        
        void LoadAd(AdRequest request);
        
        bool IsLoaded();
        
        void ShowInterstitial();
        
        void DestroyInterstitial();
    }
}
