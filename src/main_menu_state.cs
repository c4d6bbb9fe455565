/*
 * Entering the main menu starts the menu music and places the menu prefab at the camera's centre,
 * parented to the camera; leaving destroys it.
 */
using UnityEngine;

public class main_menu_state : menu_base
{
	//Entering this state
	public override void init(menu_manager manager)
	{
		game_manager.audio_manager_script.play(audio_manager.audio.MENU);
		
		this.menu_type = constants.MENU_MAIN_MENU_STATE;
		m_manager = manager;
		
		
		// Viewport (0.5, 0.5) is the screen centre; z is forced to -2 on the next line.
		Vector3 cam_pos = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f,0.5f,0));
		cam_pos.z = -2;
		
		this.menu_object = Object.Instantiate (m_manager.m_menu_state_prefabs[this.menu_type], cam_pos, Quaternion.identity) as GameObject;
		this.menu_object.transform.parent = common_script_camera.instance.transform;
	}
	
	//Executing this state
	public override void input()
	{
	}
	public override void shutdown()	//Exiting this state
	{
		if( this.menu_object != null )
		{
			Object.Destroy( this.menu_object );
		}
	}
}
