/*
 * Hides the linked power-up dialogue box on press, then runs the base handler and tells the
 * manager the press is done.
 */
using UnityEngine;

public class button_close_power_up_dialogue_box : button
{
	public GameObject m_dialogue_box;
	private power_up_dialogue_box m_dialogue_script;

	protected override void Start ()
	{
		// The dialogue script is cached from the assigned m_dialogue_box before base.Start runs.
		m_dialogue_script = m_dialogue_box.transform.GetComponent<power_up_dialogue_box>();
		
		base.Start();
	}

	public override void handle_press_event ()
	{
		m_dialogue_script.hide();
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
	}

}
