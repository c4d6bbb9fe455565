/*
 * Shows how far the player is from the start of the next height zone that unlocks a block, with
 * that block's look if it is already unlocked or a mystery block if not. init picks the nearest
 * zone start above the current height, fills in the text and places the HUD under the camera.
 * Update then refreshes the distance and bobs the arrows each frame. When the distance reaches
 * zero the HUD is pushed out of view, and once the height reaches one past that zone's end, Update
 * calls init again for the following zone.
 */
using UnityEngine;

public class next_zone_hud : MonoBehaviour 
{
	public Transform m_arrow_left;
	public Transform m_arrow_right;
	public GameObject m_mystery_brickel;
	public GameObject m_discovered_brickel;
	public TextMesh m_height_text;
	
	private int m_target_height 				= 0;
	private int m_current_height_number 		= 0;
	private int m_top_of_height_zone			= 0;
	
	private bool m_activated					= false;
	
	public void init()
	{
		if(game_manager.blocker_unlocker_script.m_block_unlock_prerequisites.Count == 0)
			return;
			
		// 9999 is a sentinel: a zone starting at or above it is never chosen. If it survives the
		// loop, no zone lies ahead, so init returns without activating the HUD.
		int lowest_height 	= 9999;
		int new_block_id 	= -1;
		foreach(int[] prerequisite in game_manager.blocker_unlocker_script.m_block_unlock_prerequisites)
		{
			int height = prerequisite[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START];
			
			if(height > game_manager.game_data_stored.current_height)
			{			
				// The strict comparison keeps the first entry when two zones share a start height.
				if(height < lowest_height)
				{
					lowest_height 			= height;
					m_top_of_height_zone 	= prerequisite[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END];
					new_block_id 			= prerequisite[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID];
				}			
			}
		}
		

		if(lowest_height == 9999)
		{
			return;
		}
		
		m_target_height 		= lowest_height;
		// The value is negative while the player is below the zone: at height 10 with a target of
		// 25 the text reads "-15 M".
		m_current_height_number = game_manager.game_data_stored.current_height - m_target_height;
		
		m_height_text.text = m_current_height_number.ToString() + " M";
		
		if(game_manager.game_data_stored.unlocked_blocks[new_block_id] == true)
		{
			m_mystery_brickel.SetActive(false);
			m_discovered_brickel.SetActive(true);
			
			block_script 	block_script_component 	= m_discovered_brickel.GetComponent<block_script> ();
			block_script_component.create_look(new_block_id, new_block_id, new_block_id, new_block_id, new_block_id, false, false);
		}
		else
		{
			m_mystery_brickel.SetActive(true);
			m_discovered_brickel.SetActive(false);
		}
		
		// Positioning
		Vector3 pos 	= new Vector3(0.5f, 1, 0);
		pos 			= common_script_camera.instance.camera.ViewportToWorldPoint(pos);
		// The HUD sits 1.4 units below the top centre of the camera view. Parenting it to the
		// camera keeps it there as the camera moves.
		this.transform.position 	= new Vector3(pos.x, pos.y - 1.4f, -1);
		this.transform.parent 		= common_script_camera.instance.transform;
		
		float sin 				= Mathf.Sin(Time.time);
		m_arrow_left.localPosition 	= new Vector3(m_arrow_left.localPosition.x, sin, m_arrow_left.localPosition.z);
		m_arrow_right.localPosition 	= new Vector3(m_arrow_right.localPosition.x, sin, m_arrow_right.localPosition.z);
		
		m_activated = true;
	}
	
	void Update()
	{     
		if(m_activated == false)
			return;
				
		if(m_current_height_number == 0)
		{	
			// we reached a new zone, find the new block type and reinit.
			if(game_manager.game_data_stored.current_height == m_top_of_height_zone + 1)
			{
				init();
			}
			
			return;
		}
		
		int height = game_manager.game_data_stored.current_height - m_target_height;
		
		if(m_current_height_number != height)
		{
			m_current_height_number 	= height;
			m_height_text.text 			= m_current_height_number.ToString() + " M";
		}
		
		float sin 						= Mathf.Sin (Time.time * 2);		
		// The arrows bob between -0.5 and 0.5 on their local y, twice as fast as the first
		// placement in init.
		sin /= 2;
				
		m_arrow_left.localPosition 		= new Vector3(m_arrow_left.localPosition.x, sin, m_arrow_left.localPosition.z);
		m_arrow_right.localPosition 	= new Vector3(m_arrow_right.localPosition.x, sin, m_arrow_right.localPosition.z);
		
		if(m_current_height_number == 0)
		{
			hide();
		}
		
	}
	
	public void hide()
	{
		// This runs once per zone, because Update returns early while the distance is zero. init
		// puts z back to -1.
		this.transform.position -= new Vector3(0, 0, 500);
	}
}
