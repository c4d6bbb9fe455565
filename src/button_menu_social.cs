/*
 * Social button that labels itself from the locale and shows the Android sprite when one is
 * assigned. A press runs base handling and the timer callback, then pushes the social backend
 * dialog state.
 */
using UnityEngine;

public class button_menu_social : button
{
    public Sprite m_sprite_droid;
    public Sprite m_sprite_ios;

    skrim skrim_script = null;

    protected override void Start()
    {
        if (m_button_text)
        {
            m_button_text.text = game_manager.locale.GOOGLE_PLAY;
        }

        // The sprite is swapped before base.Start runs, so the base setup already sees the new
        // sprite.
        if (m_sprite_droid != null)
        {
            GetComponent<SpriteRenderer>().sprite = m_sprite_droid;
        }

        base.Start();

        // While a tutorial_tap object is in the scene, undo_maskable is called after the base
        // setup.
        if (GameObject.Find("tutorial_tap") != null)
        {
            undo_maskable();
        }
    }

    public override void handle_press_event()
    {
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_social_backend_state(false), (int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG);
    }
}
