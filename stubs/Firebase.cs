// Stand-in for Firebase Analytics, an analytics service: the events are kept in memory, in the
// order logged, and sent nowhere.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly List<string> events = new List<string>();
        public static void LogEvent(string name) => events.Add(name);
    }
}
