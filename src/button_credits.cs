/*
 * Labels the button with the localized credits text. On press, it releases the manager's handling
 * flag, plays the credits sound and pushes the credits menu state.
 */
using UnityEngine;

public class button_credits : button
{
	protected override void Start ()
	{
		// The label is assigned before base.Start runs.
		m_button_text.text = game_manager.locale.SETTINGS_CREDITS;
		
		base.Start();
	}

	public override void handle_press_event ()
	{
		Debug.Log("CREDTIS BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
		
		// Play audio effect
		game_manager.audio_manager_script.play(audio_manager.audio.CREDITS);
		
		// change state
		menu_manager script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
		script.push_new_state(new menu_credits_state(), (int)constants.MENU_STATES.CREDITS);
	}
	
}
