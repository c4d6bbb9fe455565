/*
 * On press, runs the base handler, releases the manager's handling flag and pushes the leaderboard
 * menu state onto the scene's menu_manager.
 */
using UnityEngine;

public class button_leaderboard : button
{
	protected override void Start ()
	{
		base.Start();
	}

	public override void handle_press_event ()
	{
		Debug.Log("LEADERBOARD BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();

		menu_manager mm_script = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		mm_script.push_new_state(new menu_leaderboard_state(), (int)constants.MENU_STATES.LEADERBOARD);
	}
}
