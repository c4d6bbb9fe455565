using UnityEngine;

public class button_ingame_prestart_head_start : button
{
	public SpriteRenderer m_token_sprite;
	bool m_chosen = false;
	bool m_is_paused = false;

	tutorial_tapper m_tap_script;

	protected override void Start ()
	{
		base.Start();

		GameObject go_tap = GameObject.Find("tutorial_tap");
		if (go_tap != null) 
		{
			// tap script should have just been created, won't be initialized until next frame callback

			m_tap_script = go_tap.transform.GetComponent<tutorial_tapper>();
			// In the headstart tutorial step, the countdown waits until this button is pressed.
			if(m_tap_script.current_state == (int)tutorial_tapper.TUTORIAL_TAPPER_STATE.STATE_HEAD) { // 7 is the state that we want to see  headstart
				m_tap_script.init_button_tap(this.gameObject); // setup the tap
				FindObjectOfType<gameplay_countdown>().is_waiting_for_tutorial = true;
			}
			else
			{
				// it was set active on stand completed
				gameObject.SetActive(false);
				unsubscribe();
			}
		}
	

		// With no stored headstarts and too few tokens, the button is shown dimmed to half alpha
		// with its price and stops taking presses.
		if(game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.HEAD_START] <= 0 && game_manager.game_data_stored.token_wallet < constants.HEADSTART_COST)
		{
			foreach (Transform child in transform)
			{
				SpriteRenderer sprite_rend = child.GetComponent<SpriteRenderer>();
				if (sprite_rend != null)
				{
					sprite_rend.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					sprite_rend.enabled = true;
				}
				else
				{
					TextMesh text_mesh = child.GetComponent<TextMesh>();
					if (text_mesh != null)
					{
						text_mesh.renderer.enabled = true;
						text_mesh.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					}
				}
			}

			m_button_text.text = constants.HEADSTART_COST.ToString();
			
			m_token_sprite.renderer.enabled = true;
			unsubscribe();
		}
		else if(game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.HEAD_START] <= 0)
		{
			m_button_text.text = constants.HEADSTART_COST.ToString();
			
			m_token_sprite.renderer.enabled = true;	
		}
		else
		{
			// Otherwise show how many stored headstarts remain and hide the token icon.
			m_button_text.text = game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.HEAD_START].ToString();
			
			m_token_sprite.renderer.enabled = false;
		}
	
	}
	

	public override void handle_press_event ()
	{
		// Presses arriving while the app is suspended are ignored, but still reported as handled.
		if(m_is_paused == true)
		{
			button_manager.instance.button_finished_handling_event_call_back();
			return;
		}
		
		stack_manager stack_script = GameObject.Find("stack").GetComponent<stack_manager>();
		stack_script.setup_head_start_rows();
	
		if(m_tap_script != null)
		{
			FindObjectOfType<gameplay_countdown>().is_waiting_for_tutorial = false;
			m_tap_script.hide();
		}
		
		
		base.handle_press_event ();
		// The headstart can be used once per round; the button hides itself after use.
		gameObject.SetActive(false);
	}

	public void OnApplicationPause(bool paused) 
	{
		if (paused)
		{
			// Pushing z back by 1000 keeps the button from being the frontmost hit while
			// suspended; resuming restores it, and a resume with no suspend before it does nothing.
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1000);
			m_is_paused = true;
		}
		else if (m_is_paused)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1000);
			m_is_paused = false;
		}
	}
}
