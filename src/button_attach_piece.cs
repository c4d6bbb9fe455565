using UnityEngine;

public class button_attach_piece : button
{

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}
	
	public override void handle_press_event()
	{
		Debug.Log("ATTACH_PIECE BUTTON HAS BEEN PRESSED ~~");

		// we get the number after the first underscore
		string[] split_name = name.Split (new char[]{'_'});
		// The object name must carry an integer after its first underscore, or parsing throws.
		int index = int.Parse(split_name[1]);
		
		if(m_message != null && m_target != null){
			// Unlike the base class, no sound plays here; the index is sent as the message
			// argument.
			m_target.SendMessage(m_message, index);
		}
		
		button_manager.instance.button_finished_handling_event_call_back ();
	}
}
