// Stand-in for the ad service (the game's ad glue and Google Mobile Ads): no ad is shown and no reward is granted; each call writes what was asked for.
using System;
using UnityEngine;

public static class Until
{
    public static bool checkShowPanel;
    public static void _showQC() => Console.WriteLine("[ads] a full-screen ad was asked for; there is no ad network, so none is shown");
}

public static class MyAdvertisement
{
    public static void ShowBanner() => Console.WriteLine("[ads] a banner was asked for; there is no ad network, so none is shown");
}

public class MobileRewardVideoAd : MonoBehaviour
{
    public static MobileRewardVideoAd instance;

    void Awake() => instance = this;

    public void ButtonGift() => Console.WriteLine("[ads] a rewarded video was asked for; there is no ad network, so no reward is granted");
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
