// Plain stand-in for the ad plugin: there is no ad network here, so no ad is shown; a request for an
// interstitial is only logged.
using UnityEngine;

public class AdmobAd
{
    static AdmobAd instance;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    public void LoadInterstitialAd(bool value) => Debug.Log("AdmobAd: interstitial asked for");
}
