/*
 * Popup that confirms saving the edited block. init shows a preview, and accept_button stores the
 * block as the avatar and saves, logs an analytics event and closes two menu states. It then
 * records a timestamp and an achievement.
 */
using UnityEngine;

public class menu_brickel_save : MonoBehaviour 
{
	block_manager.block_class m_edited_block;
	public block_manager.block_class edited_block_stats{ get { return m_edited_block; } }
	
	public void init(block_manager.block_class edited_block)
	{
		m_edited_block = edited_block;
		block_script block = GetComponentInChildren<block_script>();
		block.create_look(m_edited_block.m_color_index, m_edited_block.m_top_index, m_edited_block.m_eyes_index, m_edited_block.m_mouth_index, m_edited_block.m_bottom_index, false, true);
		Resources.UnloadUnusedAssets();
	}
	
	// Use this for initialization
	void Start () 
	{
		GameObject.Find("question_text").GetComponent<TextMesh>().text = game_manager.locale.SAVE_YOUR_BRICKEL;
	}


	private void accept_button()
	{
		game_manager.game_data_stored.avatar_block = m_edited_block;
		game_manager.game_data_stored.save();
		
		//analytics
		string[] paramsArr = new string[] {"Color", "Top", "Eyes", "Mouth", "Bottom"};
		// Casting an index to constants.BLOCKS and calling ToString gives the member's name, or
		// the number when no member has that value.
		string[] valuesArr = new string[] {((constants.BLOCKS)m_edited_block.m_color_index).ToString(), ((constants.BLOCKS)m_edited_block.m_top_index).ToString(), ((constants.BLOCKS)m_edited_block.m_eyes_index).ToString(), ((constants.BLOCKS)m_edited_block.m_mouth_index).ToString(), ((constants.BLOCKS)m_edited_block.m_bottom_index).ToString()};
		game_manager.analytics_event("Brickel Customized", paramsArr, valuesArr, 1L);
		
		menu_manager menu_manager_script = ((GameObject.Find("menu_manager")).transform).GetComponent<menu_manager>();
		// pop_state runs twice, as on the erase popup, before the timestamp and achievement calls.
		menu_manager_script.pop_state();
		menu_manager_script.pop_state();
		
		game_manager.game_data_stored.save_avatar_timestamp();
		
		game_manager.achiever.customize_avatar();
	}
}
