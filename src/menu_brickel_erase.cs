/*
 * Popup that asks whether to start the block over. init shows a preview of the block, Start fills
 * in the localized texts, and accept_button replaces the editor with a fresh one.
 */
using UnityEngine;


public class menu_brickel_erase : MonoBehaviour
{
	block_manager.block_class m_edited_block;
	public block_manager.block_class edited_block_stats{ get { return m_edited_block; } }
	
	public void init(block_manager.block_class edited_block)
	{
		m_edited_block = edited_block;
		block_script block = GetComponentInChildren<block_script>();
		block.create_look(m_edited_block.m_color_index, m_edited_block.m_top_index, m_edited_block.m_eyes_index, m_edited_block.m_mouth_index, m_edited_block.m_bottom_index, false, true);
		// Asks Unity to free assets that no loaded object still references.
		Resources.UnloadUnusedAssets();
	}
		
	// Use this for initialization
	void Start () 
	{
		GameObject.Find ("erase_title").GetComponent<TextMesh>().text = game_manager.locale.ERASE;
		GameObject.Find ("question_text").GetComponent<TextMesh>().text = game_manager.locale.START_OVER;
		
	}
	
	private void accept_button()
	{
		m_edited_block = new block_manager.block_class(-1,-1,-1,-1,-1);
		menu_manager menu_manager_script = ((GameObject.Find("menu_manager")).transform).GetComponent<menu_manager>();
		// Two pops, then a new editor state with no block, whose Start loads the stored avatar as
		// the default look.
		menu_manager_script.pop_state();
		menu_manager_script.pop_state();
		menu_manager_script.push_new_state(new menu_brickel_editor_state(), (int)constants.MENU_STATES.BRICKEL_EDITOR);
	}
}
