/*
 * Power-ups tab button. A press hides the power-up dialogue box when one is set and slides
 * m_shops_parent to local x = -20, keeping y and z. Base handling and the timer callback run after
 * that. Its label comes from the locale after base Start.
 */
using UnityEngine;

public class button_shop_powerups : button
{
    public power_up_dialogue_box m_dialogue_box_script;
    public Transform m_shops_parent;

    protected override void Start()
    {        
        base.Start();
        m_button_text.text = game_manager.locale.POWER_UPS;
    }

    public override void handle_press_event()
    {
        Debug.Log("SHOP_POWERUPS BUTTON HAS BEEN PRESSED ~~");

        if(m_dialogue_box_script != null)
        {
            m_dialogue_box_script.hide();
        }

        //move it onscreen
        m_shops_parent.localPosition = new Vector3(-20, m_shops_parent.localPosition.y, m_shops_parent.localPosition.z);
        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();
    }
}
