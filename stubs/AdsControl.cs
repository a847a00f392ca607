// Stand-in for the ad service, which cannot be had here: it shows no ad and prints that one was
// shown. A reward video is ready unless the host says none is.
using System;

public class AdsControl
{
    public static AdsControl Instance = new AdsControl();
    public bool rewardAvailable = true;

    public bool GetRewardAvailable() { return rewardAvailable; }
    public void ShowRewardVideo() { Console.WriteLine("Ads: reward video shown"); }
    public void showAds() { Console.WriteLine("Ads: ad shown"); }
}
