/*
 * Edits a block's five parts. Each part button sets m_mode and rebuilds a row of sprites for that
 * part. Tapping a sprite calls attach_piece_button, which writes the sprite's index into
 * m_block_stats and redraws the large preview. Once the row holds more than four sprites it
 * scrolls sideways by drag and by a decaying fling, and a strip of dots shows how far it has
 * moved. init may preset m_block_stats before Start runs; otherwise Start loads the stored avatar.
 */
using UnityEngine;
using System.Collections.Generic;

public class menu_brickel_editor : MonoBehaviour 
{
	//constants
	private Vector3 SELECTION_POS_COLOR = new Vector3(-3.07f, 0, -0.5f);
	/// <summary>
	/// The SELECTION_POS values are local positions that move the m_selection highlight over each
	/// part button.
	/// </summary>
	private Vector3 SELECTION_POS_TOP = new Vector3(-1.56f, 0, -0.5f);
	private Vector3 SELECTION_POS_EYES = new Vector3(-0.01f, 0, -0.5f);
	private Vector3 SELECTION_POS_MOUTH = new Vector3(1.5f, 0, -0.5f);
	private Vector3 SELECTION_POS_BOTTOM = new Vector3(3.02f, 0, -0.5f);
	
	/// <summary>
	/// Largest per-frame fling step, in world units.
	/// </summary>
	private float MAX_SCROLL_SPEED = .25f;
	/// <summary>
	/// World spacing between sprites in the row; it also sets the scroll limit.
	/// </summary>
	private float DISTANCE_BETWEEN_PIECES = 2.0f;
	
	
	//references
	public block_script m_large_block;
	
	public Transform m_selection;
	public Transform m_scrolling_bits;
	public GameObject m_scroll_bit_0;
	public Transform m_scrolldot_highlight;
	public Transform[] m_scrolldots;
	
	//variables
	private Transform m_transform;
	
	/// <summary>
	/// All -1 until init or Start fills it; Start tests the eyes index to tell whether init ran.
	/// </summary>
	private block_manager.block_class m_block_stats = new block_manager.block_class(-1,-1,-1,-1,-1);
	public block_manager.block_class edited_block_stats{ get { return m_block_stats; } }
	
	/// <summary>
	/// Rest position of the row, taken in Start; it is the right scroll limit and the place every
	/// redraw starts from.
	/// </summary>
	private Vector3 m_start_position = Vector3.zero;
	/// <summary>
	/// Row position when the current touch began; drag offsets are added to it.
	/// </summary>
	private Vector3 m_screen_position = Vector3.zero;
	private Vector3 m_touch_start_pos = Vector3.zero;
	private Vector3 m_touch_last_pos = Vector3.zero;
	/// <summary>
	/// Pointer position one frame before m_touch_last_pos; the release speed is measured from it.
	/// </summary>
	private Vector3 m_touch_older_pos = Vector3.zero;
	/// <summary>
	/// Fling speed in world units per frame; only x is used.
	/// </summary>
	private Vector3 m_acceleration = Vector3.zero;
	
	private List<GameObject> m_piece_list = new List<GameObject>();
	
	/// <summary>
	/// Which field of m_block_stats a tapped sprite sets.
	/// </summary>
	private constants.BLOCK_PARTS m_mode = constants.BLOCK_PARTS.EYES;
	
	
	/// <summary>
	/// menu_brickel_editor_state calls this right after Instantiate, before Start, so Start sees
	/// the preset look and keeps it. block_class is a reference type, so edits change the caller's
	/// object.
	/// </summary>
	public void init(block_manager.block_class old_edited_block)
	{
		m_block_stats = old_edited_block;	
		m_large_block.create_look(m_block_stats, true, false);
	}
		
	// Use this for initialization
	void Start () 
	{
		m_transform 	= transform;
		// Taken before any scrolling, so it is the row's unscrolled position.
		m_start_position = m_scrolling_bits.position;
		
		//No look was passed in thru an init(), so let's just default with their avatar
		if (m_block_stats.m_eyes_index == -1) 
		{
			m_block_stats = game_manager.game_data_stored.avatar_block;
			m_large_block.create_look(m_block_stats, true, false);
		}
		
		draw_pieces(constants.BLOCK_PARTS.EYES);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With four or fewer sprites the row stays fixed and ignores drags.
		if (m_piece_list.Count > 4) 
		{
			update_scroll_inputs();
			update_scroll_flinging();
		}
	}
	
	void button_revert()
	{
		Debug.Log("BUTTON REVERT HAS BEEN PRESSED ~~");
		
		// avatar_block builds a new block from the saved indexes, so later edits leave the saved
		// avatar as it is until it is saved.
		m_block_stats = game_manager.game_data_stored.avatar_block;
		m_large_block.create_look(m_block_stats, true, false);
	}
	
	void button_save()
	{
		Debug.Log("BUTTON SAVE HAS BEEN PRESSED ~~");
	}
	
	void button_randomize()
	{
		Debug.Log("BUTTON SHUFFLE HAS BEEN PRESSED ~~");
		// Picks each part at random, retrying until the block is unlocked and all its pieces are
		// collected; only the colour takes blocks 53 and up (but 54), as in draw_pieces.
		block_manager block_maker = FindObjectOfType (typeof(block_manager)) as block_manager;
		// Random.Range with ints excludes the upper bound, giving 0 to how_many_blocks - 1. Each
		// loop ends only when it draws a qualifying index, so at least one must exist for every
		// part.
		int how_many_blocks = block_maker.m_blocks.Length;
		int how_many_to_unlock;
		
		do 
		{
			m_block_stats.m_color_index = Random.Range(0, how_many_blocks);
			how_many_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[m_block_stats.m_color_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
		}
		while (game_manager.game_data_stored.unlocked_blocks[m_block_stats.m_color_index] == false || 
		       game_manager.game_data_stored.collected_block_pieces[m_block_stats.m_color_index] < how_many_to_unlock);
		
		do 
		{
			m_block_stats.m_top_index = Random.Range(0, how_many_blocks);
			how_many_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[m_block_stats.m_top_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
		}
		while (game_manager.game_data_stored.unlocked_blocks[m_block_stats.m_top_index] == false || 
		       game_manager.game_data_stored.collected_block_pieces[m_block_stats.m_top_index] < how_many_to_unlock ||
		       (m_block_stats.m_top_index >= (int)constants.BLOCKS.BASIC_BLACK && m_block_stats.m_top_index != (int)constants.BLOCKS.BASIC_BLUE));
		
		do 
		{
			m_block_stats.m_eyes_index = Random.Range(0, how_many_blocks);
			how_many_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[m_block_stats.m_eyes_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
		}
		while (game_manager.game_data_stored.unlocked_blocks[m_block_stats.m_eyes_index] == false || 
		       game_manager.game_data_stored.collected_block_pieces[m_block_stats.m_eyes_index] < how_many_to_unlock ||
		       (m_block_stats.m_eyes_index >= (int)constants.BLOCKS.BASIC_BLACK && m_block_stats.m_eyes_index != (int)constants.BLOCKS.BASIC_BLUE));
		
		do 
		{
			m_block_stats.m_mouth_index = Random.Range(0, how_many_blocks);
			how_many_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[m_block_stats.m_mouth_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
		}
		while (game_manager.game_data_stored.unlocked_blocks[m_block_stats.m_mouth_index] == false || 
		       game_manager.game_data_stored.collected_block_pieces[m_block_stats.m_mouth_index] < how_many_to_unlock ||
		       (m_block_stats.m_mouth_index >= (int)constants.BLOCKS.BASIC_BLACK && m_block_stats.m_mouth_index != (int)constants.BLOCKS.BASIC_BLUE));
		
		do 
		{
			m_block_stats.m_bottom_index = Random.Range(0, how_many_blocks);
			how_many_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[m_block_stats.m_bottom_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
		}
		while (game_manager.game_data_stored.unlocked_blocks[m_block_stats.m_bottom_index] == false || 
		       game_manager.game_data_stored.collected_block_pieces[m_block_stats.m_bottom_index] < how_many_to_unlock ||
		       (m_block_stats.m_bottom_index >= (int)constants.BLOCKS.BASIC_BLACK && m_block_stats.m_bottom_index != (int)constants.BLOCKS.BASIC_BLUE));
		
		
		m_large_block.create_look(m_block_stats, true, false);
	}
	
	
	void button_color()
	{
		Debug.Log("BUTTON COLOR HAS BEEN PRESSED ~~");
		// m_mode picks the field attach_piece_button sets, and the same part goes to draw_pieces
		// to rebuild the row.
		m_mode = constants.BLOCK_PARTS.COLOR;
		m_selection.localPosition = SELECTION_POS_COLOR;
		draw_pieces(constants.BLOCK_PARTS.COLOR);
	}
	
	void button_top()
	{
		Debug.Log("BUTTON TOP HAS BEEN PRESSED ~~");
		m_mode = constants.BLOCK_PARTS.TOP;
		m_selection.localPosition = SELECTION_POS_TOP;
		draw_pieces(constants.BLOCK_PARTS.TOP);
	}
	
	void button_eyes()
	{
		Debug.Log("BUTTON EYES HAS BEEN PRESSED ~~");
		m_mode = constants.BLOCK_PARTS.EYES;
		m_selection.localPosition = SELECTION_POS_EYES;
		draw_pieces(constants.BLOCK_PARTS.EYES);
	}
	
	void button_mouth()
	{
		Debug.Log("BUTTON MOUTH HAS BEEN PRESSED ~~");
		m_mode = constants.BLOCK_PARTS.MOUTH;
		m_selection.localPosition = SELECTION_POS_MOUTH;
		draw_pieces(constants.BLOCK_PARTS.MOUTH);
	}
	
	void button_bottom()
	{
		Debug.Log("BUTTON BOTTOM HAS BEEN PRESSED ~~");
		m_mode = constants.BLOCK_PARTS.BOTTOM;
		m_selection.localPosition = SELECTION_POS_BOTTOM;
		draw_pieces(constants.BLOCK_PARTS.BOTTOM);
	}
	
	void attach_piece_button(int which_piece)
	{
		Debug.Log("BUTTON ATTACH_PIECE HAS BEEN PRESSED ~~");
		// which_piece comes from the tapped sprite's button_attach_piece; any other mode falls
		// back to the eyes.
		switch(m_mode)
		{
			case constants.BLOCK_PARTS.COLOR:
				m_block_stats.m_color_index = which_piece;
				break;
			case constants.BLOCK_PARTS.TOP:
				m_block_stats.m_top_index = which_piece;
				break;
			case constants.BLOCK_PARTS.EYES:
				m_block_stats.m_eyes_index = which_piece;
				break;
			case constants.BLOCK_PARTS.MOUTH:
				m_block_stats.m_mouth_index = which_piece;
				break;
			case constants.BLOCK_PARTS.BOTTOM:
				m_block_stats.m_bottom_index = which_piece;
				break;
			default:
				m_block_stats.m_eyes_index = which_piece;
				break;
		}
		
		m_large_block.create_look(m_block_stats, true, false);
	}
	
	
	/// <summary>
	/// Rebuilds the row for one part. It shows a sprite for each block in BLOCK_ORDER that is
	/// unlocked and has exactly the needed pieces collected. For every part except colour, it skips
	/// blocks from BASIC_BLACK on, other than BASIC_BLUE.
	/// </summary>
	void draw_pieces(constants.BLOCK_PARTS parts_to_draw)
	{
		if (m_piece_list.Count > 0) 
		{
			for (int i = 0; i < m_piece_list.Count; i++) 
			{
				Destroy(m_piece_list[i]);
			}
			
			m_piece_list.Clear();
		}
	
		// Reset the row and stop any fling, so the new row starts at its first sprite.
		m_scrolling_bits.position = m_start_position;
		m_acceleration = Vector3.zero;
		
		block_manager block_maker = GameObject.Find("block_manager").GetComponent<block_manager>();
		GameObject new_bit;
		int shown_count = 0;
			
		for (int i = 0; i < constants.BLOCK_ORDER.Length; i++)
		{
			int how_many_needed = constants.BLOCK_UNLOCK_PREREQUISITES[(int)constants.BLOCK_ORDER[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
			
			if (game_manager.game_data_stored.unlocked_blocks[(int)constants.BLOCK_ORDER[i]] && game_manager.game_data_stored.collected_block_pieces[(int)constants.BLOCK_ORDER[i]] == how_many_needed) 
			{
				int block_number = (int)constants.BLOCK_ORDER[i];
				
				if (parts_to_draw != constants.BLOCK_PARTS.COLOR && block_number >= (int)constants.BLOCKS.BASIC_BLACK && block_number != (int)constants.BLOCKS.BASIC_BLUE)
				{
					continue;
				}
				
				// shown_count counts only shown pieces, so there are no gaps in the row.
				Vector3 new_position = m_scroll_bit_0.transform.position + new Vector3(shown_count * DISTANCE_BETWEEN_PIECES, 0, 0);
				
				// Example: the third shown sprite (shown_count 2) sits 4.0 units right of
				// m_scroll_bit_0.
				new_bit = Instantiate(m_scroll_bit_0, new_position, Quaternion.identity) as GameObject;
				new_bit.name = "block_" + ((int)constants.BLOCK_ORDER[i]).ToString();
				new_bit.SetActive(true);
				
				Sprite block_part = block_maker.get_block_part((int)constants.BLOCK_ORDER[i], parts_to_draw);
				new_bit.GetComponent<SpriteRenderer>().sprite = block_part;
				
				
				button_attach_piece button_script = new_bit.GetComponent<button_attach_piece>();
				if (button_script != null) 
				{
					// m_message names attach_piece_button and m_target is this editor, which is
					// where a tapped sprite is applied.
					button_script.m_message = "attach_piece_button";
					button_script.m_target = gameObject;
				}
				else
				{
					Debug.Log("THE BUTTON_ATTACH_PIECE SCRIPT IS MISSING!!!");
				}
				
				// Every sprite sits under m_scrolling_bits, so moving that one transform scrolls
				// them all.
				new_bit.transform.parent = m_scrolling_bits;
				m_piece_list.Add(new_bit);
				shown_count++;
			}
		}
		
		// The highlight goes to the first dot, 0.1 lower in z so it sits nearer the camera and
		// draws over the dot.
		m_scrolldot_highlight.position = m_scrolldots[0].position - new Vector3(0,0,.1f);
	}
	
	void update_scroll_inputs()
	{
		Vector3 touchLocation = Input.mousePosition;
		// Only one branch runs per frame, so the press frame just sets the baseline without moving
		// the row.
		if(Input.GetMouseButtonDown(0))
		{
			m_touch_start_pos = touchLocation;
			m_touch_last_pos = touchLocation;
			m_touch_older_pos = touchLocation;
			m_screen_position = m_scrolling_bits.position;
			// A touch stops any fling, so the row follows the finger.
			m_acceleration = Vector3.zero;
		}
		//update one finger movement
		else if(Input.GetMouseButton(0))
		{
			m_touch_older_pos = m_touch_last_pos;
			m_touch_last_pos = touchLocation;
			
			// The drag is measured from the touch start at 100 pixels per world unit: 250 pixels
			// right gives +2.5 before scroll_screen clamps it.
			Vector3 dPos = new Vector3((touchLocation.x - m_touch_start_pos.x) / 100.0f, 0, 0);
			Vector3 new_pos = m_screen_position + dPos;
			scroll_screen(new_pos);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			//calc acceleration
			m_acceleration = new Vector3(((touchLocation.x - m_touch_older_pos.x)), 0, 0 ) / 100.0f;
			
			//cap acceleration
			if (m_acceleration.x > MAX_SCROLL_SPEED) 
			{
				// The release speed is the x moved since m_touch_older_pos, divided by 100; for
				// example 60 pixels gives 0.6, which this cap lowers to 0.25.
				m_acceleration.x = MAX_SCROLL_SPEED;
			}
			else if (m_acceleration.x < -MAX_SCROLL_SPEED)
			{
				m_acceleration.x = -MAX_SCROLL_SPEED;
			}
				
			
			m_touch_last_pos 	= Vector3.zero;
			m_touch_older_pos 	= Vector3.zero;
		}
	}
	
	void scroll_screen(Vector3 new_scroll_pos)
	{
		// Left scroll limit, (Count - 3) * -2. Example: 10 sprites give -14, so the last three
		// sprites end where the first three began.
		float max_distance = (m_piece_list.Count - 3)* -DISTANCE_BETWEEN_PIECES;
		
		// The right limit is the rest position, so the first sprite can't be dragged past its
		// start.
		if (new_scroll_pos.x > m_start_position.x) 
		{
			new_scroll_pos = m_start_position;
		}
		else if (new_scroll_pos.x < m_start_position.x + max_distance) 
		{
			new_scroll_pos = m_start_position + new Vector3(max_distance, 0, 0);
		}
		
		m_scrolling_bits.position = new_scroll_pos;
		update_scroll_dot(new_scroll_pos.x, m_start_position.x, max_distance);
	}
	
	/// <summary>
	/// Maps scroll progress to a dot: 0 at rest and 1 at the left limit, times 8.9 and truncated.
	/// That gives dots 0 to 8, so m_scrolldots needs nine entries; halfway gives 4.45, which is dot
	/// 4. max_distance is never zero here, since scrolling only runs with more than four sprites.
	/// </summary>
	void update_scroll_dot(float scroll_pos_new, float scroll_pos_start, float max_distance)
	{
		//get percenatge scrolled
		float percentage_scrolled = (scroll_pos_new - scroll_pos_start) / max_distance;
		
		//get current dot
		int pos_to_move_dot = (int)(percentage_scrolled * 8.9f);
		
		//move the scrolldot
		m_scrolldot_highlight.position = m_scrolldots[pos_to_move_dot].position - new Vector3(0,0,.1f);
	}
	
	void update_scroll_flinging()
	{
		// Below 0.1 either way the fling ends and the speed is zeroed.
		if (m_acceleration.x < -0.1f || m_acceleration.x > 0.1f)
		{
			// The speed decays before it moves the row. At 60 frames a second the factor is about
			// 0.924, so 0.25 drops under 0.1 in about 12 frames.
			m_acceleration *= (1-Time.deltaTime) * (.94f);
			Vector3 new_pos = m_scrolling_bits.position + new Vector3(m_acceleration.x, 0, 0);
			scroll_screen(new_pos);
		}
		else
		{
			m_acceleration = Vector3.zero;
		}
	}
}
