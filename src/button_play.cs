/*
 * Play button that sets its label from the locale. A press pushes the map state onto menu_manager
 * and resets the achiever's in-game counters. Base handling and the manual timer callback run
 * after that.
 */
using UnityEngine;

public class button_play : button
{
    public GameObject stack;

    protected override void Start()
    {
        base.Start();
        if (m_button_text != null)
        {
            m_button_text.text = game_manager.locale.PLAY;
        }
    }

    public override void handle_press_event()
    {
        Debug.Log("PLAY BUTTON HAS BEEN PRESSED ~~ STARTING GAME");

		menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_map_state(), (int)constants.MENU_STATES.MAP);

        // The counters are reset on every press, before base handling runs.
        game_manager.achiever.in_game_reset_counters();

		base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();
    }
}
