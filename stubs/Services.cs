// Stand-ins for Google Analytics v4 (the GoogleAnalyticsV4 on the "GAv4" object) and the in-app billing
// plug-in (the InAppBtn on the "OpenIAB" object). Nothing is sent: analytics records and prints each
// event; the store records what is asked for and answers unpaid, so no purchase ever completes.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public readonly List<string> events = new List<string>();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        string line = eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value;
        events.Add(line);
        Debug.Log("Analytics: " + line);
    }
}

public class InAppBtn : MonoBehaviour
{
    public readonly List<string> requested = new List<string>();

    public void PurchaseCall(string sku)
    {
        requested.Add(sku);
        Debug.Log("Store: " + sku + " not purchased (unpaid)");
    }
}
