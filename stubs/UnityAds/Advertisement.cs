// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here: no ad is ever ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
            Debug.Log("Unity Ads: initialized for " + gameId);
        }

        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads: ad shown");
        }
    }
}
