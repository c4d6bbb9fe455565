/*
 * Theme-packs tab button that takes its label from the locale after base Start. A press hides the
 * power-up dialogue box when one is set and runs base handling and the timer callback. It then
 * pushes a menu_map_state under the MAP menu id.
 */
using UnityEngine;

public class button_shop_themes : button
{
    public power_up_dialogue_box m_dialogue_box_script;
    public Transform m_shops_parent;

    protected override void Start()
    {
        base.Start();
        m_button_text.text = game_manager.locale.THEME_PACKS;
    }

    public override void handle_press_event()
    {
        Debug.Log("SHOP_THEAMS BUTTON HAS BEEN PRESSED ~~");

        if (m_dialogue_box_script != null)
        {
            m_dialogue_box_script.hide();
        }

        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();


        menu_manager menu_manager_script = GameObject.Find("menu_manager").GetComponent<menu_manager>();
        menu_manager_script.push_new_state(new menu_map_state(), (int)constants.MENU_STATES.MAP);
    }
}
