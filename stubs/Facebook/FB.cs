// Stand-in for the Facebook Unity SDK: the FB static class (signed-in user, app events, logged to the console).
using System.Collections.Generic;
using UnityEngine;

public static class FB
{
    public static string UserId = "";

    public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
    {
        string p = "";
        if (parameters != null) foreach (var kv in parameters) p += " " + kv.Key + "=" + kv.Value;
        Debug.Log("[fb] " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : "") + p);
    }
}
