using UnityEngine;

public class button_back_from_chooser : button
{
	/// <summary>
	/// Static so it survives the scene load below and can be read in the next scene.
	/// </summary>
	public static bool m_just_returned_from_chooser = false;
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}
	
	public override void handle_press_event()
	{
		Debug.Log("BACK BUTTON HAS BEEN PRESSED ~~ RETURNING TO PREVIOUS MENU STATE");
		
		m_just_returned_from_chooser = true;
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		// let the button play its sound and send its message back
		base.handle_press_event();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
		
		// Loads the scene directly instead of popping a menu state.
		Application.LoadLevel ("Blocks");
	}
}
