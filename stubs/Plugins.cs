// Stand-ins for the game's plug-ins: the video ad service, the ad networks, the native share and LeanTween's
// rectangle. No ad, share or network is reached: each call is logged, and the banner's state is kept.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string appId, bool testMode)
        {
            initialized = true;
            Host.Log("Advertisement.Initialize " + appId);
        }

        public static bool isReady() => initialized;
        public static void Show() => Host.Log("Advertisement.Show: video ad shown");
    }
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public bool BannerShown;

    public void ShowSmartBannerAtTop()
    {
        BannerShown = true;
        Host.Log("AdsManager: banner shown at top");
    }

    public void HideBanner()
    {
        BannerShown = false;
        Host.Log("AdsManager: banner hidden");
    }

    public void ShowInterstitial() => Host.Log("AdsManager: interstitial shown");
    public void ShowHeyzappadd() => Host.Log("AdsManager: Heyzap ad shown");
}

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Host.Log("SocialNetworks.ShareURL " + title + " " + url);
}

/// <summary>A rectangle whose rect the GUI draws with; written from its callers.</summary>
public class LTRect
{
    public Rect rect;
    public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}
