using UnityEngine;

public class button_choose_block : button
{
	tutorial_tapper m_tap_script;
	float button_bottom_pos = 0.6f;
	float button_top_pos = 7.8f;

	protected override void Start ()
	{
		base.Start();
		
		GameObject go_tap = GameObject.Find("tutorial_tap");
		if (go_tap != null) 
		{
			// tap script should have just been created, won't be initialized until next frame callback
			int block_index = int.Parse(name.Split('_')[1]);
			// The block index comes from the second underscore-separated part of the object name,
			// so a name like "block_3" maps to BLOCK_ORDER[3].
			if((constants.BLOCK_ORDER[block_index]) == constants.BLOCKS.SUMMER_BOY) {
				
				m_tap_script = go_tap.transform.GetComponent<tutorial_tapper>();
				// Only in tutorial state 3 does this block get the tutorial tap pointer attached.
				if(m_tap_script.current_state == 3) { // 3 is the state that we want to see blocks that the player doesn't have
					m_tap_script.init_button_tap(this.gameObject); // setup the tap
				}
			}
		}
	}
	
	public override void handle_press_event ()
	{
		// Presses on a button scrolled outside the visible band (y 0.6 to 7.8) are ignored, but
		// the manager is still released so later touches keep working.
		if( (transform.position.y < button_bottom_pos) || (transform.position.y > button_top_pos) )
		{
			button_manager.instance.button_finished_handling_event_call_back ();
			base.handle_press_event ();
			return;
		}
		
		Debug.Log("CHOOSE BLOCK BUTTON HAS BEEN PRESSED");
		
		if (m_tap_script != null)
		{
			m_tap_script.hide();
		}
		
		// Release the manager before pushing the new menu state so the next touch is accepted.
		button_manager.instance.button_finished_handling_event_call_back ();
		base.handle_press_event ();
		
		menu_sidescroller script = FindObjectOfType<menu_sidescroller>();
		script.backup_screen_pos();
		
		int block_index = int.Parse(name.Split('_')[1]);
		game_manager.analytics_event("Brickel Chosen", "Brickel", constants.BLOCK_ORDER[block_index].ToString(), 1);
		// clear the block share
		game_manager.game_data_stored.newly_discovered_blocks[(int) constants.BLOCK_ORDER[block_index]] = false;
		
		menu_manager mm_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
		mm_script.push_new_state(new menu_brickel_select_state(block_index), (int)constants.MENU_STATES.BRICKELPEDIA_POPUP);
	}
}
