/*
 * Profile button that sets its locale label after base Start. A press runs base handling and the
 * manual timer callback, then pushes a menu_profile_state under the PROFILE menu id.
 */
using UnityEngine;

public class button_profile : button
{

    protected override void Start()
    {
        base.Start();
        if(m_button_text)
        {
            m_button_text.text = game_manager.locale.PROFILE;
        }
    }

    public override void handle_press_event()
    {
        Debug.Log("PROFILE BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_profile_state(), (int)constants.MENU_STATES.PROFILE);
    }
}
