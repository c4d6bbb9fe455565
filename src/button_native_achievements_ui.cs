/*
 * Button that opens the native achievements screen, but only when game_be reports the player as
 * authenticated. Otherwise a press does nothing beyond base handling and the timer callback. It
 * shows the Android sprite when one is assigned, set before base.Start.
 */
using UnityEngine;

public class button_native_achievements_ui : button
{
    public Sprite m_sprite_droid;
    public Sprite m_sprite_ios;

    skrim skrim_script = null;

    protected override void Start()
    {
        if (m_sprite_droid != null)
        {
            GetComponent<SpriteRenderer>().sprite = m_sprite_droid;
        }

        base.Start();
    }

    public override void handle_press_event()
    {
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        if (game_be.authenticated())
        {
            game_be.show_native_achievement_ui();
        }
    }
}
