// Stand-in for the ad service: it shows no ad and only logs what the game asks for.
using UnityEngine;

public class Admanager
{
    public static Admanager Instance = new();

    public void showInter()
    {
        Debug.Log("Ad: interstitial");
    }

    public void showBanner()
    {
        Debug.Log("Ad: banner");
    }

    public void delleteBanner()
    {
        Debug.Log("Ad: banner deleted");
    }
}
