// Stand-in for Amazon GameCircle's Unity plug-in (AGSClient, AGSAchievementsClient). No Amazon
// service exists here: the service is never ready and Init reports ServiceNotReadyEvent.
using System;
using UnityEngine;

public static class AGSClient
{
#pragma warning disable 67 // never raised: the service is never ready
    public static event Action ServiceReadyEvent;
#pragma warning restore 67
    public static event Action<string> ServiceNotReadyEvent;

    public static bool IsServiceReady()
    {
        return false;
    }

    public static void Init(bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
    {
        Debug.Log("AGSClient: GameCircle is not available here.");
        if (ServiceNotReadyEvent != null)
            ServiceNotReadyEvent("GameCircle is not available on this device.");
    }
}

public static class AGSAchievementsClient
{
    public static void ShowAchievementsOverlay()
    {
        Debug.Log("AGSAchievementsClient: the achievements overlay is not available here.");
    }
}
