// Plain stand-in for the ad service: it shows nothing and only says what it was asked.
using UnityEngine;

public class AppodealDemo : MonoBehaviour
{
    public static AppodealDemo instance;

    void Awake() => instance = this;

    public void ShowBanner() => Engine.Print("[ad] ShowBanner");
    public void HideBanner() => Engine.Print("[ad] HideBanner");
    public void showInterstitial() => Engine.Print("[ad] showInterstitial");
}
