/*
 * Gives this object the look stored in a block_class by passing its color, top, eyes, mouth and
 * bottom indices to create_look, then removes the "plain_block" child.
 */
using UnityEngine;


public class friend_avatar_block : MonoBehaviour 
{
	public friend_avatar_block()
	{
	}

	public void set_avatar(block_manager.block_class avatar_block)
	{
		block_script	look_script = GetComponent<block_script>();

		// An eyes index of -1 skips create_look and keeps plain_block.
		if(avatar_block.m_eyes_index != -1)
		{	
			look_script.create_look(avatar_block.m_color_index,avatar_block.m_top_index,avatar_block.m_eyes_index,avatar_block.m_mouth_index,avatar_block.m_bottom_index,false,false);

			Transform	plain_block_trans = transform.FindChild("plain_block");

			if(plain_block_trans != null)
			{
				Destroy(plain_block_trans.gameObject);
			}
		}

		// Runs whether or not the look was applied.
		Resources.UnloadUnusedAssets();
	}
}
