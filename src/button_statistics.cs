/*
 * Statistics button that sets its locale label after base Start. A press runs base handling and
 * the manual timer callback, then pushes a menu_statistics_state under the STATISTICS menu id.
 */
using UnityEngine;

public class button_statistics : button
{
    protected override void Start()
    {
        base.Start();
        m_button_text.text = game_manager.locale.STATISTICS;
    }

    public override void handle_press_event()
    {
        Debug.Log("MORE GAMES BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

		menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_statistics_state(), (int)constants.MENU_STATES.STATISTICS);
    }
}
