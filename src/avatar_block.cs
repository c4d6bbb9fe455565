using UnityEngine;

public class avatar_block : MonoBehaviour 
{
	public bool m_small_block	= false;	//This is a small 4 block that resides at the settigns menu
	
	// Use this for initialization
	void Start () 
	{
		block_script bs	= GetComponent<block_script>();
		block_manager.block_class b			= game_manager.game_data_stored.avatar_block;
		// An eyes index of -1 keeps the plain block; otherwise the custom look is built and the
		// plain_block child destroyed.
		if( b.m_eyes_index != -1 )
		{
			if( m_small_block == true )
			{	
				bs.create_look(b.m_color_index, b.m_top_index, b.m_eyes_index, b.m_mouth_index, b.m_bottom_index, false, false);
			}
			else
			{
				bs.create_look(b.m_color_index, b.m_top_index, b.m_eyes_index, b.m_mouth_index, b.m_bottom_index, false, true);
			}
			
			Transform tt		= transform.FindChild("plain_block");
			if( tt != null )
			{
				Destroy( tt.gameObject );
			}
		}
		
		Resources.UnloadUnusedAssets();
	}
}
