/*
 * Static entry point to the ad SDK: each method passes its arguments to one IAppodealAdsClient and
 * returns that client's answer. The client comes from AppodealAdsClientFactory on the first call
 * of any method and is then kept in a static field for all later calls. Ad types are bit flags, so
 * 1 | 2 = 3 names both the interstitial and the bottom banner.
 */
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        /// <summary>
        /// Ad types, as bit flags that can be combined with |.
        /// </summary>
        public const int INTERSTITIAL = 1;
        /// <summary>
        /// Combined with INTERSTITIAL as 1 | 2 = 3, one initialize, show or isLoaded call covers
        /// both types.
        /// </summary>
        public const int BANNER_BOTTOM = 2;

        private static IAppodealAdsClient client;

        // The platform's client, taken once from the factory and kept.
        private static IAppodealAdsClient getInstance()
        {
            // Every public method goes through here, so whichever is called first creates the
            // client, and all later calls reuse it.
            if (client == null)
            {
                client = AppodealAdsClientFactory.GetAppodealAdsClient();
            }
            return client;
        }

        public static void initialize(string appKey, int adTypes)
        {
            getInstance().initialize(appKey, adTypes);
        }

        public static bool show(int adTypes)
        {
            return getInstance().show(adTypes);
        }

        public static bool isLoaded(int adTypes)
        {
            return getInstance().isLoaded(adTypes);
        }

        public static void setLogging(bool logging)
        {
            getInstance().setLogging(logging);
        }

        public static void disableLocationPermissionCheck()
        {
            getInstance().disableLocationPermissionCheck();
        }
    }
}
