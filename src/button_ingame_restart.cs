using UnityEngine;

public class button_ingame_restart : button
{
	tutorial_tapper m_tap_script;
	
	protected override void Start ()
	{
		base.Start();

		if(m_button_text != null)
		{
			m_button_text.text = game_manager.locale.RESTART_TEXT;
		}

		// check tutorial stuff
		GameObject go_tap = GameObject.Find("tutorial_tap");
		
		if (go_tap != null) 
		{
			// tap script should have just been created, won't be initialized until next frame callback
			
			m_tap_script = go_tap.transform.GetComponent<tutorial_tapper>();
			// In tutorial runs restart only works in the restart step; at other steps it is
			// unsubscribed and dimmed to 0.7 alpha.
			if(m_tap_script.current_state == (int)tutorial_tapper.TUTORIAL_TAPPER_STATE.STATE_RESTART) { // 6 is the state that we want to see restart
				m_tap_script.init_button_tap(this.gameObject); // setup the tap
			}
			else
			{
				unsubscribe();
				// to make it look like it is disabled
				SpriteRenderer sr = GetComponent<SpriteRenderer>();
				sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 0.7f);
			}
		}

	}
	
	void Update ()
	{
	}

	public override void handle_press_event ()
	{
		Debug.Log("RESTART LEVEL BUTTON HAS BEEN PRESSED");

		
		if (m_tap_script != null)
		{
			m_tap_script.hide();
		}
		
		// Restart the game, then clear the skrim and menu states, then reset in-game achievement
		// counters.
		game_manager.instance.restart_game();
		FindObjectOfType<skrim>().enable(false);
		GameObject go_mm = GameObject.Find("menu_manager");
		menu_manager mm_script = go_mm.GetComponent<menu_manager>();
		mm_script.restart_game_play_state();

		game_manager.achiever.in_game_reset_counters();
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
	}

}
