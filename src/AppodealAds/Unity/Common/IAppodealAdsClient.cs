namespace AppodealAds.Unity.Common
{
    public interface IAppodealAdsClient
    {
        /// <summary>
        /// The calls the Appodeal API hands on to the platform's ad SDK.
        /// </summary>
        void initialize(string appKey, int adTypes);
        bool show(int adTypes);
        bool isLoaded(int adTypes);
        void setLogging(bool logging);
        void disableLocationPermissionCheck();
    }
}
