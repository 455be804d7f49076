// Stand-in for Firebase Analytics (Firebase.Analytics). There is no analytics service here: each
// event is logged.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            UnityEngine.Debug.Log("Analytics event: " + name);
        }
    }
}
