/*
 * Creates the prefab chosen by the inherited menu_type at the fixed world position (0, 5.12, -1),
 * and destroys that instance on shutdown.
 */
using UnityEngine;

public class menu_more_games_state : menu_base
{
	public menu_more_games_state()
	{
	}
	
	// init()
	override public void init(menu_manager manager)
	{
		m_manager = manager;

		menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], new Vector3(0.0f, 5.12f, -1.0f), Quaternion.identity) as GameObject;
		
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
