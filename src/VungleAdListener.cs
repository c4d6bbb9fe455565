using UnityEngine;

/// <summary>
/// The game's listener of the video-ad plug-in, added by game_manager. When a video ends while
/// m_second_chance is set (continue_message_video's press), it clears the flag and resumes the
/// round through the live continue_message_video.
/// </summary>
public class VungleAdListener : MonoBehaviour
{
    public static bool m_second_chance;

    void OnEnable()
    {
        VungleAdAgent.OnVideoAdFinished += on_video_ad_finished;
    }

    void OnDisable()
    {
        VungleAdAgent.OnVideoAdFinished -= on_video_ad_finished;
    }

    void on_video_ad_finished()
    {
        if (m_second_chance)
        {
            m_second_chance = false;
            Object.FindObjectOfType<continue_message_video>().video_second_chance();
        }
    }
}
