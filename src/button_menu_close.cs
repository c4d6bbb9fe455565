/*
 * On press, runs the base handler, releases the manager's handling flag and pops the top menu
 * state when the menu_manager component is found.
 */
using UnityEngine;

public class button_menu_close : button
{
	protected override void Start ()
	{
		base.Start();
	}

	public override void handle_press_event ()
	{
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
		
		GameObject go = GameObject.Find("menu_manager");
		menu_manager script = go.GetComponent<menu_manager>();
		if(script != null)
		{
			script.pop_state();
		}
	}
}
