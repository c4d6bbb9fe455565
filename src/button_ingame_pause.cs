/*
 * Toggles in-game pause. When unpaused, a press pushes the pause menu state and pauses play; when
 * paused, it pops that state and resumes. An optional second button is subscribed to the manager
 * while paused and unsubscribed on resume.
 */
using UnityEngine;
using System.Collections;

public class button_ingame_pause : button
{
	public bool m_respect_on_pause_message = false;
	public button m_button_script_to_toggle = null;

	protected override void Start ()
	{
		base.Start();
	
		if(m_button_text != null)
		{
			m_button_text.text = game_manager.locale.CONTINUE_TEXT;
		}
	}

	public override void handle_press_event ()
	{
		menu_manager mm_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
		if(game_manager.is_game_paused())
		{
			if(m_button_script_to_toggle != null)
			{
				m_button_script_to_toggle.unsubscribe();
			}
			mm_script.pop_state();
			game_manager.resume_game_play();
		}
		else
		{
			if(m_button_script_to_toggle != null)
			{
				// subscribe_buttons waits one frame before subscribing, so the other button joins
				// the manager's list only on the next frame.
				StartCoroutine(subscribe_buttons());
			}
			mm_script.push_new_state(new menu_pause_state(), (int)constants.MENU_STATES.PAUSE);
			game_manager.pause_game_play();
		}
		
		base.handle_press_event ();
	}
	/// <summary>
	/// With m_respect_on_pause_message set, the button moves 10 units right on suspend and 10 back
	/// on resume.
	/// </summary>
	public void OnApplicationPause(bool paused) 
	{
		if(m_respect_on_pause_message)
		{
			if (paused)
			{
				transform.position = new Vector3(transform.position.x + 10, transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3(transform.position.x - 10, transform.position.y, transform.position.z);
			}
		}
	}

	public IEnumerator subscribe_buttons()
	{	  
	  yield return null;
	  m_button_script_to_toggle.subscribe();
	}
}
