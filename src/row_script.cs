using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A sliding row of blocks that bounces between two x positions a set number of times, then
/// triggers the lose check; it can also pass drops, recolouring and sprite changes down to its
/// child rows.
/// </summary>
public class row_script : MonoBehaviour 
{
	List<block_script> m_blocks = new List<block_script>(); // a list of all the blocks this "row" has.
	List<row_script> m_child_rows = new List<row_script>(); // List of child rows that this row holds.

	public delegate void after_block_drop();
	public after_block_drop m_after_block_drop;

	int		m_number_of_bounces;
	float	m_start_position_x;
	float	m_ending_position_x;
	float	m_speed;
	bool	m_move_left = true;
	bool	m_stopped_moving;
	bool	m_hit_wall;
	public bool m_row_is_sticky_wont_drop_blocks;

	public List<block_script> blocks{ get{ return m_blocks; } }
	public bool hit_wall { get { return m_hit_wall; } }
	public List<row_script> child_rows { get{ return m_child_rows; } set{ m_child_rows = value; } }

	static int	ms_counter = 0;

	/// <summary>
	/// Marks the row as still and tells every block it holds; Update does nothing more after this.
	/// </summary>
	public void stop()
	{
		m_stopped_moving = true;
		for( int i = 0; i < m_blocks.Count; i++ )
		{
			m_blocks[i].row_parent_stopped_moving();
		}
	}

	/// <summary>
	/// Resets the row from its children named "block_0" onward, keeps the first number_of_blocks,
	/// and places the row for its first pass; a base row is left where it is and its Update is
	/// turned off.
	/// </summary>
	public void init(	int number_of_blocks, 
						int number_of_bounces,
						float start_position_x,
				      	float end_position_x,
				      	float speed,
				      	bool moving_left,
				      	bool is_base_row = false,
						float init_starting_position = -999  )
	{
		m_number_of_bounces = number_of_bounces;

		m_blocks.Clear(); 

		// ms_counter is shared by every row and picks the base look, so looks repeat in a cycle of
		// 8 (values 0 to 7).
		if( ms_counter >= 8 )
			ms_counter = 0;

		for( int i = 0; i < transform.childCount; i++ )
		{
			// Children must be named block_0 up to block_(childCount-1) with no gaps, or FindChild
			// returns null and this throws.
			GameObject block_obj = transform.FindChild( "block_" + i ).gameObject;
			m_blocks.Add( block_obj.GetComponent<block_script>() );
			// Blocks sit 0.64 apart with half a block of offset, so block 2 is at x = 1.6.
			m_blocks[i].transform.localPosition = new Vector2( 0.64f * i + .32f, 0.32f );
			m_blocks[i].gameObject.SetActive( true );

			if( !is_base_row )
			{
				m_blocks[i].create_base_look( ms_counter );
			}
		}

		ms_counter++;
		// disable extra blocks 
		for( int i = 0; i < m_blocks.Count; i++ )
		{
			if( i >= number_of_blocks )
			{
				m_blocks[i].gameObject.SetActive( false );
				// Blocks past the count are hidden and dropped from the list, but they stay
				// children, so a later init can bring them back.
				m_blocks.RemoveAt( i );
				i--; // if we don't do this, we will skip one
			}
		}
	
		if( !is_base_row )
		{
			m_start_position_x = start_position_x;
			m_ending_position_x = end_position_x;
			m_speed = speed;
			m_move_left = moving_left;

			// Any speed below 1, including negative speeds, is raised to 1.
			if( m_speed < 1 )
			{
				Debug.Log( "the speed passed in is 0... this is bad. defaulting to 1." );
				m_speed = 1;
			}

			// With zero bounces the row starts right at the start position.
			if( number_of_bounces == 0 ) // stop it from wobling side to side
				transform.localPosition = new Vector2( m_start_position_x, transform.localPosition.y );
			else
			{
				if( moving_left )
				{
					// Shifts the start by the row's width so the row begins off to the side; 3
					// blocks moving left start 1.28 right of m_start_position_x.
					transform.localPosition = new Vector2( m_start_position_x + (number_of_blocks - 1) * .64f, transform.localPosition.y );
				}
				else
				{
					transform.localPosition = new Vector2( m_start_position_x - (number_of_blocks - 1) * .64f, transform.localPosition.y );
				}
			}
		}
		else
		{
			enabled = false;
		}
	}

	/// <summary>
	/// Shows exactly the first amount child blocks, optionally giving all of them block 0's class
	/// look, without touching position, speed or bounces. Only the children block_0, block_1, ...
	/// are taken; the child rows of sticky gel are not blocks.
	/// </summary>
	public void update_blocks_shown_forced( int amount, bool set_sprite = false )
	{
		m_blocks.Clear(); 
		for( int i = 0; i < transform.childCount && transform.FindChild( "block_" + i ) != null; i++ )
		{
			GameObject block_obj = transform.FindChild( "block_" + i ).gameObject;
			m_blocks.Add( block_obj.GetComponent<block_script>() );
			m_blocks[i].transform.localPosition = new Vector2( 0.64f * i + 0.32f, 0.32f );
			
			if( set_sprite )
				m_blocks[i].create_look( m_blocks[0].m_block_class, false, false );
			
			m_blocks[i].gameObject.SetActive( true );
		}

		for( int i = 0; i < m_blocks.Count; i++ )
		{
			if( i >= amount )
			{
				m_blocks[i].gameObject.SetActive( false );
				m_blocks.RemoveAt( i );
				i--; // if we don't do this, we will skip one
			}
		}
	}

	/// <summary>
	/// indexes must be in ascending order. The first index decides which way the blocks fall: 0
	/// drops from the left, anything else from the right.
	/// </summary>
	public void drop_blocks( List<int> indexes )
	{
		Debug.Log( "here we start dropping the boxes passed in the list." );

		// The boolean makes it so we remove the left block and then start destroying blocks to the right.
		// if this is false then we drop the right block and start destroying blocks to the left.
		if( indexes[0] == 0 ) // set the animation type to drop down and stick left.
		{
			// Every removal shifts later blocks down by one, so j takes the earlier removals off
			// each index; {0,1,2} removes list position 0 three times.
			int j = 0; // this is so we can keep track of objects taken out of the array that are to the left of the rest of our indexes.

			for( int i = 0; i < indexes.Count; i++ ) // the zero means we destroy the one thats on the left.
			{
				m_blocks[indexes[i] - j].GetComponent<block_script>().drop_left();
				m_blocks.RemoveAt( indexes[i] - j );
				j++;
			}
		}
		else // set the animation type to drop down and stick right.
		{
			// the reason we don't do this in the block drop down is because we need to destroy the blocks from right
			// to left to make sure we don't hit a null reference.  We can do the left one because we just destroy
			// from the first index, because the rest of the indexes will be > 0
			for( int i = 0; i < indexes.Count; i++ ) // the one means we destroy the one thats on the right.
			{
				// Here each index is used as it is, so this only works when no earlier removal has
				// moved the later blocks, for example a single index.
				m_blocks[indexes[i]].GetComponent<block_script>().drop_right();
				m_blocks.RemoveAt( indexes[i] ); // remove this index from our list.
			}
		}

		if( child_rows != null )
		{
			for( int i = 0; i < m_child_rows.Count; i++ )
			{
				// Child rows get the same indexes, so they must hold at least as many blocks as
				// this row.
				m_child_rows[i].drop_blocks( indexes );
			}
		}

		// Runs once per row, after this row and all its child rows have dropped.
		if( m_after_block_drop != null )
			m_after_block_drop();
	}

	/// <summary>
	/// Returns the world centre of the remaining blocks, or Vector3.zero when the row is empty.
	/// </summary>
	public Vector3 find_middle_position_of_rows()
	{
		if( m_blocks.Count == 0 )
		{
			Debug.Log( "m_blocks count is = to 0. WTF IS THIS SHIT!" );
			return Vector3.zero;
		}

		// find middle of our blocks
		if( (m_blocks.Count % 2) == 1 ) // if the number is odd, just pick the middle one.
		{
			return m_blocks[m_blocks.Count/2].transform.position;
			// since it's an odd number..
			// 0, 1, 2  middle = 1. 3 / 2 = 1.  (3 % 2) == 1
			// 0, 1, 2, 3, 4   middle = 2.  5 / 2 = 2. (5 % 2) == 1
		}
		else // if the number of blocks is even, pick the middle two and add them together and divide by two.
		{
			if( m_blocks[m_blocks.Count/2 - 1].transform == null || m_blocks[m_blocks.Count/2].transform == null )
			{
				Debug.Log( "m_blocks has some null block tranforms." );
				return Vector3.zero;
			}

			// With 4 blocks this averages blocks 1 and 2.
			Vector3 result_pos = m_blocks[m_blocks.Count/2 - 1].transform.position + m_blocks[m_blocks.Count/2].transform.position;
			result_pos = new Vector3( result_pos.x / 2, result_pos.y / 2, result_pos.z / 2 );
			return result_pos;
			// since it's an even number..
			// 0, 1   middle = 0.5 4 / 2 = 2  ( 4 / 2 ) - 1 = 1  ( 2 % 2 ) = 0    if we just take the middle two and add them together then divide by 2, then we are fine.
			/// 0, 1, 2, 3  middle = 1.5  6 / 2 = 3  ( 6 / 2 ) - 1 =  ( 3 % 2 ) 
			// since we are dealing with size 32 blocks, we don't have to offset it on the x axis.
		}

	}

	void Update()
	{
		if( !m_stopped_moving )
		{
			if( m_move_left )
			{
				transform.position = new Vector2( transform.position.x - m_speed * Time.deltaTime, transform.position.y );
			
				// try to bounce!
				if( transform.localPosition.x <= m_ending_position_x )
				{
					// A negative bounce count never reaches 0 when decremented, so such a row
					// keeps bouncing forever.
					if( m_number_of_bounces > 0 || m_number_of_bounces <= - 1 )
					{
						m_number_of_bounces--;
						m_move_left = !m_move_left;
						m_hit_wall = true;

						// Swapping the ends makes the next pass head back toward the old start.
						float temp_position = m_start_position_x;
						m_start_position_x = m_ending_position_x;
						m_ending_position_x = temp_position;
						game_manager.audio_manager_script.play( audio_manager.audio.BOUNCE_SFX );
						// Returning skips the lose check for this frame, so a bounce never also
						// counts as a loss.
						return;
					}
				}

				// Reached only once the bounces are used up; the row then calls the lose check
				// once and switches itself off.
				if( transform.localPosition.x <= m_ending_position_x ) // lose condition
				{
					if( 0 == m_number_of_bounces )
					{
						GameObject.Find( "stack" ).transform.GetComponent<stack_manager>().check_for_lose_condition( true );
						enabled = false;
					}
				}
			}
			else
			{
				transform.position = new Vector2( transform.position.x + m_speed * Time.deltaTime, transform.position.y );
			
				// try to bounce!
				if( transform.localPosition.x >= m_ending_position_x )
				{
					if( m_number_of_bounces > 0 || m_number_of_bounces <= - 1 )
					{
						m_number_of_bounces--;
						m_move_left = !m_move_left;
						m_hit_wall = true;

						float temp_position = m_start_position_x;
						m_start_position_x = m_ending_position_x;
						m_ending_position_x = temp_position;
						game_manager.audio_manager_script.play( audio_manager.audio.BOUNCE_SFX );
						return;
					}
				}
				
				if( transform.localPosition.x >= m_ending_position_x ) // lose condition
				{
					if( 0 == m_number_of_bounces )
					{
						GameObject.Find( "stack" ).transform.GetComponent<stack_manager>().check_for_lose_condition( true );
						enabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Recolours this row and its child rows, and each row that is recoloured adds one reward and
	/// one perfect to the count.
	/// </summary>
	public void set_row_as_perfect_row()
	{
		if( child_rows != null )
		{
			for( int i = 0; i < m_child_rows.Count; i++ )
			{
				m_child_rows[i].set_row_as_perfect_row();
			}
		}

		for( int i = 0; i < m_blocks.Count; i++ )
			m_blocks[i].change_to_perfect_color();

		rewarder.instance.reward_new_perfect_placement();
		game_manager.game_data_stored.current_perfects++;
	}

	/// <summary>
	/// Applies the same look to this row's blocks and to all of its child rows.
	/// </summary>
	public void change_block_sprites( block_manager.block_class block_info, bool large = false, bool in_game_large = false )
	{
		if( child_rows != null )
		{
			for( int i = 0; i < m_child_rows.Count; i++ )
			{
				m_child_rows[i].change_block_sprites( block_info, large, in_game_large );
			}
		}

		for( int i = 0; i < m_blocks.Count; i++ )
			m_blocks[i].create_look( block_info, large, in_game_large );
	}
}
