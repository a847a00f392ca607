// Stand-in for the ad service, which cannot be had here: it shows no ad and prints that one was
// shown. A reward video is ready, and is watched to the end, unless the host says otherwise.
using System;

public class AdsControl
{
    public static AdsControl Instance = new AdsControl();
    public bool rewardAvailable = true;
    public bool rewardWatched = true;

    public bool GetRewardAvailable() { return rewardAvailable; }
    // Calls back only when the video was watched to the end, not when it was skipped or closed.
    public void ShowRewardVideo(Action onWatched) { Console.WriteLine("Ads: reward video shown"); if (rewardWatched) onWatched(); }
    public void showAds() { Console.WriteLine("Ads: ad shown"); }
}
