/*
 * Purchase button for the block select menu. init must be given the owning menu before any press,
 * because the press handler calls purchase_button on it after the button manager and base handling
 * have run.
 */
using UnityEngine;

public class button_unlock_block : button
{
    private menu_brickel_select_state m_menu;

    public button_unlock_block()
    {

    }

    public void init(menu_brickel_select_state menu)
    {
        m_menu = menu;
    }

	// Use this for initialization
	protected override void Start()
    {
        base.Start();
	}
	
	public override void handle_press_event()
    {
        UnityEngine.Debug.Log("UNLOCK BLOCK BUTTON HAS BEEN PRESSED");
        
        button_manager.instance.button_finished_handling_event_call_back();

        base.handle_press_event();

        m_menu.purchase_button();
    }
}
