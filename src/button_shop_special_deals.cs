/*
 * Special-deals tab button that only sets its locale label; a press logs, runs base handling and
 * fires the manual timer callback.
 */
using UnityEngine;

public class button_shop_special_deals : button
{
    protected override void Start()
    {
        base.Start();
        m_button_text.text = game_manager.locale.SPECIAL_DEALS;
    }

    public override void handle_press_event()
    {
        Debug.Log("SHOP_SPECIAL_DEALS BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();
    }
}
