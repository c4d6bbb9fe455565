/*
 * Shows a timed paid-continue prompt when a run ends, letting the player spend a rewind power-up
 * or, without one, tokens to resume. init places and enables the prompt, or in disabled mode draws
 * a half-transparent copy. Update then counts down three seconds and ends the run through
 * stack_manager.game_over unless a press comes first. handle_press_event charges the player and
 * calls continue_playing. A press also stops the video continue prompt through its
 * second_chance_pressed, and that prompt calls this class's method of the same name in turn. While
 * a tutorial tap hint targets this button, the countdown is held.
 */
using UnityEngine;

public class continue_message : button
{
    public SpriteRenderer			m_token_sprite;

    private stack_manager           m_stack_script;

    private float m_timer = 3.0f;

    private bool m_is_paused;

    tutorial_tapper m_tap_script;
    bool            m_wait_for_tutorial;
    
    /// <summary>
    /// In disabled mode the prompt is only drawn: it sits at mid-screen height and every child
    /// sprite or text mesh is shown at half alpha. Neither the component nor m_stack_script is set
    /// on this path.
    /// </summary>
    public void init(stack_manager stack_script, bool disabled = false)
    {
        if (disabled)
        {
            // Viewport (0.5, 0.5) is the screen centre; subtracting (1.4, 0, -0.5) moves it 1.4
            // units left and raises z by 0.5.
            Vector3 vec = common_script_camera.instance.camera.ViewportToWorldPoint( new Vector3 (0.5f , 0.5f , 0) );
            vec -= new Vector3(1.4f, 0f, -0.5f);
            transform.position = vec;

            if (m_button_text != null)
            {
                m_button_text.text = constants.REWIND_COST.ToString();
            }

            foreach (Transform child in this.transform)
            {
                SpriteRenderer sprite_render_script = child.GetComponent<SpriteRenderer>();

                if (sprite_render_script != null)
                {
                    sprite_render_script.color = new Color(1f, 1f, 1f, 0.5f);
                    sprite_render_script.enabled = true;
                }
                else
                {
                    TextMesh text_mesh_script = child.GetComponent<TextMesh>();

                    if (text_mesh_script != null)
                    {
                        text_mesh_script.renderer.enabled = true;
                        text_mesh_script.color = new Color(1f, 1f, 1f, 0.5f);
                    }
                }
            }
        }
        else
        {
            // The tutorial hint is looked up by scene name. Only at its VIEW_CONTINUE step is it
            // pointed at this button, and the countdown is then frozen until a press clears
            // m_wait_for_tutorial.
            GameObject go_tap = GameObject.Find("tutorial_tap");

            if (go_tap != null)
            {
                m_tap_script = go_tap.transform.GetComponent<tutorial_tapper>();

                if (m_tap_script.current_state == tutorial_tapper.STATES.VIEW_CONTINUE)
                {
                    m_tap_script.init_button_tap(this.gameObject);
                    m_wait_for_tutorial = true;
                }
            }

            // When neither payment is possible the prompt is hidden, and m_stack_script is left
            // unset.
            if (game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.REWIND] == 0 && game_manager.game_data_stored.token_wallet < constants.REWIND_COST)
            {
                this.gameObject.SetActive(false);
                return;
            }

            // Same left offset as the disabled copy, but at 0.7 of screen height;
            // continue_message_video uses the mirrored +1.4 offset, so the two prompts sit side by
            // side.
            Vector3 vec = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0f));
            vec -= new Vector3(1.4f, 0f, -0.5f);
            transform.position = vec;

            m_stack_script = stack_script;

            // Start switches the component off, so Update and the countdown only begin here.
            this.enabled = true;

            // A held rewind power-up is preferred: its count is shown as "x N" with the token icon
            // hidden; otherwise the token price is shown with the icon.
            if (game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.REWIND] > 0)
            {
                if (m_button_text != null)
                {
                    m_button_text.text = "x " + game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.REWIND];
                }

                m_token_sprite.renderer.enabled = false;
            }
            else
            {
                if (m_button_text != null)
                {
                    m_button_text.text = constants.REWIND_COST.ToString();
                }

                m_token_sprite.renderer.enabled = true;
            }
            // The Start override skips base.Start, so the button base is set up by this explicit
            // call instead.
            base.Start();
        }
    }

	protected override void Start()
	{
		enabled = false;
	}

    /// <summary>
    /// m_timer starts at 3 seconds. At 60 frames per second it drops about 0.0167 per frame and
    /// reaches zero after roughly 180 frames; the prompt is then parked at x = -999 and the run
    /// ends.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (m_wait_for_tutorial)
            return;

        m_timer -= Time.deltaTime;
        if (m_timer <= 0)
        {
            enabled = false;
            transform.position = new Vector3(-999, 0, 2);
            m_stack_script.game_over();
        }
    }

	/// <summary>
	/// A press during application pause only completes the button handshake with button_manager and
	/// returns without charging or resuming.
	/// </summary>
	public override void handle_press_event()
    {
        if(m_is_paused)
        {
            base.handle_press_event();
            button_manager.instance.button_finished_handling_event_call_back();
            return;
        }

        // The video prompt is stopped first so its own countdown cannot call game_over after this
        // continue.
        continue_message_video video = GameObject.FindObjectOfType<continue_message_video>();

        if (video != null)
        {
            video.second_chance_pressed();
        }

        this.enabled = false;
        m_timer = 3f;
        if (m_tap_script != null)
        {
            m_tap_script.hide();
            m_wait_for_tutorial = false;
        }

        // Payment follows the same choice init displayed: a power-up is consumed if any are held,
        // otherwise REWIND_COST tokens are deducted and reported as a purchase. init hid the
        // prompt when neither was possible.
        if (game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.REWIND] > 0)
        {
            game_manager.game_data_stored.powerup_used(constants.power_ups.REWIND, 1);
        }
        else
        {
            game_manager.game_data_stored.token_wallet -= constants.REWIND_COST;
            game_manager.analytics_purchase("REWIND", string.Empty, constants.REWIND_COST, 1);
        }
        game_manager.achiever.power_up_used(constants.power_ups.REWIND);

		// continue_playing runs before the prompt leaves the screen and before button_manager is
		// told the press is finished.
		m_stack_script.continue_playing();
		transform.position = new Vector3(-999, 0, 2);
        base.handle_press_event();
        button_manager.instance.button_finished_handling_event_call_back();
    }

    public void OnApplicationPause(bool paused)
    {
        // Pause pushes the prompt 1000 units further along z and resume pulls it back; a resume
        // with no pause before it changes nothing.
        if (paused)
        {
            //disable
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1000);
            m_is_paused = true;
        }
        else if (m_is_paused)
        {
            //enable
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1000);
            m_is_paused = false;
        }
    }

    public void second_chance_pressed()
    {
        // Runs when the video continue is chosen. The component is shut off so this prompt cannot
        // end the run, the full 3 seconds are restored for a later init, and children regain the
        // full alpha that disabled mode lowered.
        m_timer = 3f;

        this.enabled = false;
        transform.position = new Vector3(-999, 0, 2);

        foreach (Transform child in this.transform)
        {
            SpriteRenderer sprite_render_script = child.GetComponent<SpriteRenderer>();

            if (sprite_render_script != null)
            {
                sprite_render_script.color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                TextMesh text_mesh_script = child.GetComponent<TextMesh>();

                if (text_mesh_script != null)
                {
                    text_mesh_script.color = new Color(1f, 1f, 1f, 1f);
                }
            }
        }
    }
}
