/*
 * Thin wrapper over a GoogleAnalyticsV4 component. The session is opened in Start and closed in
 * OnDestroy, and screen and event logs are passed through unchanged.
 */
using UnityEngine;

public class AnalyticsManager : MonoSingleton<AnalyticsManager>
{
    public GoogleAnalyticsV4 googleAnalytics;

    private void Start()
    {
        googleAnalytics.StartSession();
    }

    private void OnDestroy()
    {
        googleAnalytics.StopSession();
    }

    public void LogScreen(string screenName)
    {
        googleAnalytics.LogScreen(screenName);
    }

    public void LogEvent(string category, string action, string label, long val = 1)
    {
        googleAnalytics.LogEvent(category, action, label, val);
    }
}
