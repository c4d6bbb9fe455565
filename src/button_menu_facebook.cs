/*
 * Labels the button with the localized Facebook text. On press, it pushes the social backend
 * dialog state with true, then releases the manager's handling flag; auth_callback only logs.
 */
using UnityEngine;

public class button_menu_facebook : button
{
	
	bool isInit;
	
	protected override void Start ()
	{
		button_press_enabled = true;
		if(m_button_text)
		{
			m_button_text.text = game_manager.locale.FACEBOOK;
		}
		base.Start();

		// While the tutorial tapper object exists, undo_maskable is called on this button.
		if (GameObject.Find("tutorial_tap") != null) 
		{
			undo_maskable();
		}
	}

	public override void handle_press_event ()
	{
		menu_manager mm_script = GameObject.Find("menu_manager").GetComponent<menu_manager>();
		mm_script.push_new_state(new menu_social_backend_state(true), (int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG);
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
	}
	
	public void auth_callback(bool success)
	{
		Debug.Log("FACEBOOK @@@@ Init completed: Is user logged in? " + success + " " + game_be.authenticated());
	}
}
