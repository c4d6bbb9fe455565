/*
 * Closing button that leads to the next screen. On press it pops the current menu state and pushes
 * the unlocked state while game_manager still lists blocks just unlocked, and the level results
 * state otherwise.
 */
using UnityEngine;

public class button_unlocked_ok : button
{
	protected override void Start()
	{
		base.Start();
	}
	
	public override void handle_press_event()
	{
		Debug.Log("UNLOCKED_OK BUTTON HAS BEEN PRESSED ~~");

        base.handle_press_event();

        menu_manager menu_manager_script = GameObject.Find("menu_manager").GetComponent<menu_manager>();

        // Both branches pop first, so the new state replaces the current one instead of stacking
        // on it.
        if (game_manager.instance.m_blocks_just_unlocked.Count > 0)
        {
            menu_manager_script.pop_state();
            menu_manager_script.push_new_state(new menu_unlocked_state(), (int)constants.MENU_STATES.UNLOCKED);
        }
        else
        {
            menu_manager_script.pop_state();
            menu_manager_script.push_new_state(new menu_level_result_state(), (int)constants.MENU_STATES.LEVEL_RESULTS);
        }
	}
}
