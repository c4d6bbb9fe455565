/*
 * Shows the about screen from its prefab at a fixed world point and destroys it on exit.
 */
using UnityEngine;

public class menu_about_state : menu_base
{
	//Entering this state
	public override void init(menu_manager manager)
	{
		this.menu_type = (int)constants.MENU_STATES.ABOUT;
		m_manager = manager;
		
		Vector3 cam_pos = new Vector3(0,5.12f,-1);
		this.menu_object = Object.Instantiate (m_manager.m_menu_state_prefabs[this.menu_type], cam_pos, Quaternion.identity) as GameObject;
		// Parenting keeps the world position, so the offset from the camera depends on where the
		// camera is at this moment.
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
