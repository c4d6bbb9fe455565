/*
 * Displays the restore-purchases menu. init takes the prefab at this menu type's index in the
 * manager's list, places it at the viewport center with z -2 and parents it to the camera.
 * shutdown destroys it.
 */
using UnityEngine;

public class menu_restore_purchases : menu_base
{
	public menu_restore_purchases()
	{
	}
	
	// init()
	override public void init(menu_manager manager)
	{
		menu_type = constants.MENU_RESTORE_PURCHASES;
		m_manager = manager;
		
		Vector3 position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f));
		position.z = -2.0f;
		
		menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[this.menu_type], position , Quaternion.identity) as GameObject;
		menu_object.transform.parent =  common_script_camera.instance.transform;
		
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
