/*
 * Displays the pause menu at the viewport center at z -2, parented to the camera. menu_manager
 * skips shutting down the state beneath when it pushes pause, so gameplay objects stay in place
 * while this menu is open.
 */
using UnityEngine;

public class menu_pause_state : menu_base
{
	public menu_pause_state()
	{
	}
	
	// init()
	override public void init(menu_manager manager)
	{
		menu_type = constants.MENU_PAUSE_STATE;
		m_manager = manager;
		
		Vector3 near_center_position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f));
		near_center_position.z = -2.0f;
		
		menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[this.menu_type], near_center_position , Quaternion.identity) as GameObject;
		 menu_object.transform.parent = common_script_camera.instance.transform;
		
	} // init()
	
	
	// input()
	override public void input()
	{
	} // input()
	
	
	// shutdown()
	override public void shutdown()
	{
		if (menu_object != null)
		{
			Object.Destroy(menu_object);
		}
		
	} // shutdown()

} // class
