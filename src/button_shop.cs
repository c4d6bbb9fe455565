/*
 * Shop button that sets its locale label after base Start. A press runs base handling and the
 * manual timer callback, then pushes a menu_shop_state under the SHOP menu id.
 */
using UnityEngine;

public class button_shop : button
{

    protected override void Start()
    {
        base.Start();

        if(m_button_text)
        {
            m_button_text.text = game_manager.locale.SHOP;
        }
    }

    public override void handle_press_event()
    {
        Debug.Log("SHOP BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_shop_state(), (int)constants.MENU_STATES.SHOP);
    }
}
