/*
 * Hands out in-game rewards as achievement text, sounds and particle effects, and applies
 * power-ups by changing fields on the stack manager. It keeps one queued power-up, which
 * set_random_power_up chooses and reward_random_power_up uses and then re-rolls. It also builds a
 * list of height banners sorted by height and places them one per call as the player climbs;
 * reward_player_if_banner_reach then rewards the player on reaching a placed banner. The instance
 * getter creates or finds the single component. find_parts must resolve the scene assets before
 * any effect plays, and clean_up_banners resets the placement state between games.
 */
using UnityEngine;
using System.Collections.Generic;

public class rewarder : MonoBehaviour
{
	/// <summary>
	/// Set from outside this class; most power-up methods return early while it is null, and
	/// set_random_power_up falls back to a plain random roll.
	/// </summary>
	public stack_manager m_stack_script;
		private camera_controller m_camera_controller_script;
		/// <summary>
		/// The power-up queued for the next RANDOM_POWERUP reward; next_random_powerup exposes it.
		/// </summary>
		private constants.power_ups m_random_powerup;
		/// <summary>
		/// previous_active_banner_height is the height of the last banner placed, compared against
		/// banner_overlap_prevention. Both it and current_active_banner_height go back to 0 in
		/// clean_up_banners.
		/// </summary>
		private 

	int previous_active_banner_height;
	int current_active_banner_height;

	bool m_bounce_consumed;
	bool m_bounce_active;

	/// <summary>
	/// Every candidate banner; after generate_pink_banner_list it is sorted ascending by
	/// high_height, and attempts_to_place_banners replaces entries with copies carrying a position.
	/// </summary>
	List<reward_properties> m_banner_properties_list = new List<reward_properties>();
	/// <summary>
	/// Banners placed so far, in placement order and so in ascending height;
	/// reward_player_if_banner_reach relies on that order to stop early.
	/// </summary>
	List<reward_properties> m_active_banner_properties_list = new List<reward_properties>();
	/// <summary>
	/// Cloned banner objects, kept so clean_up_banners can destroy them.
	/// </summary>
	List<GameObject> list_of_active_banners = new List< GameObject >();

	/// <summary>
	/// A banner is placed only if its height is more than 2 above the last placed one: after a
	/// banner at 20, one at 22 is skipped and one at 23 is placed.
	/// </summary>
	int banner_overlap_prevention = 2;
	bool m_dummy_list = true;

	/// <summary>
	/// Template banner that set_banner_player clones; its child text meshes are shared by every
	/// generated banner entry.
	/// </summary>
	GameObject m_high_score_banner;
		ParticleSystem m_high_height_score_ps;
		ParticleSystem m_unlock_block_ps;
		ParticleSystem m_gell_extend_ps;
		ParticleSystem m_gell_slowmo_ps;
		ParticleSystem m_gell_money_ps;
		ParticleSystem m_gell_sticky_ps;

		ParticleSystem m_p_ring_slowmo_ps;
		ParticleSystem m_p_ring_slowmo2_ps;
		ParticleSystem m_p_shockwave_ps;
		ParticleSystem m_p_shockwave2_ps;
		ParticleSystem m_p_fireworks_blue_ps;
		ParticleSystem m_p_fireworks_yellow_ps;
		ParticleSystem m_p_fireworks_purple_ps;
		ParticleSystem m_p_fireworks_red_ps;
		ParticleSystem m_p_ring_replenish_ps;
		ParticleSystem m_p_ring_bounce_ps;
		ParticleSystem m_p_ring_sticky_ps;
		ParticleSystem m_p_perfect_place;

		achievement_text_script m_achievement_text_script;
		
	block_manager.block_class m_player_brick_sprite;
	SpriteRenderer m_player_brick_banner_renderer;

	banner_info_render m_banner_info_script;
		TextMesh m_player_hieght_banner_text;
		TextMesh m_player_username_text;

		gell_bounce_controller m_gell_bounce_script;

	/// <summary>
	/// Cached singleton returned by instance.
	/// </summary>
	public static rewarder ms_rewarder = null;

	/// <summary>
	/// Set to the reached banner's position just before give_reward so the beat-a-banner effect
	/// plays there.
	/// </summary>
	Vector3 m_effect_pos = Vector3.zero;
	/// <summary>
	/// Index of the next banner entry to examine; it persists across calls so placement resumes
	/// where it stopped.
	/// </summary>
	int m_banner_check_counter = 0;
	int m_player_reached_banner_check = 0;

	public constants.power_ups next_random_powerup { get { return m_random_powerup; } }

	public List<reward_properties> banner_properties_list {
		get { return m_banner_properties_list; }
		set 
		{ 
			// A null or empty value triggers generation of the filler list, which is appended to
			// the same list object, so a caller's empty list gets filled in place.
			m_banner_properties_list = value ?? new List<reward_properties>(); 
			if (m_banner_properties_list.Count == 0) {
				m_dummy_list = true;
				generate_pink_banner_list ();
			}
				

			else
				m_dummy_list = false;
		}
	}

	/// <summary>
	/// Lookup order is any rewarder already in the scene, then a "game_manager" object. init runs
	/// only when the component is added here, and DontDestroyOnLoad is applied only when
	/// game_manager has to be created.
	/// </summary>
	public static rewarder instance
	{ 
		get
		{
			if (ms_rewarder == null)
			{
				GameObject manager = GameObject.Find("game_manager");

				ms_rewarder = FindObjectOfType(typeof (rewarder)) as rewarder;
				if (ms_rewarder != null)
				{
					return ms_rewarder;
				}

				if (manager == null)
				{
					manager = new GameObject("game_manager");
					ms_rewarder = manager.AddComponent<rewarder>();
					DontDestroyOnLoad(manager);
					ms_rewarder.init();
				}
				else if (manager != null)
				{
					ms_rewarder = manager.GetComponent<rewarder>();
					if (ms_rewarder == null)
					{
						ms_rewarder = manager.AddComponent<rewarder>();
						ms_rewarder.init();
					}
					return ms_rewarder;
				}
			}

			return ms_rewarder;
		}
	}

	/// <summary>
	/// find_parts runs first so the asset references exist before anything else is used.
	/// </summary>
	void init()
	{
		find_parts();

		m_camera_controller_script = common_script_camera.instance.GetComponent<camera_controller> ();
	}

	/// <summary>
	/// Re-resolves the assets when the "Blocks" scene loads, so the references point at that
	/// scene's objects.
	/// </summary>
	void OnLevelWasLoaded(int level_num)
	{
		if (Application.loadedLevelName.Equals("Blocks"))
		{
			find_parts();
		}
	}

	/// <summary>
	/// Reward types other than the three listed do nothing.
	/// </summary>
	public void give_reward(reward_properties reward_prop)
	{
		switch (reward_prop.reward_type)
		{
		case constants.reward_type.BRICKEL_UNLOCKED:
			reward_new_brickel_unlock();
			break;
		case constants.reward_type.NEW_HIGH_HEIGHT_SCORE:
			reward_new_height_score();
			break;
		case constants.reward_type.BEAT_A_BANNER:
			reward_new_beat_a_banner();
			break;
		}
	}

	/// <summary>
	/// Only RANDOM_POWERUP shows achievement text, through reward_random_power_up; a named type is
	/// applied silently, and any other value does nothing.
	/// </summary>
	public void give_reward_power_up(constants.power_ups power_up_type)
	{
		switch (power_up_type)
		{
		case constants.power_ups.RANDOM_POWERUP:
			reward_random_power_up();
			break;
		case constants.power_ups.REBOUND:
			reward_power_up_rebound();
			break;
		case constants.power_ups.RESTORE:
			reward_power_up_restore();
			break;
		case constants.power_ups.SLOW_DOWN:
			reward_power_up_slow_down();
			break;
		case constants.power_ups.STICKY:
			reward_power_up_sticky();
			break;
		}
	}

	public void reward_new_perfect_placement()
	{
		Debug.Log("REWARD GIVEN TO PLAYER ~~~ reward_new_perfect_placement ");
		// Takes the last row in row_trannies, so at least one row must exist. z = 30 sets the
		// effect's depth.
		Vector3 perfect_place_location = m_stack_script.row_trannies[m_stack_script.row_trannies.Count - 1].find_middle_position_of_rows();
		perfect_place_location.z = 30.0f;
		m_p_perfect_place.transform.position = perfect_place_location;
		m_p_perfect_place.Play();
		show_achievement_text(null, achievement_text_script.text_graphics.PERFECT);
	}

	void reward_new_brickel_unlock()
	{
		Debug.Log("REWARD GIVEN TO PLAYER ~~~ reward_new_brickel_unlock ");
		// If tutorial is on. No confetti for newly unlocked brickels just text saying he discovered ANOTHER awesome brickel.
			GameObject tapper_obj = GameObject.Find ("tutorial_tap");
			// While the tutorial is at state 1 or lower, only the discovered text shows; sound and
			// confetti are skipped.
			if (tapper_obj != null)
			{
				tutorial_tapper tapper = tapper_obj.GetComponent<tutorial_tapper>();
				if (tapper.current_state <= 1)
				{
					show_achievement_text(game_manager.locale.BANNER_TEXT_DISCOVERED_BLOCK, achievement_text_script.text_graphics.NUM);
					return;
				}
			}

			game_manager.audio_manager_script.play(audio_manager.audio.ITEM_UNLOCKED);
			show_achievement_text(null, achievement_text_script.text_graphics.UNLOCKED);
			
				// gets the top center of the screen so the confetti always looks the same.
			Vector3 position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 1.2f, 0.0f));
			// The viewport y of 1.2 above is 20% of the screen height past the top edge, so the
			// confetti starts off-screen.
			position.z = 30.0f;
			m_unlock_block_ps.transform.position = position;
			m_unlock_block_ps.Play();
	}
		
	void reward_new_height_score()
	{
		Debug.Log("REWARD GIVEN TO PLAYER ~~~ reward_new_height_score ");
		game_manager.audio_manager_script.play(audio_manager.audio.HIGH_SCORE);

		show_achievement_text(null, achievement_text_script.text_graphics.NUM);
	}

	/// <summary>
	/// m_effect_pos must be set before this runs; the effect is pushed 1 unit along z from it.
	/// </summary>
	void reward_new_beat_a_banner()
	{
		Debug.Log("REWARD GIVEN TO PLAYER ~~~ reward_new_beat_a_banner ");
		game_manager.audio_manager_script.play(audio_manager.audio.HIGH_SCORE);
		m_high_height_score_ps.transform.position = m_effect_pos + new Vector3(0.0f, 0.0f, 1.0f);
		m_high_height_score_ps.Play();
		show_achievement_text(null, achievement_text_script.text_graphics.NUM);
	}

	/// <summary>
	/// Applies the queued power-up with its matching text; INVALID applies nothing. In every case a
	/// new one is rolled afterwards.
	/// </summary>
	void reward_random_power_up()
	{	
		if (m_random_powerup != constants.power_ups.INVALID)
		{
			switch (m_random_powerup)
			{
			case constants.power_ups.REBOUND:
				show_achievement_text(null, achievement_text_script.text_graphics.BOUNCE);
				reward_power_up_rebound();
				break;
			case constants.power_ups.SLOW_DOWN:
				show_achievement_text(null, achievement_text_script.text_graphics.SLOW);
				reward_power_up_slow_down();
				break;
			case constants.power_ups.RESTORE:
				show_achievement_text(null, achievement_text_script.text_graphics.RESTORE);
				reward_power_up_restore();
				break;
			case constants.power_ups.STICKY:
				show_achievement_text(null, achievement_text_script.text_graphics.STICKY);
				reward_power_up_sticky();
				break;
			}
		}

	
		// Rolling right after use keeps next_random_powerup showing the upcoming power-up.
		set_random_power_up(constants.power_ups.RANDOM_POWERUP);
	}

	/// <summary>
	/// With RANDOM_POWERUP and a stack present, the roll is weighted toward what the player lacks;
	/// otherwise the requested type is stored, or a plain random one.
	/// </summary>
	public void set_random_power_up(constants.power_ups power_up_type = constants.power_ups.RANDOM_POWERUP)
	{
		Debug.Log("Set_Random_Power_up's variable is set to - " + power_up_type.ToString());
		if (power_up_type == constants.power_ups.RANDOM_POWERUP && m_stack_script != null)
		{
			bool calculate_gell_power = true;
			// Threshold on current_move_timer above which slow-down counts as needed; b_build
			// raises it to 2.3.
			float player_min_length = 2.0f;

			if (game_manager.game_data_stored.b_build)
			{
				player_min_length = 2.3f;
			}

			bool player_need_bounce_gell = false;
			bool player_need_restore_gell = false;
			bool player_need_slowmo_gell = false;
			// Bounce is needed with no bounces left, restore with a row shorter than 6, and
			// slow-down with a move timer above the threshold.
			if (m_stack_script.number_of_bounces_for_rows == 0)
				player_need_bounce_gell = true;
			if (m_stack_script.current_row_length < 6)
				player_need_restore_gell = true;
			if (m_stack_script.current_move_timer > player_min_length)
				player_need_slowmo_gell = true;

			if (player_need_bounce_gell ||
				player_need_slowmo_gell ||
				player_need_restore_gell)
			{
				// Rolls until a band is accepted. The sticky band is always accepted, so each roll
				// ends the loop with at least a 24% chance.
				while (calculate_gell_power)
				{
					// Random.Range with ints gives 0 to 99. The bands are 0-25 bounce, 26-50
					// slow-down, 51-75 restore and 76-99 sticky, and a band counts only if its
					// need is set. If only restore is needed, rolls of 0-50 repeat, and restore
					// wins 25 of the 49 accepted values.
					int random_roll_gell = Random.Range(0, 100);
					if (random_roll_gell <= 25 && player_need_bounce_gell)
					{
						calculate_gell_power = false;
						m_random_powerup = constants.power_ups.REBOUND;
					}
					else if (random_roll_gell <= 50 && random_roll_gell > 25 &&
						player_need_slowmo_gell)
					{
						calculate_gell_power = false;
						m_random_powerup = constants.power_ups.SLOW_DOWN;
					}
					else if (random_roll_gell <= 75 && random_roll_gell > 50 &&
						player_need_restore_gell)
					{
						calculate_gell_power = false;
						m_random_powerup = constants.power_ups.RESTORE;
					}
					else if (random_roll_gell <= 100 && random_roll_gell > 75)
					{
						calculate_gell_power = false;
						m_random_powerup = constants.power_ups.STICKY;
					}
				}
			}
			else {
				Debug.Log ("PLAYER ALREADY HAS MIN / MAX FOR ALL GELL EFFECT DEFUALTING TO GELL_SPEED");
				// No need is set, so sticky is chosen without rolling.
				m_random_powerup = constants.power_ups.STICKY;
			}
			

		}
		else 
		{
			switch (power_up_type)
			{
			case constants.power_ups.REBOUND:
				m_random_powerup = constants.power_ups.REBOUND;
				break;
			case constants.power_ups.RESTORE:
				m_random_powerup = constants.power_ups.RESTORE;
				break;
			case constants.power_ups.SLOW_DOWN:
				m_random_powerup = constants.power_ups.SLOW_DOWN;
				break;
			case constants.power_ups.STICKY:
				m_random_powerup = constants.power_ups.STICKY;
				break;
			default:
				int random_roll = Random.Range(0, 100);

				// Maps 0-99 onto an enum value from 1 to 4.
				m_random_powerup = (constants.power_ups)(random_roll % 4 + 1);
				break;
			}
		}
	}

	/// <summary>
	/// Replaces the bounce count rather than adding to it, then hands the stack to the bounce
	/// controller.
	/// </summary>
	void reward_power_up_rebound()
	{
		if (m_stack_script == null)
			return;
		Debug.Log("#######################     REBOUND");
		m_bounce_active = true;
		m_bounce_consumed = false;
		game_manager.audio_manager_script.play(audio_manager.audio.GELL_3);
		game_manager.achiever.in_game_gel_collector(constants.power_ups.REBOUND);
		game_manager.achiever.power_up_used(constants.power_ups.REBOUND);
		// The potency table is indexed by [power-up as int, upgrade level]; b_build switches to
		// the constants_2 table.
		int [,] new_power_adjustment = constants.power_up_level_potency;
		if (game_manager.game_data_stored.b_build)
		{
			new_power_adjustment = constants_2.power_up_level_potency;
		}
		m_stack_script.number_of_bounces_for_rows = new_power_adjustment[(int)constants.power_ups.REBOUND
			, game_manager.game_data_stored.gel_power_level_bounce];

		m_gell_bounce_script.init(m_stack_script);
	}

	void reward_power_up_restore()
	{
		if (m_stack_script == null)
			return;
		Debug.Log("#######################     RESTORE");
		game_manager.audio_manager_script.play(audio_manager.audio.GELL_2);
		game_manager.achiever.in_game_gel_collector(constants.power_ups.RESTORE);
		game_manager.achiever.power_up_used(constants.power_ups.RESTORE);
		int [,] new_power_adjustment = constants.power_up_level_potency;
		if (game_manager.game_data_stored.b_build)
		{
			new_power_adjustment = constants_2.power_up_level_potency;
		}
		// Restore adds its potency to the current row length.
		m_stack_script.current_row_length += new_power_adjustment[(int)constants.power_ups.RESTORE
			, game_manager.game_data_stored.gel_power_level_restore];
		m_p_ring_replenish_ps.Play();
	}

	void reward_power_up_slow_down()
	{
		if (m_stack_script == null)
			return;
		Debug.Log("#######################     SLOW DOWN");
		game_manager.audio_manager_script.play(audio_manager.audio.GELL_1);
		game_manager.achiever.in_game_gel_collector(constants.power_ups.SLOW_DOWN);
		game_manager.achiever.power_up_used(constants.power_ups.SLOW_DOWN);
		int [,] new_power_adjustment = constants.power_up_level_potency;
		if (game_manager.game_data_stored.b_build)
		{
			new_power_adjustment = constants_2.power_up_level_potency;
		}
		// Each potency point takes 0.15 off the move timer, so a potency of 2 lowers it by 0.3.
		m_stack_script.current_move_timer -= 0.15f * new_power_adjustment[(int)constants.power_ups.SLOW_DOWN
			, game_manager.game_data_stored.gel_power_level_slowmo]; 

		m_p_ring_slowmo2_ps.Play();
	}

	void reward_power_up_sticky()
	{
		if (m_stack_script == null)
			return;
		Debug.Log("#######################     STICKY");
		game_manager.audio_manager_script.play(audio_manager.audio.GELL_4);
		game_manager.achiever.in_game_gel_collector(constants.power_ups.STICKY);
		game_manager.achiever.power_up_used(constants.power_ups.STICKY);
		// Sticky only sets a flag; it uses no potency table.
		m_stack_script.sticky_gell_enabled = true;

		m_p_ring_sticky_ps.Play();
	}

	/// <summary>
	/// Needs a "rewarder_assets" object with these named children in the loaded scene.
	/// </summary>
	void find_parts()
	{
		GameObject rewarder_assets = GameObject.Find("rewarder_assets");

		m_high_score_banner = rewarder_assets.transform.FindChild("banner_place_holder").gameObject;

		m_achievement_text_script = rewarder_assets.transform.FindChild("achievement_text").GetComponent<achievement_text_script>();
		m_gell_bounce_script = rewarder_assets.transform.FindChild("gell_bounce").GetComponent<gell_bounce_controller>();
		m_unlock_block_ps      = rewarder_assets.transform.FindChild("confetti").GetComponent<ParticleSystem>();
		m_high_height_score_ps = rewarder_assets.transform.FindChild("height_line_pass").GetComponent<ParticleSystem>();

		m_p_ring_slowmo2_ps    = rewarder_assets.transform.FindChild("ring_slowmo_2").GetComponent<ParticleSystem>();
		m_p_ring_replenish_ps    = rewarder_assets.transform.FindChild("ring_replenish").GetComponent<ParticleSystem>();
		m_p_fireworks_blue_ps   = rewarder_assets.transform.FindChild("fireworks_blue").GetComponent<ParticleSystem>();
		m_p_ring_sticky_ps     = rewarder_assets.transform.FindChild("ring_sticky").GetComponent<ParticleSystem>();
		m_p_perfect_place	   = rewarder_assets.transform.FindChild("perfect_placement").GetComponent<ParticleSystem>();

		// Viewport (0.5, 0.7) is horizontally centered at 70% of the screen height.
		Vector3 effect_pos = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0.0f));
		effect_pos.z = 1.0f;
		m_p_ring_slowmo2_ps.transform.position = effect_pos;
		m_p_ring_replenish_ps.transform.position = effect_pos;
		m_p_perfect_place.transform.position = effect_pos;
		m_p_ring_sticky_ps.transform.position = effect_pos;
		m_p_fireworks_blue_ps.transform.position  = effect_pos;

		// Setting parent keeps the world position set above, and the effects then move with the
		// camera.
		m_p_ring_slowmo2_ps.transform.parent = common_script_camera.instance.transform;
		m_p_ring_replenish_ps.transform.parent = common_script_camera.instance.transform;
		m_p_perfect_place.transform.parent = common_script_camera.instance.transform;
		m_p_ring_sticky_ps.transform.parent = common_script_camera.instance.transform;
		m_p_fireworks_blue_ps.transform.parent = common_script_camera.instance.transform;

		m_player_hieght_banner_text = m_high_score_banner.transform.FindChild("banner_reward_text").GetComponent<TextMesh>();
		m_player_username_text  = m_high_score_banner.transform.FindChild("player_name_text").GetComponent<TextMesh>();


		if (m_high_score_banner == null ||
			m_high_height_score_ps == null
			)
		{
			Debug.LogError("rewarder has missing asset");
		}
	}

	/// <summary>
	/// Builds 25 filler banners at heights 10 to 250, the player's own best if above 0, and up to
	/// 10 friends with the highest heights. It appends them to the current list and sorts the whole
	/// list ascending by height.
	/// </summary>
	public void generate_pink_banner_list()
	{
		if (m_dummy_list = true) {
			reward_properties reward;
			for (int i = 0; i < 25; i++) {
				reward = new reward_properties ();
				reward.reward_type = constants.reward_type.BEAT_A_BANNER;
				reward.high_height = 10 * (i + 1);
				reward.player_hieght_banner_text = m_player_hieght_banner_text;
				reward.player_brick_sprite = null;
				reward.player_username_text = m_player_username_text;
				reward.player_username_string = string.Empty;
				m_banner_properties_list.Add (reward);
			}
			// A best equal to a filler height makes a duplicate entry; placement skips the second
			// one because the gap is 0.
			if (game_manager.game_data_stored.highest_height > 0) {
				reward = new reward_properties ();
				reward.reward_type = constants.reward_type.BEAT_A_BANNER;
				reward.high_height = game_manager.game_data_stored.highest_height;
				reward.player_hieght_banner_text = m_player_hieght_banner_text;
				reward.player_brick_sprite = null;
				reward.player_username_text = m_player_username_text;
				reward.player_username_string = game_manager.locale.HIGHSCORE_TEXT;
				m_banner_properties_list.Add (reward);
			}
			List<backend_player> score_board = game_be.friends_list ();
			if (score_board.Count > 0) {
				//sort
				{
					backend_player tmp;
					// Insertion sort, descending by best_height, so the first 10 entries are the
					// highest.
					for (int i = 1; i < score_board.Count; ++i) {
						tmp = score_board [i];
						int j = i;
						for (; j > 0 && score_board [j - 1].best_height < tmp.best_height; --j)
							score_board [j] = score_board [j - 1];
						score_board [j] = tmp;
					}
				}
				for (int i = 0; i < 10; i++) {
					if (i < score_board.Count) {
						reward = new reward_properties ();
						reward.reward_type = constants.reward_type.BEAT_A_BANNER;
						reward.high_height = score_board [i].best_height;
						reward.player_hieght_banner_text = m_player_hieght_banner_text;
						reward.player_brick_sprite = score_board [i].avatar_block;	
						reward.player_username_text = m_player_username_text;
						reward.player_username_string = score_board [i].full_name;	
						m_banner_properties_list.Add (reward);
					}
				}
			}
			// Equal heights may end up in either order.
			quicksort (m_banner_properties_list, 0, m_banner_properties_list.Count - 1);
		}

	}

	/// <summary>
	/// Recursive quicksort, ascending by high_height; low &gt; high or low == high ends the
	/// recursion.
	/// </summary>
	void quicksort(List<reward_properties> input, int low, int high)
	{
		int pivot_index;

		if(low < high)
		{
			pivot_index = partition(input, low, high);
			quicksort(input, low, pivot_index-1);
			quicksort(input, pivot_index+1, high);
		}
	}
	/// <summary>
	/// Lomuto partition using the last element as pivot. Entries with height less than or equal to
	/// the pivot move left, and the pivot lands at i + 1, which is returned.
	/// </summary>
	int partition(List<reward_properties> input, int low, int high)
	{
		reward_properties pivot = input[high];
		int i = (low - 1);
		
		for(int j = low; j < high; j++)
		{
			if(input[j].high_height <= pivot.high_height)
			{
				i++;
				swap(input, i, j);
			}
		}
		swap(input, (i + 1), high);
		return (i + 1);
	}
	void swap(List<reward_properties> ar, int a, int b)
	{
		reward_properties temp = ar[a];
		ar[a] = ar[b];
		ar[b] = temp;
	}

	/// <summary>
	/// Examines entries from m_banner_check_counter and places at most one banner per call. With
	/// first set, the entry is placed at x = 0 with no height checks.
	/// </summary>
	public void attempts_to_place_banners(bool first = false)
	{
		if (m_banner_properties_list == null ||
			m_banner_properties_list.Count == 0)
		{
			Debug.Log("Stop trying to pass in an empty or null list, you wouldnt like me when im angry... ");
			return;
		}
		
		// Exiting through break skips the increment, so the next call rechecks the same entry;
		// continue moves past it.
		for ( ; m_banner_check_counter < m_banner_properties_list.Count; m_banner_check_counter++)
		{
			Debug.Log ("banner counter = " + m_banner_check_counter);
			
			Vector3 camera_new_pos = new Vector3(m_camera_controller_script.ending_position.x, 0.00f, 0.0f);
			
			// Doesnt matter how many times you reinstantiate a new object does not have a persistent state, which is what we need it to have below with our modification on the banner's position.
			// So a new object instance holds the values until we are done changing the banner_position
			reward_properties modified_props;
			modified_props = new reward_properties();
			
			modified_props.high_height 				= m_banner_properties_list[m_banner_check_counter].high_height;
			modified_props.player_brick_sprite 		= m_banner_properties_list[m_banner_check_counter].player_brick_sprite;
			modified_props.player_hieght_banner_text = m_banner_properties_list[m_banner_check_counter].player_hieght_banner_text;
			modified_props.player_username_string			= m_banner_properties_list[m_banner_check_counter].player_username_string;
			modified_props.player_username_text		= m_banner_properties_list[m_banner_check_counter].player_username_text;
			modified_props.reward_type 				= m_banner_properties_list[m_banner_check_counter].reward_type;

			if (first)
			{
				// y = 0.64 × (height + 2.5), so a banner at height 10 sits at y = 8.0; without
				// first, x is 3.84 right of the camera's ending x.
				modified_props.banner_position = new Vector3 (0.0f, 0.64f * (m_banner_properties_list [m_banner_check_counter].high_height + 2.5f), 0.0f);
			} else {
				modified_props.banner_position = camera_new_pos + new Vector3 (3.84f, 0.64f * (m_banner_properties_list [m_banner_check_counter].high_height + 2.5f), 0.0f);
			}
			// Swap this sucker out of the loop good job 
			m_banner_properties_list[m_banner_check_counter] = modified_props;
			
			if (!first)
			{
				// An entry above current_height plus stack_height_threshold stops the scan until
				// the player climbs.
				if (banner_properties_list[m_banner_check_counter].high_height > game_manager.game_data_stored.current_height + m_stack_script.stack_height_threshold)
				{
					Debug.Log ("Banner too high: " + game_manager.game_data_stored.current_height );
					break;
				}
			} // check to see if player is in range to see the banner
			
			
			if (!first)
			{
				// Entries below that sum are passed over, so without first the code below runs
				// only when the height equals current_height + stack_height_threshold. For
				// example, with that sum at 10 the banner at 10 is placed; when the sum becomes
				// 11, it is skipped.
				if (game_manager.game_data_stored.current_height + m_stack_script.stack_height_threshold > banner_properties_list [m_banner_check_counter].high_height) 
				{
					continue;
				}
			}
			current_active_banner_height = banner_properties_list[m_banner_check_counter].high_height;
			if (first || current_active_banner_height - previous_active_banner_height > banner_overlap_prevention) // the current banner on the list is close enough to the player so instantate it and add it to the active banners list
			{
				set_banner_player(m_banner_properties_list[m_banner_check_counter]); 
				
				previous_active_banner_height = current_active_banner_height; // stores the position of the banner so that if there is a banner in a similar spot, it does not spawn another
				
				m_active_banner_properties_list.Add(banner_properties_list[m_banner_check_counter]); 
					// Add to a new list for reward_player_if_banner_reach() checking
				break; // only do this once per loop
			}
			// Reached when the gap to the previous banner is 2 or less; the entry is not placed
			// and is passed over once the player climbs.
			break;
		}			

	}

		
	/// <summary>
	/// Clones the template at the stored position, fills in its height, sprite and name, and
	/// records the clone for cleanup.
	/// </summary>
	void set_banner_player(reward_properties reward)
	{
		if (m_high_score_banner != null)
		{
			GameObject _banner = (GameObject.Instantiate(m_high_score_banner
				, reward.banner_position
				, Quaternion.identity)) as GameObject;

			reward_properties prop;
			prop = new reward_properties();
			prop.high_height = reward.high_height;
			prop.reward_type = constants.reward_type.BEAT_A_BANNER;
			prop.banner_position = reward.banner_position;
			prop.player_brick_sprite = reward.player_brick_sprite;
			prop.player_username_string = reward.player_username_string;

			// Setting banner properties
			m_banner_info_script = _banner.GetComponent<banner_info_render> ();
			m_banner_info_script.banner_score_text (prop.high_height);
			m_banner_info_script.banner_sprite (prop.player_brick_sprite);
			m_banner_info_script.player_user_text (prop.player_username_string);
			// Add to clean up list for start game / object destroy
			list_of_active_banners.Add (_banner);
		}
	}


	public void clean_up_after_game_over()
	{
		m_gell_bounce_script.enabled = false;
		// Moves the bounce controller far below the view after disabling it.
		m_gell_bounce_script.transform.position = new Vector3(50.0f, -999.0f, 0.0f);
		clean_up_banners ();
	}

	/// <summary>
	/// Clears the full list, so attempts_to_place_banners returns early until
	/// banner_properties_list is set again.
	/// </summary>
	void clean_up_banners()
	{
		if (banner_properties_list != null &&
			banner_properties_list.Count != 0)
		{
			m_banner_properties_list.Clear(); // THIS IS THE FULL LIST / dummy list that is use when playing the game in editor clear it after. 
		}
		
		if (list_of_active_banners == null || list_of_active_banners.Count == 0)
		{
			Debug.Log("Sorry empty or null list, HULK SMASH!! ");
		} else {
			foreach (GameObject Banner in list_of_active_banners)
			{
				Destroy(Banner);
			}
			
			list_of_active_banners.Clear ();
			m_banner_properties_list.Clear (); // THIS IS THE FULL LIST / dummy list that is use when playing the game in editor clear it after. 
		}
		m_active_banner_properties_list.Clear ();
		// Resets banner placement state so the next game starts from the first entry of the
		// list, whether or not a banner was placed.
		current_active_banner_height = 0;
		previous_active_banner_height = 0;
		m_banner_check_counter = 0;
	}

	/// <summary>
	/// Rewards the first active banner whose height equals current_height and stops at the first
	/// banner above it. A height that jumps past a banner's value without equalling it on a call
	/// gives no reward.
	/// </summary>
	public void reward_player_if_banner_reach()
	{
		Debug.Log ("game_data_stored.current height = " + game_manager.game_data_stored.current_height);
		for (int i = 0; i < m_active_banner_properties_list.Count; i++)
		{
			if (game_manager.game_data_stored.current_height == m_active_banner_properties_list[i].high_height)
			{
				// Constructing the reward fireworks position.
				Debug.Log("DSFSFDSDFSDF  REWARD PLAYER IF BANNER REACHED   INSIDE THE IF STATEMENT");
				m_effect_pos = m_active_banner_properties_list[i].banner_position;
				give_reward(m_active_banner_properties_list[i]);
				Debug.Log("inside the funciton Banner Property list high hieght: " + m_active_banner_properties_list[i].high_height);
				break;
			} else if (m_active_banner_properties_list[i].high_height > game_manager.game_data_stored.current_height)
			{
			// Banners are in ascending order, so none further on can match.
			Debug.Log("inside the else " + m_active_banner_properties_list[i].high_height);
				break;
			}
		
		}
	}

	/// <summary>
	/// Passes the text, which may be null, and the graphic to the achievement text script.
	/// </summary>
	void show_achievement_text(string text = null, achievement_text_script.text_graphics graphic = achievement_text_script.text_graphics.NUM)
	{
		m_achievement_text_script.init(text, graphic);

	}
}
