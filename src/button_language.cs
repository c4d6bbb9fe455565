/*
 * Shows the localized language label. On press, it only logs, runs the base handler and releases
 * the manager's handling flag.
 */
using UnityEngine;

public class button_language : button
{
	protected override void Start ()
	{
		if(m_button_text != null)
		{
			m_button_text.text = game_manager.locale.LANGUAGE;
		}
		base.Start();
	}

	public override void handle_press_event ()
	{
		Debug.Log("LANGUAGE BUTTON HAS BEEN PRESSED ~~ GOING TO LANGUAGE?");
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
	}
	
}
