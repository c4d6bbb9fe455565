/*
 * Records which build a picker button selects, saves it, tags the user in HoneyTracks, then loads
 * the Blocks scene and destroys the picker's parent object.
 */
using UnityEngine;

public class button_choose_build : button
{
	protected override void Start ()
	{
		base.Start();
	}
	
	public override void handle_press_event ()
	{
		Debug.Log("BUILD BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
		
		//selected build
		if (name.StartsWith ("button_a"))
		{
			game_manager.game_data_stored.b_build = false;
		}
		else
		{
			game_manager.game_data_stored.b_build = true;
		}

		game_manager.game_data_stored.save();

		HoneyTracks.Tracking tracking = HoneyTracks.Tracking.GetInstance();
		tracking.TrackUserCustomStaticClassification("Internal Build");
		tracking.Commit();

		Application.LoadLevel("Blocks");

		GameObject.Destroy(transform.parent.gameObject);
	}
}
