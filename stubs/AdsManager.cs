// A plain stand-in for the game's ad service, which is not rebuilt here. No ad network is reached:
// an interstitial closes at once, and when exitAds is set its closing quits the game.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public bool exitAds;

    public void ShowInterstitial()
    {
        if (exitAds)
            Application.Quit();
    }
}
