/*
 * Supplies the platform ad client; as written it returns a new Android client on every call.
 */
using AppodealAds.Unity.Android;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
            return new AndroidAppodealClient();
        }
    }
}
