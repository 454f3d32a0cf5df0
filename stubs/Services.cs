// Stand-ins for Google Analytics and AdMob: they only log. No service is called, no ad is shown.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
    public void LogScreen (string title) {
        Debug.Log("Analytics: screen " + title);
    }
}

public class AdmobAd {
    static AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance () {
        return instance;
    }

    public void LoadInterstitialAd () {
        Debug.Log("Ads: interstitial requested");
    }
}
