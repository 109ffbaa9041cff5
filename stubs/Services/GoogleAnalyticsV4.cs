// Stand-in for the Google Analytics plug-in (a MonoBehaviour in the scene): it prints what it is sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() { Console.WriteLine("[analytics] session started"); }
    public void StopSession() { Console.WriteLine("[analytics] session stopped"); }
    public void LogScreen(string title) { Console.WriteLine("[analytics] screen " + title); }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("[analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}
