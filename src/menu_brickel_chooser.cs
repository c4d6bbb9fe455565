/*
 * Fills a grid with a preview of each unlocked block and shows the saved avatar large, or hides
 * the customize button when no look is stored.
 */
using UnityEngine;

public class menu_brickel_chooser : MonoBehaviour 
{
	//references
	public GameObject m_block_0;
	public Transform m_brickelpedia;
	public block_script m_large_block;
	public GameObject m_customize_button;
	
	
	void Start () 
	{
		game_manager.audio_manager_script.play(audio_manager.audio.BRICKELL_EDITOR);
		
		GameObject block = null;
		
		for (int i = 0; i < constants.BLOCK_ORDER.Length; i++) 
		{
			if (game_manager.game_data_stored.unlocked_blocks[(int)constants.BLOCK_ORDER[i]]) 
			{
				// Four columns 1.5 units apart. i counts all of BLOCK_ORDER, so locked blocks
				// leave gaps. Example: i = 5 gives an offset of (1.5, -1.5).
				Vector3 new_position = m_block_0.transform.position + new Vector3(i % 4 * 1.5f, (i / 4 * -1.5f), 0);
				
				block = Instantiate(m_block_0, new_position, Quaternion.identity) as GameObject;
				block.name = "block_" + ((int)constants.BLOCK_ORDER[i]).ToString();
				block.SetActive(true);
				block.GetComponent<block_script>().create_look((int)constants.BLOCK_ORDER[i], (int)constants.BLOCK_ORDER[i], (int)constants.BLOCK_ORDER[i], (int)constants.BLOCK_ORDER[i], (int)constants.BLOCK_ORDER[i], false, false);
				block.transform.parent = m_brickelpedia;
			}
		}
		
		// block is the last preview created, and that is what the scroller receives.
		gameObject.GetComponent<menu_scroller>().initialize(block.transform);
		
		block_manager.block_class avatar = game_manager.game_data_stored.avatar_block;
		// An eyes index of -1 means no avatar look is stored, and then the plain_block placeholder
		// stays.
		if (avatar.m_eyes_index != -1) 
		{
			m_large_block.create_look(avatar.m_color_index, avatar.m_top_index, avatar.m_eyes_index, avatar.m_mouth_index, avatar.m_bottom_index, true, false);
			
			Transform plain_block = transform.FindChild("plain_block");
			if (plain_block != null) 
			{
				Destroy(plain_block.gameObject);
			}
		}
		else
		{
			m_customize_button.SetActive(false);
		}
	}
		
	// Update is called once per frame
	void Update () 
	{
		
	}
}
