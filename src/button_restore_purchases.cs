/*
 * Restore-purchases button that sets its locale label before base Start. A press runs base
 * handling and the manual timer callback, then pushes the menu_restore_purchases state under the
 * RESTORE_PURCHASES menu id.
 */
using UnityEngine;

public class button_restore_purchases : button
{
    protected override void Start()
    {
        m_button_text.text = game_manager.locale.RESTORE_PURCHASES;
        base.Start();
    }

    public override void handle_press_event()
    {
        Debug.Log("RESTORE PURCHASES BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

		menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_restore_purchases(), (int)constants.MENU_STATES.RESTORE_PURCHASES);
    }
}
