/*
 * Sets the localized ABOUT label before the base Start runs, and on press pushes the about menu
 * state after the base sound and message.
 */
using UnityEngine;

public class button_about : button
{

	// Use this for initialization
	protected override void Start ()
	{
		m_button_text.text = game_manager.locale.ABOUT;
		
		base.Start ();
	}
	
	public override void handle_press_event()
	{
		
		Debug.Log("ABOUT BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		mm.push_new_state (new menu_about_state(), (int)constants.MENU_STATES.ABOUT);
	}
}
