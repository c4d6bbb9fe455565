/*
 * Logs the press and releases the manager's handling flag, without calling the base press handler.
 */
using UnityEngine;

public class button_clear_banners : button
{
	protected override void Start ()
	{
		base.Start();
	}

	void Update ()
	{
	}

	public override void handle_press_event ()
	{
		Debug.Log("REMOVE BANNERS HAVE BEEN PRESSED HULK SMASH!!!!!!!!!!!!!!!!");
		button_manager.instance.button_finished_handling_event_call_back ();
	}

}
