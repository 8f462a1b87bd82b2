// Stand-in for the analytics service: an event is printed, not sent.
using UnityEngine;

namespace Services
{
    public static class Analytics
    {
        public static void LogEvent(string eventName)
        {
            Debug.Log("Analytics: " + eventName);
        }
    }
}
