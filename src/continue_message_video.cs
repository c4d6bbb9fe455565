/*
 * Shows the free continue prompt that plays a Vungle video ad to resume a run, beside the paid
 * continue_message. init enables it only when a video is available, and Update ends the run
 * through stack_manager.game_over after three seconds. A press starts the ad, sets
 * VungleAdListener.m_second_chance and stops the paid prompt. video_second_chance resumes the run
 * through the stack_manager stored by init.
 */
using UnityEngine;

public class continue_message_video : button
{
    public SpriteRenderer			m_token_sprite;

    private stack_manager           m_stack_script;

    private float m_timer = 3.0f;

    private bool m_is_paused;

    public void init(stack_manager stack_script, bool disabled = false)
    {
        // Disabled mode only draws a half-transparent copy at the live position; the component is
        // not enabled and m_stack_script stays unset.
        if (disabled)
        {
            Vector3 vec = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0));
            vec += new Vector3(1.4f, 0, 0.5f);
            transform.position = vec;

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
            // Unlike continue_message, the button base is set up before the availability check, so
            // this runs even when the prompt is then hidden.
            base.Start();
            // With no video ready the prompt is deactivated and m_stack_script stays unset.
            if (!VungleAd.Instance().IsVideoAvailable())
            {
                this.gameObject.SetActive(false);
                return;
            }

            Vector3 vec = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0));
            // Adding (1.4, 0, 0.5) puts this prompt 1.4 units right of centre, mirroring the paid
            // prompt's left offset at the same height and depth.
            vec += new Vector3(1.4f, 0, 0.5f);
            transform.position = vec;

            m_stack_script = stack_script;

            this.enabled = true;
        }
    }

    protected override void Start()
    {
        enabled = false;
    }

    /// <summary>
    /// Same three-second countdown as continue_message.Update, but with no hold for a tutorial
    /// hint.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        m_timer -= Time.deltaTime;
        if (m_timer <= 0)
        {
            enabled = false;
            transform.position = new Vector3(-999, 0, 2);
            m_stack_script.game_over();
        }
    }

    public override void handle_press_event()
    {
        if (m_is_paused)
        {
            base.handle_press_event();
            button_manager.instance.button_finished_handling_event_call_back();
            return;
        }

        // Disabled before the ad plays so the countdown cannot end the run during the video; the
        // full 3 seconds are restored for a later init.
        this.enabled = false;
        m_timer = 3f;
        base.handle_press_event();
        button_manager.instance.button_finished_handling_event_call_back();
        VungleAdListener.m_second_chance = true;
        VungleAd.Instance().PlayInterstitialAd();

        transform.position = new Vector3(-999, 0, 2);

        // Stops the paid prompt so its countdown cannot end the run while the ad plays; this needs
        // a continue_message in the scene.
        GameObject.FindObjectOfType<continue_message>().second_chance_pressed();
        game_manager.achiever.power_up_used(constants.power_ups.REWIND);
    }

    public void OnApplicationPause(bool paused)
    {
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

    public void video_second_chance()
    {
       // Dereferences m_stack_script, which only init's active branch sets.
       m_stack_script.continue_playing();
    }

    public void second_chance_pressed()
    {
        // Same as continue_message.second_chance_pressed: stop the component, restore the full 3
        // seconds for a later init, move off screen and restore full alpha.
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
