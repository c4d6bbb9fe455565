/*
 * Opens the block editor prefab at a fixed point under the camera, can hand it a block to start
 * from, and destroys it on shutdown.
 */
using UnityEngine;

public class menu_brickel_editor_state : menu_base
{
	block_manager.block_class m_edited_block;
	
	/// <summary>
	/// With no block, the editor's Start loads the stored avatar instead.
	/// </summary>
	public menu_brickel_editor_state()
	{
		m_edited_block = null;
	}
	public menu_brickel_editor_state(block_manager.block_class edited_block)
	{
		m_edited_block = edited_block;
	}
	
	//Entering this state
	public override void init(menu_manager manager)
	{
		this.menu_type = (int)constants.MENU_STATES.BRICKEL_EDITOR;
		m_manager = manager;
		
		Vector3 cam_pos = new Vector3(0,5.12f,-1);
		this.menu_object = Object.Instantiate (m_manager.m_menu_state_prefabs[this.menu_type], cam_pos, Quaternion.identity) as GameObject;
		this.menu_object.transform.parent = common_script_camera.instance.transform;
		
		if (m_edited_block != null) 
		{
			// This call comes right after Instantiate, so menu_brickel_editor.init runs before
			// that component's Start.
			this.menu_object.GetComponent<menu_brickel_editor>().init(m_edited_block);
		}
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
