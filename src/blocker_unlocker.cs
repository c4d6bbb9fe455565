/*
 * Tracks which blocks can still be unlocked during a stacking game and awards them. load_blocks
 * filters the prerequisite table by pieces still missing, theme, time of day and avatar outfit,
 * keeps the passing rows in m_block_unlock_prerequisites and spawns a collection zone for each row
 * with a height range. update_progress_via_block_placed then checks every kept row after each
 * placed block, credits pieces from the top stack row, and on completion rewards the player, marks
 * the block and rebuilds the list. setup_for_game_play must run first because it loads the zone
 * prefab and the reward, and the stack_manager is found lazily by object name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class blocker_unlocker : MonoBehaviour
{
	/// <summary>
	/// Reward handed to rewarder for every unlock; it is built once in setup_for_game_play, so
	/// unlocking before that passes null.
	/// </summary>
	private reward_properties m_reward_properties_block_unlocked;
	/// <summary>
	/// Rows active this game, each read through BLOCK_UNLOCK_INDEX offsets: the table's own row for
	/// fixed-height blocks, or the stored mystery copy. load_blocks clears and refills it.
	/// </summary>
	public List<int[]> m_block_unlock_prerequisites = new List<int[]>();
	/// <summary>
	/// One spawned zone per row that has a height range; destroyed on every reload and in
	/// cleanup_after_game.
	/// </summary>
	private List<GameObject> m_collection_zone_objects = new List<GameObject>();
	
	/// <summary>
	/// Set when update_progress_via_block_placed unlocks something, so the list is rebuilt once
	/// after its loop.
	/// </summary>
	private bool m_should_reload_locked = false;
	
	private GameObject m_collection_zone_prefab;
	
	private discovery_zone  m_discovery_zone_script;
	
	private stack_manager m_stack_script;
	
	/// <summary>
	/// Allows at most one mystery row per game; only setup_for_game_play clears it.
	/// </summary>
	private bool m_mystry_zone_in_use = false;
	
	/// <summary>
	/// The mystery row chosen this game, a copy of its table row with the rolled heights, so a
	/// reload in the same game keeps it and the table keeps its -2 or -3.
	/// </summary>
	private int[] m_mystry_zone_row;
	
	// performed on loading brickelz screen
	public void setup_for_game_play()
	{
		// Warms the stack_manager cache; the result is not needed here.
		have_stack_manager ();
		m_reward_properties_block_unlocked = new reward_properties ();
		m_reward_properties_block_unlocked.reward_type = constants.reward_type.BRICKEL_UNLOCKED;
		
		// If the prefab is not found, rows are still tracked but no zones are spawned.
		m_collection_zone_prefab = Resources.Load("collection_area", typeof(GameObject)) as GameObject;
		
		m_mystry_zone_in_use = false;
	}
	
	// performed when generating locked buttons on brickelz screen
	private void load_blocks()
	{
		m_should_reload_locked = false;
		
		// Entries are null-checked because a zone object may already have been destroyed
		// elsewhere.
		for(int i = 0; i < m_collection_zone_objects.Count; i ++){
			if(m_collection_zone_objects[i] != null){
				Destroy (m_collection_zone_objects[i]);
			}
		}
		m_collection_zone_objects.Clear ();
		m_block_unlock_prerequisites.Clear ();
		
		// Seconds since local midnight, to the minute: 14:30 gives 14*3600 + 30*60 = 52200.
		// Windows are compared in the same units, so 22:00 to 02:00 is 79200 to 7200, and at 01:00
		// (3600) the midnight-crossing test passes because 7200 >= 3600.
		int seconds = DateTime.Now.Hour * 60 * 60 + DateTime.Now.Minute * 60;

		
		// Row i's progress is read from collected_block_pieces[i], so the table's row order must
		// match block ids, as force_unlock_block also assumes.
		for(int i = 0; i < constants.BLOCK_UNLOCK_PREREQUISITES.Count; i ++){
			
			// if block has pieces left to collect (block not collected yet)
			if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.END] > game_manager.game_data_stored.collected_block_pieces[i]){
				
				// if avaiable for this theme
				if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.THEME] == -1 || constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.THEME] == game_manager.game_data_stored.current_theme){
					
					// if block can avtially be placed in the game
					if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_EARLIER] == -1
					   || (constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_EARLIER] <= seconds && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_LATER] >= seconds)
					   // A window that crosses midnight (start later than end) runs from its start to midnight and from midnight to its end.
					   || (constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_EARLIER] > constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_LATER] && (constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_EARLIER] <= seconds || constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.TIME_EXCLUDE_LATER] >= seconds))){
						
						// Non-negative HEIGHT_START is a fixed row and is shared directly. A
						// mystery row already chosen this game is re-added from its stored copy,
						// before the -2 and -3 branches can pick another. -2 rows need a matching
						// outfit, while -3 rows need it not to match.
						if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] > -1
						   && has_outfit_set_needed_for_pre_req(i)){
							m_block_unlock_prerequisites.Add (constants.BLOCK_UNLOCK_PREREQUISITES[i]);
						}
						else if(m_mystry_zone_in_use && m_mystry_zone_row[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID] == constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]){
							// Keeps the same rolled heights across reloads in one game.
							m_block_unlock_prerequisites.Add(m_mystry_zone_row);
						}
						else if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] == -2
						        && has_outfit_set_needed_for_pre_req(i, false) && !m_mystry_zone_in_use){
							// The random heights go on a copy of the row, kept for reloads in this game.
							m_block_unlock_prerequisites.Add(m_mystry_zone_row = set_hieghts_for_random_area((int[])constants.BLOCK_UNLOCK_PREREQUISITES[i].Clone()));
							// Blocks every later -2 or -3 row until the next setup_for_game_play.
							m_mystry_zone_in_use = true;
						}
						else if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] == -3
						        && !has_outfit_set_needed_for_pre_req(i, false) && !m_mystry_zone_in_use){
							m_block_unlock_prerequisites.Add(m_mystry_zone_row = set_hieghts_for_random_area((int[])constants.BLOCK_UNLOCK_PREREQUISITES[i].Clone()));
							m_mystry_zone_in_use = true;
						}
					}
				}
			}
		}
		
		// Zones are created only after filtering, so each kept row gets at most one zone per load.
		for(int i = 0; i < m_block_unlock_prerequisites.Count; i ++){
			setup_collection_area_sprites_for(m_block_unlock_prerequisites[i]);
		}

		
		Debug.Log ("~~~~~ BLOCKS WHERE LADED : BLOCKS TO UNLOCK = " + m_block_unlock_prerequisites.Count);
	}
	
	// returns true if the avatar wears an outfit required for this block
	private bool has_outfit_set_needed_for_pre_req(int i, bool allow_no_outfit_needed = true){
		
		// Each of the five outfit slots matches only when all five avatar indices equal that
		// slot's value, so slot value 3 needs the avatar to be (3,3,3,3,3). The first matching
		// slot returns true.
		if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == game_manager.game_data_stored.avatar_block.m_color_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == game_manager.game_data_stored.avatar_block.m_top_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == game_manager.game_data_stored.avatar_block.m_eyes_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == game_manager.game_data_stored.avatar_block.m_mouth_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == game_manager.game_data_stored.avatar_block.m_bottom_index){
			return true;
		}
		if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == game_manager.game_data_stored.avatar_block.m_color_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == game_manager.game_data_stored.avatar_block.m_top_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == game_manager.game_data_stored.avatar_block.m_eyes_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == game_manager.game_data_stored.avatar_block.m_mouth_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == game_manager.game_data_stored.avatar_block.m_bottom_index){
			return true;
		}
		if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == game_manager.game_data_stored.avatar_block.m_color_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == game_manager.game_data_stored.avatar_block.m_top_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == game_manager.game_data_stored.avatar_block.m_eyes_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == game_manager.game_data_stored.avatar_block.m_mouth_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == game_manager.game_data_stored.avatar_block.m_bottom_index){
			return true;
		}
		if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == game_manager.game_data_stored.avatar_block.m_color_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == game_manager.game_data_stored.avatar_block.m_top_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == game_manager.game_data_stored.avatar_block.m_eyes_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == game_manager.game_data_stored.avatar_block.m_mouth_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == game_manager.game_data_stored.avatar_block.m_bottom_index){
			return true;
		}
		if(constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == game_manager.game_data_stored.avatar_block.m_color_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == game_manager.game_data_stored.avatar_block.m_top_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == game_manager.game_data_stored.avatar_block.m_eyes_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == game_manager.game_data_stored.avatar_block.m_mouth_index
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == game_manager.game_data_stored.avatar_block.m_bottom_index){
			return true;
		}
		
		
		// All five slots at -1 means no outfit is needed; the mystery branches pass false, so such
		// rows never count as matched there.
		if(allow_no_outfit_needed
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 0] == -1
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 1] == -1
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 2] == -1
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 3] == -1
		   && constants.BLOCK_UNLOCK_PREREQUISITES[i][(int)constants.BLOCK_UNLOCK_INDEX.OUTFIT_REQUIRED_START + 4] == -1){ // no outfit required
			return true;
		}
		
		return false;
	}
	
	private int[] set_hieghts_for_random_area(int[] pre_reqs){
		
		// The integer overload excludes the upper bound, giving 0 to 99.
		int rand = UnityEngine.Random.Range (0,100);
		
		// Tiers are tried from index 2 down to 0, each taking values at or above 100 minus its
		// chance. With chances 5, 20 and 100, a roll of 97 picks tier 2, 85 picks tier 1 and 10
		// picks tier 0.
		if(rand >= 100 - constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[2][0]){
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[2][1];
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[2][2];
		}
		else if(rand >= 100 - constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[1][0]){
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[1][1];
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[1][2];
		}
		else if(rand >= 100 - constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[0][0]){
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[0][1];
			pre_reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] = constants.BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS[0][2];
		}

		// The same array is changed and returned; if no tier matches, both heights keep their
		// table values.
		return pre_reqs;
	}
	
	
	
	/// <summary>
	/// Reads the block's own row of the prerequisite table, which is indexed by block id.
	/// </summary>
	public void force_unlock_block(constants.BLOCKS block_id){
		
		// Setting pieces to END makes load_blocks drop the block on the reload below.
		game_manager.game_data_stored.collected_block_pieces[(int)block_id] = constants.BLOCK_UNLOCK_PREREQUISITES[(int)block_id][(int)constants.BLOCK_UNLOCK_INDEX.END];

		game_manager.instance.m_blocks_just_unlocked.Add((int)block_id);
		rewarder.instance.give_reward (m_reward_properties_block_unlocked);
		
		game_manager.achiever.brickelz_set_collected();
		
		load_blocks();
		
		Debug.Log ("~~~~~ BLOCK UNLOCKED = " + block_id);
	}
	
	// performed when block is placed into the game
	public void update_progress_via_block_placed(int current_stack_hight){
		
		// all_reqs_met_check also credits and saves partial progress, so each row is checked once
		// per placed block.
		for(int i = 0; i < m_block_unlock_prerequisites.Count; i++){
			if(all_reqs_met_check(m_block_unlock_prerequisites[i])){
				
				// keeping track of discoveries
				game_manager.game_data_stored.newly_discovered_blocks[m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]] = true;
				
				// The block id is queued, rewarded and marked newly discovered.
				game_manager.instance.m_blocks_just_unlocked.Add( m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID] );
				rewarder.instance.give_reward (m_reward_properties_block_unlocked);
				
				m_should_reload_locked = true;
				
				// Filling pieces to END removes the row on the next load_blocks.
				game_manager.game_data_stored.collected_block_pieces[m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]] = m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.END];
				
				Debug.Log ("~~~~~ BLOCK UNLOCKED = " + (constants.BLOCKS)m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]);
				
				game_manager.achiever.brickelz_set_collected();
			}
		}
		
		// The reload runs after the loop because load_blocks clears the list being looped over. It
		// also runs while no zones exist, for example on the first placement, or when the prefab
		// or stack was missing.
		if(m_should_reload_locked || m_collection_zone_objects.Count == 0){
			load_blocks();
		}
	}
	
	// returns true if a block is unlocked
	private bool all_reqs_met_check(int[] reqs)
	{
		// Rows with HEIGHT_START of -1 or lower skip every check and count as met.
		if(reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] > -1)
		{
			int num_has_earned_from_pass;
			
			int num_needed = reqs[(int)constants.BLOCK_UNLOCK_INDEX.END];
			
			int num_has = game_manager.game_data_stored.collected_block_pieces[reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]];
			
			// The stack has not yet reached the zone's start height.
			if(reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] > game_manager.game_data_stored.current_height || !have_stack_manager()){
				return false;
			}
			
			// && binds tighter than ||, so this reads (end set and below current height) or no
			// stack. A HEIGHT_END of -1 means no upper limit, and both ends are inclusive.
			if(reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] > -1
			   && reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] < game_manager.game_data_stored.current_height
			   || !have_stack_manager()
			  ){
				return false;
			}
			
			// Pieces earned are the number of blocks in the topmost stack row.
			num_has_earned_from_pass = m_stack_script.row_trannies[m_stack_script.row_trannies.Count - 1].blocks.Count;
			
			num_has += num_has_earned_from_pass;
			
			Debug.Log ("[BLOCKER UNLOCKER] "+(constants.BLOCKS)reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID] + " -- earned --> " + num_has_earned_from_pass + " -- have --> " + num_has + " /  "+  num_needed);

			// Progress is saved even when the block is not yet complete. For example, with END 10,
			// 6 stored and 3 earned, 9 are saved and false is returned.
			if(num_has_earned_from_pass > 0){
				
				// keeping track of discoveries
				game_manager.game_data_stored.unlocked_blocks[reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]] = true;
				game_manager.game_data_stored.collected_block_pieces[reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]] += num_has_earned_from_pass;
				game_manager.game_data_stored.newly_discovered_blocks[reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]] = true;
				game_manager.game_data_stored.save ();
			}
			
			if(num_has < num_needed){
				return false;
			}
		}
		return true;
	}
	
	public void setup_collection_area_sprites_for(int[] reqs)
	{
		// Only rows with both heights set get a zone, and only once the prefab and stack are
		// present.
		if(reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] > -1
		   && reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] > -1
		   && m_collection_zone_prefab != null
		   && have_stack_manager()
		  )
		{
			Vector3 spawn_pos = new Vector3();
			// The zone sits 3.84 units to the right of the camera's x.
			spawn_pos.x = common_script_camera.instance.transform.position.x + 4.0f * 0.96f;
			// Start 10 gives stack y + 6.4 + 1.28, which is stack y + 7.68.
			spawn_pos.y = m_stack_script.transform.position.y + 0.64f * reqs[(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] + 1.92f - 0.64f;
			spawn_pos.z = 2.0f;
			m_collection_zone_objects.Add (Instantiate (m_collection_zone_prefab, spawn_pos, Quaternion.identity) as GameObject);
			m_collection_zone_objects[m_collection_zone_objects.Count - 1].name = "Descovery_zone_" + (constants.BLOCKS)reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID];
			// The zone receives the block id and the height span, so start 10 and end 15 give 5.
			m_collection_zone_objects [m_collection_zone_objects.Count - 1].transform.GetComponent<discovery_zone> ()
				.init (reqs [(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID], Mathf.Abs (reqs [(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] - reqs [(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START]));
			
			Debug.Log ("[DISCOVERY] ZONE CREATED FOR BLOCK : " + (constants.BLOCKS)reqs[(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID]);
		}
	}
	
	private bool have_stack_manager(){
		// Once found the script is cached; while it is missing, every call searches for the object
		// named "stack" again.
		if(m_stack_script == null){ // attempt to find a stack script for this level
			GameObject temp = GameObject.Find ("stack");
			if(temp != null){
				m_stack_script = temp.GetComponent<stack_manager>();
			}
		}
		return m_stack_script != null;
	}
	
	public int get_block_if_stack_in_discovery_zone(){
		
		if(!have_stack_manager()){
			return -1;
		}
		
		for(int i = 0; i < m_block_unlock_prerequisites.Count; i++){
			
			// Height is the row count minus 3, so 13 rows give 10, which lies inside a 8 to 12
			// zone. The first matching row in list order wins.
			if(m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] <= m_stack_script.row_trannies.Count - 3
			   && m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_END] >= m_stack_script.row_trannies.Count - 3){
				return m_block_unlock_prerequisites[i][(int)constants.BLOCK_UNLOCK_INDEX.BLOCK_ID];
			}
		}
		
		return -1;
	}
	
	public void cleanup_after_game()
	{
		// The mystery flag and stored row are left as they are; setup_for_game_play resets the
		// flag.
		for(int i = 0; i < m_collection_zone_objects.Count; i ++){
			Destroy (m_collection_zone_objects[i].gameObject);
		}
		m_collection_zone_objects.Clear ();
		m_block_unlock_prerequisites.Clear ();
	}
}
