// Stand-in for the ad service: shows no ad and only logs the request.
using UnityEngine;

public class AdmobController
{
    public static void ShowInterstitialAdsStatic()
    {
        Debug.Log("interstitial ad requested");
    }
}
