/*
 * Closes the save or erase popup and returns to a fresh brickel editor state carrying the edited
 * block.
 */
using UnityEngine;

public class button_brickel_save_back : button
{
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}
	
	public override void handle_press_event()
	{
		Debug.Log("BACK BUTTON HAS BEEN PRESSED ~~ RETURNING TO PREVIOUS MENU STATE");
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		// let the button play its sound and send its message back
		base.handle_press_event();
		
		// The save popup is checked before the erase popup; if neither is found, the editor state
		// gets null.
		block_manager.block_class selected_block = null;
		menu_brickel_save mbs =  FindObjectOfType<menu_brickel_save>();
		if(mbs != null){
			selected_block = mbs.edited_block_stats;
		}else{
			menu_brickel_erase mbe =  FindObjectOfType<menu_brickel_erase>();
			if(mbe != null){
				selected_block = mbe.edited_block_stats;
			}
		}
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		
		// Two states are popped before the editor state is pushed again.
		mm.pop_state ();
		mm.pop_state ();
		mm.push_new_state (new menu_brickel_editor_state(selected_block), (int)constants.MENU_STATES.BRICKEL_EDITOR);
	}
}
