/*
 * Dresses a block in the player's stored avatar look when it starts. An eyes index of -1 leaves
 * the block as it is. Otherwise the look is built, with the last argument false for the small
 * settings-menu block and true for others, and any child named plain_block is removed. Unused
 * assets are unloaded afterwards.
 */
using UnityEngine;

public class avatar_block : MonoBehaviour 
{
	public bool m_small_block	= false;	//This is a small 4 block that resides at the settigns menu
	
	// Use this for initialization
	void Start () 
	{
		block_script look_script	= GetComponent<block_script>();
		block_manager.block_class avatar			= game_manager.game_data_stored.avatar_block;
		if( avatar.m_eyes_index != -1 )
		{
			if( m_small_block == true )
			{	
				look_script.create_look(avatar.m_color_index, avatar.m_top_index, avatar.m_eyes_index, avatar.m_mouth_index, avatar.m_bottom_index, false, false);
			}
			else
			{
				look_script.create_look(avatar.m_color_index, avatar.m_top_index, avatar.m_eyes_index, avatar.m_mouth_index, avatar.m_bottom_index, false, true);
			}
			
			Transform plain_block_trans		= transform.FindChild("plain_block");
			if( plain_block_trans != null )
			{
				Destroy( plain_block_trans.gameObject );
			}
		}
		
		Resources.UnloadUnusedAssets();
	}
}
