// Stand-in for the AdMob ads plug-in for Unity (AdmobAd). No ads here: the enabled flag is kept and
// a banner load is logged.
using UnityEngine;

public class AdmobAd
{
    public enum BannerAdType
    {
        SmartBanner,
    }

    public enum AdLayout
    {
        Top,
    }

    private static AdmobAd s_instance;

    private bool m_enabled;

    public static AdmobAd Instance()
    {
        if (s_instance == null)
            s_instance = new AdmobAd();
        return s_instance;
    }

    public bool IsAdEnabled()
    {
        return m_enabled;
    }

    public void EnableAd()
    {
        m_enabled = true;
    }

    public void DisableAd()
    {
        m_enabled = false;
    }

    public void LoadBannerAd(BannerAdType type, AdLayout layout)
    {
        Debug.Log("AdmobAd: banner " + type + " at " + layout + " loaded");
    }

    // ---- Test hook: not part of the AdMob plug-in ----

    /// <summary>Ads disabled again, as at the start.</summary>
    public static void TestReset()
    {
        s_instance = null;
    }
}
