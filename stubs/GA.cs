// Plain stand-in for the analytics SDK: there is no analytics service here, so an event is only logged.
using UnityEngine;

public static class GA
{
    public static class API
    {
        public static class Design
        {
            public static void NewEvent(string eventName) => Debug.Log("GA event: " + eventName);
        }
    }
}
