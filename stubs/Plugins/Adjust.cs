// Analytics stand-in of the Adjust SDK (not Adjust): prints the events it is sent.
using System;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }
    }

    public static class Adjust
    {
        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Console.WriteLine("[Analytics] Adjust event " + adjustEvent.eventToken);
        }
    }
}
