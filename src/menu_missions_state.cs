/*
 * Displays the missions menu. init stores the type and manager, then creates the prefab at the
 * viewport center with z forced to -1, without parenting it to the camera. shutdown destroys it if
 * present.
 */
using UnityEngine;

public class menu_missions_state : menu_base
{
	public menu_missions_state()
	{
	}
	
	// init()
	override public void init(menu_manager manager)
	{
		menu_type = constants.MENU_MISSIONS_STATE;
		m_manager = manager;

		Vector3 near_center_position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f));
		near_center_position.z = -1.0f;

		menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[this.menu_type], near_center_position , Quaternion.identity) as GameObject;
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
