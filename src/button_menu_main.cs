/*
 * Main-menu button. On start it sets its label from the locale and looks for a tutorial_tap
 * object. If the tutorial is in play mode while the game is not playing, the tapper is pointed at
 * this button and first_run is cleared; otherwise the button unsubscribes and fades to 0.7 alpha,
 * keeping its colour. A press hides the tapper, switches off the tutorial wallet and disables any
 * enabled ad. It then asks menu_manager to return to the main menu before base handling and the
 * manual timer callback.
 */
using UnityEngine;

public class button_menu_main : button
{
    private tutorial_tapper m_tap_script;

    protected override void Start()
    {
        base.Start();
        if (m_button_text != null)
        {
            m_button_text.text = game_manager.locale.MAIN_MENU_TEXT;
        }

        GameObject obj_tap = GameObject.Find("tutorial_tap");
        if (obj_tap != null)
        {
            m_tap_script = obj_tap.transform.GetComponent<tutorial_tapper>();
            if (m_tap_script.current_state == tutorial_tapper.tut_states.play_mode && game_manager.game_state != game_manager.game_states.PLAYING)
            {
                m_tap_script.init_button_tap(gameObject);
                game_manager.game_data_stored.first_run = false;
            }
            else
            {
                unsubscribe();

                SpriteRenderer sprite = GetComponent<SpriteRenderer>();
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0.7f);
            }
        }
    }
    public override void handle_press_event()
    {
        Debug.Log("MAIN MENU BUTTON HAS BEEN PRESSED ~~ RETURNING TO MAIN MENU");

            // m_tap_script is set only when a tutorial_tap object existed at Start, so without one
            // the tutorial cleanup is skipped.
            if (m_tap_script != null)
            {
                m_tap_script.hide();
                if (game_manager.game_data_stored.m_use_tutorial_wallet)
                {
                    game_manager.game_data_stored.m_use_tutorial_wallet = false;
                }
            }
        if (AdmobAd.Instance().IsAdEnabled())
            AdmobAd.Instance().DisableAd();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();        
        menu_manager_script.return_to_main_menu();
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();
    }
}
