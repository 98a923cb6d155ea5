/*
 * Logs the named Play, Retry and Home events to Firebase Analytics. The instance that woke last is
 * kept in a static field, so other scripts can reach it without a reference.
 */
using Firebase.Analytics;
using UnityEngine;

public class fa : MonoBehaviour
{
    public static fa instance;

    private void Awake()
    {
        // Each Awake overwrites the static reference.
        instance = this;
    }

    public void FirebasePlay()
    {
        FirebaseAnalytics.LogEvent("Play");
    }

    public void FirebaseRetry()
    {
        FirebaseAnalytics.LogEvent("Retry");
    }

    public void FirebaseHome()
    {
        FirebaseAnalytics.LogEvent("Home");
    }
}
