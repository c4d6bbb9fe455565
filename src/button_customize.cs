/*
 * On press, finishes the manager's press handling and pushes the brickel editor state onto the
 * menu_manager found by name.
 */
using UnityEngine;

public class button_customize : button
{
	protected override void Start ()
	{
		base.Start();
	}

	public override void handle_press_event ()
	{
		Debug.Log("CUSTOMIZE BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
		
		// The menu_manager is looked up by object name on each press.
		menu_manager mm_script = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		mm_script.push_new_state(new menu_brickel_editor_state(), (int)constants.MENU_STATES.BRICKEL_EDITOR);
	}	
}
