// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown here; an
// initialized service is ready, and showing an ad prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => Debug.Log("Advertisement: an ad was shown");
    }
}
