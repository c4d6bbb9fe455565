/*
 * Tutorial button. On start it takes its label from the locale. On press it sets the tutorial
 * wallet flag in stored data, reports to the button manager and runs base handling, then pushes
 * the tutorial state onto the menu manager found by name.
 */
using UnityEngine;

public class button_tutorial : button
{
    protected override void Start()
    {
        m_button_text.text = game_manager.locale.TUTORIAL;
        base.Start();
    }

    public override void handle_press_event()
    {
        Debug.Log("TUTORIAL BUTTON HAS BEEN PRESSED ~~");

        game_manager.game_data_stored.m_use_tutorial_wallet = true;

        button_manager.instance.button_finished_handling_event_call_back();
        base.handle_press_event();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_tutorial_state(), constants.MENU_TUTORIAL_STATE);
    }
}
