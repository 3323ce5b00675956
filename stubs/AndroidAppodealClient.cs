// A stand-in for the Appodeal SDK for Android, not the real thing: no ad network. An initialized
// type counts as loaded, and only such a type is shown: kept in Shown, printed while logging.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android;

public class AndroidAppodealClient : IAppodealAdsClient
{
    public static int AdTypes;
    public static bool Logging;
    public static readonly List<int> Shown = new();

    public void initialize(string appKey, int adTypes)
    {
        AdTypes = adTypes;
    }

    public bool show(int adTypes)
    {
        if (isLoaded(adTypes))
        {
            Shown.Add(adTypes);
            if (Logging)
            {
                Console.WriteLine("Appodeal: ad type " + adTypes + " shown");
            }
        }
        return isLoaded(adTypes);
    }

    public bool isLoaded(int adTypes) => adTypes != 0 && (AdTypes & adTypes) == adTypes;
    public void setLogging(bool logging) => Logging = logging;
    public void disableLocationPermissionCheck() { }
}
