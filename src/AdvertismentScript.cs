/*
 * Keeps one ad manager alive across scene loads and wraps the Appodeal calls other scripts use.
 * Start sets up the singleton, initializes interstitial and bottom-banner ads, and shows the
 * banner. ShowInterstitial, isInterstitialLoaded and ShowBanner pass straight to Appodeal for
 * those two ad types.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;


public class AdvertismentScript : MonoBehaviour
{

    protected static AdvertismentScript _instance;

    public static AdvertismentScript Instance
    {
        get
        {
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {

        // The first instance becomes the shared one and survives scene changes, so initialization
        // runs once.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            // A second copy from reloading the scene is removed and starts nothing.
            Destroy(gameObject);
            return;
        }

        var APP_KEY = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(APP_KEY, Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM);

        Appodeal.setLogging(true);

        ShowBanner();
    }
    
    public void ShowInterstitial()
    {
        Appodeal.show(Appodeal.INTERSTITIAL);       
    }

    

    public bool isInterstitialLoaded()
    {
        return Appodeal.isLoaded(Appodeal.INTERSTITIAL);
    }

    public bool ShowBanner()
    {
        return Appodeal.show(Appodeal.BANNER_BOTTOM);
    }
}
