// Stand-in for the ad service: it shows nothing and keeps a list of what it was asked to show.
using System.Collections.Generic;

public class AdManager
{
    public static readonly AdManager Instance = new AdManager();
    public readonly List<string> asked = new List<string>();

    public void ShowBannerAd() { asked.Add("Banner"); }
    public void ShowBannerAdObject() { asked.Add("BannerObject"); }
    public void ShowInterstitialAd() { asked.Add("Interstitial"); }
    public void ShowUnityAd(string placement, bool rewarded) { asked.Add("Unity:" + placement + (rewarded ? ":rewarded" : "")); }
}
