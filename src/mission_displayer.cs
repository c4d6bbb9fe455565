/*
 * Shows the description of the active mission for this component's tier, a check mark once that
 * mission is completed, and a "+N Tokens" text that drifts up and fades. Start disables Update and
 * fills the text, and show_check_mark turns Update on only when a reward is shown. Update then
 * moves and fades the reward text until the timer passes its limit.
 */
using UnityEngine;

public class mission_displayer : MonoBehaviour
{
    public bool m_auto_set_check_mark = false;
    public TextMesh text;
    public SpriteRenderer m_check_box;
    public TextMesh m_text_worth;
    public mission_manager.mission_tier m_mission_difficulty;

    float m_timer = 0.0f;
    /// <summary>
    /// Seconds during which the reward text moves and fades.
    /// </summary>
    float m_timer_worht_text = 3.0f;

    public void Start()
    {
        // Update stays off until show_check_mark starts the reward animation.
        enabled = false;
        if (m_text_worth != null)
        {
            m_text_worth.text = string.Empty;
        }

        if (text != null)
        {
            // The mission list is indexed by this component's tier cast to int.
            text.text = game_manager.mission_manager_script.active_mission_list[(int)m_mission_difficulty].description;
        }
        else
        {
            Debug.LogError("For some reason text is null?!");
        }

        if (m_auto_set_check_mark)
        {
            show_check_mark();
        }
    }

    public void show_check_mark(bool enable = true, int worth = 0)
    {
        // The check box is changed only when the mission is completed; otherwise it is left as it
        // is.
        if (game_manager.mission_manager_script.active_mission_list[(int)m_mission_difficulty].is_completed)
            m_check_box.enabled = enable;

        if (m_text_worth != null && worth > 0)
        {
            m_timer = 0.0f;
            // Example: worth 50 shows "+50 Tokens"; worth 0 or less shows no text and leaves
            // Update off.
            m_text_worth.text = "+" + worth.ToString() + " Tokens";
            enabled = true;
        }
    }

    public void Update()
    {
        m_timer += Time.deltaTime;
        if (m_timer < m_timer_worht_text && m_text_worth != null)
        {
            // Steps are per frame, not per second: at 60 fps and starting alpha 1, the text is
            // transparent after about 100 frames, well inside the 3 second window.
            m_text_worth.transform.localPosition += new Vector3(0.0f, 0.01f);
            m_text_worth.color += new Color(0.0f, 0.0f, 0.0f, -0.01f);
        }
        else if (m_timer > m_timer_worht_text)
        {
            m_text_worth.color += Color.clear;
        }

    }
}
