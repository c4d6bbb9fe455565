/*
 * Builds the gameplay screen from one prefab. init moves the HUD, countdown and continue messages
 * onto the camera so they follow it, detaches the block stack to the scene root, then places the
 * stack and the camera. shutdown destroys those objects one by one, plus every object tagged row,
 * because none of them still sit under the prefab root.
 */
using UnityEngine;

public class gameplay_state : menu_base
{
	GameObject hud;
	GameObject stack;
	GameObject count_animation;
	GameObject continue_message;
	GameObject continue_message_video;
	
	//Entering this state
	public override void init(menu_manager manager)
	{
		this.menu_type = constants.MENU_MAIN_GAMEPLAY;
		m_manager = manager;
		this.menu_object = Object.Instantiate (m_manager.m_menu_state_prefabs[this.menu_type], Vector3.zero, Quaternion.identity) as GameObject;
		hud									= this.menu_object.transform.FindChild( "hud" ).gameObject;
		stack								= this.menu_object.transform.FindChild( "stack" ).gameObject;
		count_animation						= this.menu_object.transform.FindChild( "count_down_animation" ).gameObject;
		continue_message					= this.menu_object.transform.FindChild( "continue_message" ).gameObject;
		continue_message_video				= this.menu_object.transform.FindChild( "continue_message_video" ).gameObject;
		
		// Setting parent keeps the world position; z is then set in local space, 9.85 ahead of the
		// camera, so the HUD keeps that depth wherever the camera moves.
		hud.transform.parent				= common_script_camera.instance.transform;
		hud.transform.localPosition 		= new Vector3( hud.transform.localPosition.x, hud.transform.localPosition.y, 9.85f );
		
		// With no parent, the stack stays put in world space while the camera moves.
		stack.transform.parent				= null;
		
		count_animation.transform.parent	= common_script_camera.instance.transform;
		
		continue_message.transform.parent	= common_script_camera.instance.transform;
		continue_message_video.transform.parent = common_script_camera.instance.transform;
		
		
		stack.transform.position 							= new Vector2 ( 0, -.25f );  // where the blocks spawn at
		common_script_camera.instance.transform.position 	= new Vector3( -3.84f, 0, -10 );
		// x -999 parks both messages far outside the view, and as camera children they keep that
		// offset from the camera.
		continue_message.transform.position = new Vector3(-999,0,10);
		continue_message_video.transform.position = new Vector3(-999,0,10);
	}
	
	//Executing this state
	public override void input()
	{
	}
	public override void shutdown()	//Exiting this state
	{
		// menu_object is null if init never ran, and then nothing is torn down.
		if( this.menu_object != null )
		{
			common_script_camera.instance.GetComponent<camera_controller>().restart_camera();
			
			GameObject[] rows = GameObject.FindGameObjectsWithTag("row");
			foreach (GameObject row in rows)
			{
				Object.Destroy(row);
			}
			
			Object.Destroy( hud );
			Object.Destroy( stack );
			Object.Destroy( this.count_animation );
			Object.Destroy( this.continue_message );
			Object.Destroy( this.continue_message_video );
			Object.Destroy( this.menu_object );
		}
	}
}
