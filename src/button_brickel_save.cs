/*
 * Labels itself with the SHOP locale text and on press opens the save popup for the block
 * currently being edited in the brickel editor.
 */
using UnityEngine;

public class button_brickel_save : button
{
	
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
		
		if(m_button_text){
			m_button_text.text = game_manager.locale.SHOP;
		}
	}
		
	public override void handle_press_event()
	{	
		Debug.Log("SAVE BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		block_manager.block_class selected_block = FindObjectOfType<menu_brickel_editor>().edited_block_stats;

		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		mm.push_new_state ( new menu_brickel_save_state(selected_block), (int)constants.MENU_STATES.BRICKEL_SAVE_POPUP);
	}
}
