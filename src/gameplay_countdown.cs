/*
 * Shows a 3, 2, 1, start sprite sequence and then tells the stack manager to begin or resume play.
 * A timer falls from 4 by twice the frame time unless held for the tutorial, and each whole unit
 * picks one sprite. Below -1 the object disables itself; the first finish starts the game, and
 * later finishes, after init has been called again, continue play instead.
 */
using UnityEngine;

public class gameplay_countdown : MonoBehaviour
{
    private bool m_start_ended = false;
    private bool m_is_waiting_for_tutorial;
    private float m_time = 4.0f;
    /// <summary>
    /// At a ratio of 2, each sprite stays up for half a second of unpaused time, and going from 4
    /// to below -1 takes 2.5 seconds.
    /// </summary>
    private float m_ratio = 2.0f;
    public SpriteRenderer m_countdown_1;
    public SpriteRenderer m_countdown_2;
    public SpriteRenderer m_countdown_3;
    public SpriteRenderer m_countdown_start;

    public bool is_waiting_for_tutorial
    {
        get { return m_is_waiting_for_tutorial; }
        set { m_is_waiting_for_tutorial = value; }
    }

	// Use this for initialization
	void Start ()
    {
        m_countdown_1.gameObject.SetActive(false);
        m_countdown_2.gameObject.SetActive(false);
        m_countdown_3.gameObject.SetActive(false);
        m_countdown_start.gameObject.SetActive(false);

        game_manager.audio_manager_script.play(audio_manager.audio.COUNTDOWN);
        init();
	}

    /// <summary>
    /// Must be called if the countdown has been disabled. This
    /// is to make sure the countdown articles don't show happen too soon
    /// </summary>
    public void init()
    {
        // Only the timer is reset; m_start_ended keeps its value, so a restarted countdown takes
        // the continue path, and the countdown sound plays only from Start.
        m_time = 4.0f;
        this.enabled = true;
        this.gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(!m_is_waiting_for_tutorial)
            m_time -= Time.deltaTime * m_ratio;

        //This is not exact for some reason, I have to adjust it few seconds
        if (m_time >= 3.0f)
        {
            m_countdown_1.gameObject.SetActive(false);
            m_countdown_2.gameObject.SetActive(false);
            m_countdown_3.gameObject.SetActive(true);
            m_countdown_start.gameObject.SetActive(false);
        }

        else if (m_time >= 2.0f)
        {
            m_countdown_1.gameObject.SetActive(false);
            m_countdown_2.gameObject.SetActive(true);
            m_countdown_3.gameObject.SetActive(false);
            m_countdown_start.gameObject.SetActive(false);
        }
        else if (m_time >= 1.0f)
        {
            m_countdown_1.gameObject.SetActive(true);
            m_countdown_2.gameObject.SetActive(false);
            m_countdown_3.gameObject.SetActive(false);
            m_countdown_start.gameObject.SetActive(false);
        }
        else if (m_time >= 0.0f)
        {
            m_countdown_1.gameObject.SetActive(false);
            m_countdown_2.gameObject.SetActive(false);
            m_countdown_3.gameObject.SetActive(false);
            m_countdown_start.gameObject.SetActive(true);
        }
        else if (m_time < -1.0f)
        {
            // Between 0 and -1 no branch matches, so the start sprite stays visible for that extra
            // half second before it is hidden here.
            m_countdown_start.gameObject.SetActive(false);

            //only start if starting
            if (!m_start_ended)
            {
                GameObject.Find("stack").GetComponent<stack_manager>().start_game();

                m_start_ended = true;

                transform.FindChild("message_head_start").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("stack").GetComponent<stack_manager>().continue_playing_countdown_finished();
            }

            this.enabled = false;
            this.gameObject.SetActive(false);

            // The 3 sprite is left active on the inactive object, which matches the first stage
            // shown after init reactivates it.
            m_countdown_3.gameObject.SetActive(true);
        }
	}
}
