/*
 * Displays the map menu. init records the menu type and manager, then creates that type's prefab
 * from the manager's list. It is placed at the horizontal center, 45% up the viewport, and
 * parented to the camera so it moves with the camera. shutdown destroys the instance if it exists.
 */
using UnityEngine;

public class menu_map_state : menu_base
{
	public menu_map_state()
	{
	}

	// init()
	override public void init(menu_manager manager)
	{
		menu_type = constants.MENU_MAP_STATE;
		m_manager = manager;

		Vector3 near_top_center_position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.45f, 0.0f));
		near_top_center_position.z = -2.0f;

		menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[this.menu_type], near_top_center_position , Quaternion.identity) as GameObject;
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
