using UnityEngine;

public class button_back : button
{
	tutorial_tapper m_tap_script;

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		GameObject tutorial_tap = GameObject.Find ("tutorial_tap");
		if(tutorial_tap != null){
			m_tap_script = tutorial_tap.transform.GetComponent<tutorial_tapper>();
			// The tutorial tap is shown on this button only at tutorial step 5.
			if(m_tap_script.current_state == 5){
				m_tap_script.init_button_tap(this.gameObject);
			}
		}
	}
	
	public override void handle_press_event()
	{
		Debug.Log("BACK BUTTON HAS BEEN PRESSED ~~ RETURNING TO PREVIOUS MENU STATE");

		button_manager.instance.button_finished_handling_event_call_back ();
		
		// let the button play its sound and send its message back
		base.handle_press_event();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();

		// Leaving the credits state switches back to the menu music.
		if(mm.m_current_state == constants.MENU_CREDITS_STATE){
			game_manager.audio_manager_script.play (audio_manager.audio.MENU);
		}
		mm.pop_state ();

		if(m_tap_script != null){
			m_tap_script.hide ();
		}

		// Any back press ends tutorial wallet use.
		if(game_manager.game_data_stored.m_use_tutorial_wallet){
			game_manager.game_data_stored.m_use_tutorial_wallet = false;
		}
	}
}
