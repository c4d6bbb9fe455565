// Stand-in for the Vungle video ads plug-in for Unity (VungleAd, and VungleAdAgent's
// video-finished event). No ads here: a video is available only after a test's own call makes one;
// PlayInterstitialAd "plays" it (logs, uses it up) and raises VungleAdAgent.OnVideoAdFinished one
// frame later.
using System;
using System.Collections;
using UnityEngine;

public static class VungleAdAgent
{
    public static event Action OnVideoAdFinished;

    internal static void raise_video_ad_finished()
    {
        if (OnVideoAdFinished != null)
            OnVideoAdFinished();
    }
}

public class VungleAd
{
    private static VungleAd s_instance;
    private static VungleAdRunner s_runner;

    private int m_videos_available;

    public static VungleAd Instance()
    {
        if (s_instance == null)
            s_instance = new VungleAd();
        return s_instance;
    }

    public bool IsVideoAvailable()
    {
        return m_videos_available > 0;
    }

    public void PlayInterstitialAd()
    {
        if (m_videos_available <= 0)
        {
            Debug.Log("VungleAd: no video available");
            return;
        }
        m_videos_available--;
        Debug.Log("VungleAd: playing a video");

        if (s_runner == null)
        {
            GameObject go = new GameObject("VungleAd");
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_runner = go.AddComponent<VungleAdRunner>();
        }
        s_runner.StartCoroutine(finish_next_frame());
    }

    private static IEnumerator finish_next_frame()
    {
        yield return null;
        Debug.Log("VungleAd: video finished");
        VungleAdAgent.raise_video_ad_finished();
    }

    // ---- Test hooks: not part of the Vungle plug-in ----

    /// <summary>Makes one more video available.</summary>
    public static void TestMakeVideoAvailable()
    {
        Instance().m_videos_available++;
    }

    /// <summary>No video available again.</summary>
    public static void TestReset()
    {
        s_instance = null;
    }
}

/// <summary>Runs the one-frame wait before the video's end is reported.</summary>
internal class VungleAdRunner : MonoBehaviour
{
}
