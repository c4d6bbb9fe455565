/*
 * Opens the save popup prefab at (0, 0, -2) under the camera, passes it the edited block, and
 * destroys it on exit.
 */
using UnityEngine;

public class menu_brickel_save_state : menu_base
{
	block_manager.block_class m_edited_block;
	
	public menu_brickel_save_state(block_manager.block_class edited_block)
	{
		m_edited_block = edited_block;
	}

	//Entering this state
	public override void init(menu_manager manager)
	{
		this.menu_type = (int)constants.MENU_STATES.BRICKEL_SAVE_POPUP;
		m_manager = manager;
		
		Vector3 cam_pos = new Vector3(0,0,-2);
		this.menu_object = Object.Instantiate (m_manager.m_menu_state_prefabs[this.menu_type], cam_pos, Quaternion.identity) as GameObject;
		this.menu_object.transform.parent = common_script_camera.instance.transform;
		// This runs right after Instantiate, so the preview is drawn before the popup's Start. The
		// block must not be null, because menu_brickel_save.init reads its fields.
		this.menu_object.GetComponent<menu_brickel_save>().init(m_edited_block);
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
