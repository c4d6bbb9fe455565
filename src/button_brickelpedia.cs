/*
 * Labels itself BRICKELPEDIA and starts the tutorial tap when the tapper is at state 2. On press
 * it hides the tapper, then pushes the brickelpedia menu state after the base sound and message.
 */
using UnityEngine;

public class button_brickelpedia : button
{
	tutorial_tapper m_tap_script;

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		if(m_button_text){
			m_button_text.text = game_manager.locale.BRICKELPEDIA;
		}

		GameObject tutorial_tap = GameObject.Find ("tutorial_tap");
		if(tutorial_tap != null){
			m_tap_script = tutorial_tap.transform.GetComponent<tutorial_tapper>();
			if(m_tap_script.current_state == 2){
				m_tap_script.init_button_tap(this.gameObject);
			}
		}
	}
	
	public override void handle_press_event()
	{
		Debug.Log("BRICKELPEDIA BUTTON HAS BEEN PRESSED ~~");

		if(m_tap_script != null){
			m_tap_script.hide ();
		}

		base.handle_press_event ();
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		mm.push_new_state (new menu_brickelpedia_state(), (int)constants.MENU_STATES.BRICKELPEDIA);
	}
}
