/*
 * A numbered button that, on press, gives the avatar the number after the first underscore in its
 * name for all five parts, saves it with an avatar timestamp and pops the menu state. Button 2
 * also starts the tutorial tap when the tapper is at state 4.
 */
using UnityEngine;

public class button_apply_block : button
{
	tutorial_tapper m_tap_script;

	private void Start()
	{
		base.Start ();

		GameObject tutorial_tap = GameObject.Find ("tutorial_tap");
		if(tutorial_tap != null){
			if(int.Parse(this.name.Split ('_')[1]) == 2){
				m_tap_script = tutorial_tap.transform.GetComponent<tutorial_tapper>();
				if(m_tap_script.current_state == 4){
					m_tap_script.init_button_tap(this.gameObject);
				}
			}
		}
	}
	
	public override void handle_press_event()
	{
		Debug.Log("APPLY BLOCK BUTTON HAS BEEN PRESSED");

		if(m_tap_script != null){
			m_tap_script.hide ();
		}

		button_manager.instance.button_finished_handling_event_call_back ();
		
		// let the button play its sound and send its message back
		base.handle_press_event();

		// A name such as "apply_3" gives (3,3,3,3,3), the uniform avatar that blocker_unlocker's
		// outfit slots test for.
		int user_block_type = int.Parse(this.name.Split ('_')[1]);

		block_manager.block_class save_block = new block_manager.block_class
		(
			user_block_type, user_block_type, user_block_type, user_block_type, user_block_type
		);

		game_manager.game_data_stored.avatar_block = save_block;
		game_manager.game_data_stored.save ();
		
		game_manager.game_data_stored.save_avatar_timestamp ();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		
		mm.pop_state ();
	}
}
