/*
 * Challenges button: after base Start it takes its label from the locale. A press fires the manual
 * timer callback first, then base handling, then pushes a menu_missions_state under the CHALLENGES
 * menu id.
 */
using UnityEngine;

public class button_menu_missions : button
{
    protected override void Start()
    {
        base.Start();
        if (m_button_text != null)
        {
            m_button_text.text = game_manager.locale.CHALLENGES;
        }
    }

    public override void handle_press_event()
    {
        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        base.handle_press_event();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_missions_state(), (int)constants.MENU_STATES.CHALLENGES);
    }
}
