/*
 * Keeps the player's saved progress in memory and mirrors it to Unity PlayerPrefs: tokens,
 * power-up counts and levels, avatar parts and level, themes, block unlocks, stats and tutorial
 * flags. The expected order is init, which zeroes the arrays and theme list and then calls load.
 * load reads every key, seeds starting content when none is found, and ends by calling save, which
 * writes all keys back and flushes them. Purchases, power-up use, experience gains and token
 * changes also add to the be_*_difference counters. The backend sync setters overwrite values
 * directly and skip that tracking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Values stay at their initializers until init or load runs.
/// </summary>
public class game_data 
{       
	#region members
	int m_token_wallet;
	int m_current_selected_theme;
	int m_avatar_exp;
	int m_avatar_level;
	string m_username;
	bool m_is_frist_run;

	// memers for avatar user state
	int m_avatar_color;
	int m_avatar_top;
	int m_avatar_eyes;
	int m_avatar_mouth;
	int m_avatar_bottom;
	int m_avatar_block_timestamp;

	// highs
	int m_highest_height;
	int m_highest_streak;

	// currents 
	int m_current_streak;
	int m_current_height;
	int m_current_perfects;
	
	string m_be_account_id;
	string m_be_previous_social_id;
	string m_be_previous_social_platform;
	
	// backend differences
	int m_be_token_difference;
	int m_be_time_rewind_difference;
	int m_be_head_start_difference;
	int m_be_exp_difference;
	bool m_be_has_displayed_daily_gift;
	
	// stats
	int m_average_height;
	int m_average_streak;
	float m_total_rows_stacked;
	float m_total_blocks_lost;

	int m_number_of_gauges;
	bool m_token_doubler_enabled;
	/// <summary>
	/// This initializer lasts only until load, which sets the flag to false when the key is
	/// missing.
	/// </summary>
	bool m_no_ads_enabled = true;

	// store owned themes;
	List<int> m_purchased_themes = new List<int>();

	// block unlock;
	bool[] m_unlocked_blocks = new bool[constants.MAX_BRICKELZ];

	/// <summary>
	/// Holds the piece count per block index; number_of_brickelz_unlocked compares it with the
	/// index's prerequisite count.
	/// </summary>
	int[] m_collected_block_pieces = new int[constants.MAX_BRICKELZ];

	bool[] m_newly_discovered_blocks = new bool[constants.MAX_BRICKELZ];
	
	// powerup store variables
	int[] m_availible_powerups = new int[7];
	/// <summary>
	/// Both seven-slot arrays are indexed by (int)constants.power_ups. Only the HEAD_START and
	/// REWIND counts and the REBOUND, RESTORE, SLOW_DOWN and STICKY levels are written to
	/// PlayerPrefs.
	/// </summary>
	int[] m_powerup_level = new int[7];
	
	// Avatar level
	int[] m_avatar_level_exp_req = {3,6,9,14,19,24,31,38,47,56,67,78,91,104,119,134,151,168,188,208};
	
	// daily gift stuff;
	string m_daily_gift_last_used_date = "0/0/0000";

	public bool m_auto_tutorial;
	/// <summary>
	/// While true, token_wallet changes skip the be_token_difference update and the tokens_spent
	/// report, but the wallet and its display still change.
	/// </summary>
	public bool m_use_tutorial_wallet;

	bool m_b_build;

	// player prefs save key;
	string HIGHEST_STACK = "highest_stack_height";
	string HIGHEST_STREAK = "highest_streak";

	string TIME_REWIND = "time_rewind";
	string RESTORE = "restore";
	string SLOW_MO = "slow_mo";
	string MONEY_MULTI = "money_multiplier";
	
	string TOKEN_WALLET = "tokens";
	string REBOUND = "rebound";
	
	// stats
	string AVERAGE_HEIGHT = "average_height";
	string AVERAGE_STREAK = "average_streak";
	string TOTAL_BLOCKS_DROPPED = "total_dropped_blocks";
	string TOTAL_ROWS_STACKED = "total_stacked_rows";
	string NUMBER_OF_GAUGES = "number_of_gauges";

	string USERNAME = "username";
	/// <summary>
	/// FRIST_RUN and FIRST_RUN below are two distinct keys, backing m_is_frist_run and m_first_run
	/// respectively.
	/// </summary>
	string FRIST_RUN = "is_first_run";
	
	// daily gift
	string DAILY_GIFT_LAST_USED = "daily_gift_last_used";

	// block data;
	string AVATAR_COLOR = "avatar_color";
	string AVATAR_TOP = "avatar_top";
	string AVATAR_EYES = "avatar_eyes";
	string AVATAR_MOUTH = "avatar_mouth";
	string AVATAR_BOTTOM = "avatar_bottom";
	string AVATAR_BASE = "avatar_base"; // check sum over all parts
	string AVATAR_TIMESTAMP = "avatar_timestamp"; // time when avatar block was updated.

	// backend save strings
	string BE_ACCOUNT_ID = "be_account_id";
	string BE_TOKEN_DIFFERENCE = "token_difference";
	string BE_EXP_DIFFERENCE = "exp_difference";
	string BE_HEAD_START_DIFFERENCE = "head_start_difference";
	string BE_TIME_REWIND_DIFFERENCE = "time_rewind_difference";
	string BE_PREVIOUS_SOCIAL_ID = "previous_social_id";
	string BE_PREVIOUS_SOCIAL_PLATFORM = "previous_social_platform";
	string BE_HAS_DISPLAYED_DAILY_GIFT = "has_displayed_daily_gift";

	// power ups
	string POWERUP_HEAD_START = "head_start";
	string POWERUP_REWIND = "rewind";

	// Avatar leve
	string AVATAR_LEVEL = "avatar_level";
	string AVATAR_EXP = "avatar_exp";

	// gell powers
	string GELL_POWER_BOUNCE = "bounce_level";
	string GELL_POWER_EXTEND = "extend_level";
	string GELL_POWER_SLOWED = "slowed_level";
	string GELL_POWER_STICKY = "sticky_level";

	// token doubler
	string TOKEN_DOUBLER_ENABLED = "token_doubler_enabled";

	string NO_ADS_ENABLED = "no_ads_enabled";

	// purchased themes;
	string NUMBER_OF_THEMES_OWNED = "numer_of_themes_owned";
	/// <summary>
	/// Owned themes are stored one per key, as THEME_0, THEME_1 and so on, with the count under
	/// NUMBER_OF_THEMES_OWNED.
	/// </summary>
	string THEME_COUNTER = "THEME_";
	string CURRENT_THEME = "CURRENT_THEME";

	// block unlocks

	string BLOCKS_UNLOCKED_PREFIX = "block_";
	string BLOCKS_UNLOCKED_PIECES_PREFIX = "block_piece_";
	string BLOCKS_NEWLY_DISCOVERED_PREFIX = "block_discovered_";

	// build mode 
	string B_BUILD = "b_build";

	// tutorial flags
	string FIRST_RUN = "first_run";
	string HAS_SEEN_DISCOVERY = "has_seen_discovery";
	string HAS_SEEN_PERFECT = "has_seen_perfect";
	string HAS_SEEN_POWERUP = "has_seen_powerup";

	#endregion

	#region constructors
	public game_data()
	{

	}
	#endregion

	#region getters
	public int[] availible_powerups{ get{ return m_availible_powerups; } }

	public int avatar_level{ get{ return m_avatar_level; } }
	public int avatar_exp{ get{ return m_avatar_exp; } }
	
	public int highest_height{ get{ return m_highest_height;} set { m_highest_height = value; } }
	public int highest_streak{ get{ return m_highest_streak;} set { m_highest_streak = value; } }
	
	/// <summary>
	/// The setter searches the scene for a score_text_script on every assignment and refreshes it
	/// if one exists.
	/// </summary>
	public int current_height{ 
		get{ return m_current_height;} 
		set {
			m_current_height = value; 
			score_text_script temp = UnityEngine.Object.FindObjectOfType(typeof(score_text_script)) as score_text_script;
			if(temp != null )
				temp.update_score(); 
		} 
	}
	public int current_streak{ get{ return m_current_streak;} set { m_current_streak = value;}}
	public int current_perfects{ get{ return m_current_perfects;} set { m_current_perfects = value; } }
	public int number_of_gauges{ get{ return m_number_of_gauges; } 
		// Only 3, 4 or 5 are accepted; any other value is silently ignored. load writes the field
		// directly, so a stored value bypasses this check.
		set {  if( value <= 5 && value > 2) m_number_of_gauges = value; }
	}
	public int amount_of_head_start{ get{ return m_availible_powerups[(int)constants.power_ups.HEAD_START];} }
	public int amount_of_time_rewind{ get{ return m_availible_powerups[(int)constants.power_ups.REWIND];} }
	/// <summary>
	/// Returns the live array, so callers that write into it change the stored levels.
	/// </summary>
	public int[] powerup_levels{ get{ return m_powerup_level;} }
	public int gel_power_level_bounce{ get{ return m_powerup_level[(int)constants.power_ups.REBOUND]; } }
	public int gel_power_level_slowmo{ get{ return m_powerup_level[(int)constants.power_ups.SLOW_DOWN] ; }}
	public int gel_power_level_restore{ get{ return m_powerup_level[(int)constants.power_ups.RESTORE] ; }}
	public int gel_power_level_sticky{ get{ return m_powerup_level[(int)constants.power_ups.STICKY] ; }}
	
	
	/// <summary>
	/// Assigning blends rather than replaces, using integer division: with an average of 10,
	/// assigning 15 gives (10 + 15) / 2 = 12.
	/// </summary>
	public int average_height{ get { return m_average_height; } set {m_average_height = (m_average_height + value)/2;} }
	public int average_streak{ get { return m_average_streak ; } set { m_average_streak = (m_average_streak + value)/2;} }
	/// <summary>
	/// Assigning adds to the running total, so total_rows_stacked = 3 raises the total by 3.
	/// </summary>
	public float total_rows_stacked{ get {return m_total_rows_stacked;} set {m_total_rows_stacked += value; } }
	public float total_blocks_lost { get {return m_total_blocks_lost;} set {m_total_blocks_lost += value; } }
	public bool token_doubler_enabled{ get{ return m_token_doubler_enabled; } set { m_token_doubler_enabled = value; } }
	public bool no_ads_enabled{ get{ return m_no_ads_enabled; } set { m_no_ads_enabled = value; } }
	public string username{ get {return m_username; } set{ m_username = value;} }

	public string backend_account_id{ get {return m_be_account_id; } set{ m_be_account_id = value;} }
	public string previous_social_id{ get {return m_be_previous_social_id; } set{ m_be_previous_social_id = value;} }
	public string previous_social_platform{ get {return m_be_previous_social_platform; } set{ m_be_previous_social_platform = value;} }

	/// <summary>
	/// These counters change only through the token setter, powerup_used, powerup_purchased and
	/// avatar_add_exp, or through direct assignment. They are persisted by save and restored by
	/// load.
	/// </summary>
	public int be_token_difference{ get {return m_be_token_difference; } set{ m_be_token_difference = value;} }
	public int be_exp_difference{ get {return m_be_exp_difference; } set{ m_be_exp_difference = value;} }
	public int be_head_start_difference{ get {return m_be_head_start_difference; } set{ m_be_head_start_difference = value;} }
	public int be_time_rewind_difference{ get {return m_be_time_rewind_difference; } set{ m_be_time_rewind_difference = value;} }

	public int current_theme{ get { return m_current_selected_theme; } set { m_current_selected_theme = value; } }
	/// <summary>
	/// Returns the live list; purchased_themes_set can replace it with another list instance.
	/// </summary>
	public List<int> purchased_themes{ get{ return m_purchased_themes; } }

	public int[] avatar_level_exp_req{ get{ return m_avatar_level_exp_req; } }

	public bool be_has_displayed_daily_gift{ get{ return m_be_has_displayed_daily_gift; } set { m_be_has_displayed_daily_gift = value; } }
	
	public int token_wallet
	{ 
		get{ return m_token_wallet; } 
		set{

			// The value is clamped before the difference is computed, so the backend difference
			// reflects what was actually stored.
			if( value < 0 )
			{
				Debug.LogWarning("Trying to set the token wallet to less then zero (0).");
				value = 0;
			}

			if( !m_use_tutorial_wallet)
			{
				// Example: a wallet of 100 set to 70 gives a difference of -30, so
				// be_token_difference drops by 30 and tokens_spent(30) is reported.
				int difference = value - m_token_wallet;
				m_be_token_difference += difference;

				if( difference < 0 )
				{
					game_manager.achiever.tokens_spent(Mathf.Abs(difference) );
				}

			}
			m_token_wallet = value; 

			// The on-screen token count is refreshed only when a token_text object exists in the
			// scene.
			token_text temp = UnityEngine.Object.FindObjectOfType(typeof(token_text)) as token_text;
			if( temp != null )
				temp.update_tokens(m_token_wallet);
		}
	}

	/// <summary>
	/// The getter builds a new block_class on each read, so changing the returned object does not
	/// change these fields.
	/// </summary>
	public block_manager.block_class avatar_block
	{ 
		get{ return new block_manager.block_class(m_avatar_color,m_avatar_top,m_avatar_eyes,m_avatar_mouth,m_avatar_bottom); } 
		set { m_avatar_color = value.m_color_index; m_avatar_top = value.m_top_index; m_avatar_eyes = value.m_eyes_index; m_avatar_mouth = value.m_mouth_index; m_avatar_bottom = value.m_bottom_index; }
	}

	public int avatar_block_timestamp{ get { return m_avatar_block_timestamp; } set { m_avatar_block_timestamp = value; } }

	public bool[] unlocked_blocks{ get {return m_unlocked_blocks; } set { m_unlocked_blocks = value; } }
	public bool[] newly_discovered_blocks{ get {return m_newly_discovered_blocks; } set { m_newly_discovered_blocks = value; } }



	public bool is_frist_run{ get { return m_is_frist_run; } set { m_is_frist_run = value; } }




	public string daily_gift_last_used_date { get { return m_daily_gift_last_used_date; } set { m_daily_gift_last_used_date = value; } }
	public int[] collected_block_pieces{ get { return m_collected_block_pieces; } set { m_collected_block_pieces = value; } }
	public bool b_build{ get { return m_b_build; } set{ m_b_build = value; } }
	/// <summary>
	/// Backed by m_first_run, which is declared at the end of the class.
	/// </summary>
	public bool first_run{ get { return m_first_run; } set { m_first_run = value; } }

	#endregion

	#region loading and saving
	public void init()
	{
		// clear all data and load the saved data

		for(int i = 0 ; i < m_availible_powerups.Length ; i++ )
		{
			m_availible_powerups[i] = 0;
		}

		for(int i = 0 ; i < m_powerup_level.Length ; i++ )
		{
			m_powerup_level[i] = 0;
		}

		// Clearing these matters because load only fills flags for keys it finds, and it appends
		// themes to the list rather than replacing them.
		for(int i = 0 ; i < constants.MAX_BRICKELZ ; i++)
		{
			m_unlocked_blocks[i] = false;
			m_collected_block_pieces[i] = 0;
			m_newly_discovered_blocks[i] = false;
		}

		m_purchased_themes.Clear();
		// This default holds only until load, which reads FIRST_RUN with a default of 1.
		m_first_run = true;
		load();

	}

	public void powerup_used(constants.power_ups power, int amount = 1)
	{
		// The count is decremented without a lower bound check. Only HEAD_START and REWIND also
		// move a backend difference.
		m_availible_powerups[(int)power] -= amount;


		if( power == constants.power_ups.HEAD_START)
		{
			m_be_head_start_difference -= amount;
		}
		else if( power == constants.power_ups.REWIND)
		{
			m_be_time_rewind_difference -= amount;
		}

		// save_powerups sets only the two persisted counts; they are flushed to disk when save
		// calls PlayerPrefs.Save.
		save_powerups();

	}

	public void powerup_purchased(constants.power_ups power, int amount = 1 )
	{
		game_manager.audio_manager_script.play( audio_manager.audio.ITEM_PURCHASED);
		m_availible_powerups[(int)power] += amount;

		if( power == constants.power_ups.HEAD_START)
		{
			m_be_head_start_difference += amount;
		}
		else if( power == constants.power_ups.REWIND)
		{
			m_be_time_rewind_difference += amount;
		}

		save_powerups();

	}

	public void level_up_powerup( constants.power_ups power, bool set_level = false, int level_value = 1)
	{
		game_manager.audio_manager_script.play(audio_manager.audio.ITEM_PURCHASED);
		// With set_level the level is replaced, otherwise it is raised. Either way it is capped at
		// 3, so level 2 raised by 2 ends at 3.
		if( set_level )
		{
			m_powerup_level[(int)power] = level_value;
		}	
		else
		{
			m_powerup_level[(int)power] += level_value;
		}

		if( m_powerup_level[(int)power] > 3 )
			m_powerup_level[(int)power] = 3;
		
		// Writes only the power-up counts; levels reach PlayerPrefs in save.
		save_powerups();
	}

	public void purchase_theme( constants.THEMES theme )
	{
		game_manager.audio_manager_script.play( audio_manager.audio.ITEM_PURCHASED);

		// Adding a theme that is already owned changes nothing, but the purchase sound still
		// plays. The list is persisted only by the next save.
		if( !m_purchased_themes.Contains( (int)theme ))
		{
			m_purchased_themes.Add( (int)theme );
		}

	}
	/// <summary>
	/// Checks membership of the theme's integer value in the owned list.
	/// </summary>
	public bool is_theme_owned( constants.THEMES theme )
	{
		if(m_purchased_themes.Contains((int)theme))
			return true;
		else	
			return false;
	}

	public void avatar_add_exp( int exp_value = 0, bool use_as_set_level = false )
	{
		// With use_as_set_level, exp_value is taken as the level itself, and experience and the
		// backend difference are left unchanged.
		if(use_as_set_level )
		{
			m_avatar_level = exp_value;
		}
		else
		{
			// Experience is accepted only while the level is at most 19. At level 20, the length
			// of the requirement table, further gains are dropped.
			if( m_avatar_level+1 <= m_avatar_level_exp_req.Length )
			{
				m_avatar_exp += exp_value;
				m_be_exp_difference += exp_value;
				
				// Each pass advances at most one level. A level rises only when experience
				// strictly exceeds that level's requirement. Example from level 0 with 4
				// experience: 4 > 3 gives level 1, then 4 > 6 fails and the loop stops.
				for(int i = 0 ; i < m_avatar_level_exp_req.Length ; ++i)
				{
					if(m_avatar_level < m_avatar_level_exp_req.Length && m_avatar_exp > m_avatar_level_exp_req[m_avatar_level])
					{
						m_avatar_level++;
					}
					else
					{
						break;
					}
					
				}
			}
		}

		// Caps a directly set level at 20; lower values, including negatives, are not clamped.
		if(m_avatar_level > m_avatar_level_exp_req.Length)
			m_avatar_level = m_avatar_level_exp_req.Length;

		
		// Level and experience are not written here; they reach PlayerPrefs in save.
		save_powerups();

	}



	public void save()
	{
		// Booleans are stored as 1 or 0, and load treats any value other than 1 as false.
		PlayerPrefs.SetInt(FRIST_RUN,m_is_frist_run? 1:0);

		PlayerPrefs.SetString(USERNAME,m_username);

		PlayerPrefs.SetInt(HIGHEST_STACK,highest_height);
		PlayerPrefs.SetInt(HIGHEST_STREAK,highest_streak);
		PlayerPrefs.SetInt(TOKEN_WALLET,token_wallet);
		
		PlayerPrefs.SetInt(NUMBER_OF_GAUGES,m_number_of_gauges);

		// stats
		PlayerPrefs.SetString(AVERAGE_HEIGHT,m_average_height.ToString());
		PlayerPrefs.SetString(AVERAGE_STREAK,m_average_streak.ToString());
		PlayerPrefs.SetString(TOTAL_BLOCKS_DROPPED,total_blocks_lost.ToString());
		PlayerPrefs.SetString(TOTAL_ROWS_STACKED,m_total_rows_stacked.ToString());

		// daily gift
		PlayerPrefs.SetString(DAILY_GIFT_LAST_USED, m_daily_gift_last_used_date);

		// save avatar
		int base_check = m_avatar_color + m_avatar_top + m_avatar_eyes + m_avatar_mouth + m_avatar_bottom + 5;

		// AVATAR_BASE stores the sum of the five parts plus 5. Five parts all at 54 give 275, and
		// five unset parts at -1 give 0.
		PlayerPrefs.SetInt(AVATAR_COLOR,m_avatar_color);
		PlayerPrefs.SetInt(AVATAR_TOP,m_avatar_top);
		PlayerPrefs.SetInt(AVATAR_EYES,m_avatar_eyes);
		PlayerPrefs.SetInt(AVATAR_MOUTH,m_avatar_mouth);
		PlayerPrefs.SetInt(AVATAR_BOTTOM,m_avatar_bottom);
		PlayerPrefs.SetInt(AVATAR_BASE,base_check);
		PlayerPrefs.SetInt(AVATAR_TIMESTAMP,m_avatar_block_timestamp);
		
		// save powerup
		PlayerPrefs.SetInt(POWERUP_HEAD_START, amount_of_head_start);
		PlayerPrefs.SetInt(POWERUP_REWIND, amount_of_time_rewind);

		// save token doubler
		PlayerPrefs.SetInt(TOKEN_DOUBLER_ENABLED,m_token_doubler_enabled? 1:0);

		PlayerPrefs.SetInt(NO_ADS_ENABLED,m_no_ads_enabled? 1:0);


		// backend save key
		PlayerPrefs.SetString(BE_ACCOUNT_ID,backend_account_id); 	
		PlayerPrefs.SetString(BE_PREVIOUS_SOCIAL_ID,previous_social_id);
		PlayerPrefs.SetString(BE_PREVIOUS_SOCIAL_PLATFORM,previous_social_platform);

		PlayerPrefs.SetInt(BE_TOKEN_DIFFERENCE,m_be_token_difference);
		PlayerPrefs.SetInt(BE_EXP_DIFFERENCE,m_be_exp_difference);
		PlayerPrefs.SetInt(BE_HEAD_START_DIFFERENCE,m_be_head_start_difference);
		PlayerPrefs.SetInt(BE_TIME_REWIND_DIFFERENCE,m_be_time_rewind_difference);
		
		PlayerPrefs.SetInt(BE_HAS_DISPLAYED_DAILY_GIFT,m_be_has_displayed_daily_gift ? 1:0);

		// avatar level
		PlayerPrefs.SetInt(AVATAR_LEVEL,m_avatar_level);
		PlayerPrefs.SetInt(AVATAR_EXP,m_avatar_exp);


		PlayerPrefs.SetInt(GELL_POWER_BOUNCE,m_powerup_level[(int)constants.power_ups.REBOUND]);
		PlayerPrefs.SetInt(GELL_POWER_EXTEND,m_powerup_level[(int)constants.power_ups.RESTORE]);
		PlayerPrefs.SetInt(GELL_POWER_SLOWED,m_powerup_level[(int)constants.power_ups.SLOW_DOWN]);
		PlayerPrefs.SetInt(GELL_POWER_STICKY,m_powerup_level[(int)constants.power_ups.STICKY]);

		PlayerPrefs.SetInt(NUMBER_OF_THEMES_OWNED , m_purchased_themes.Count );
		for(int i = 0 ; i < m_purchased_themes.Count ; i++ )
		{
			// Writes THEME_0 through THEME_(Count-1). Keys left from an earlier, longer list are
			// not removed, but load reads only up to the stored count.
			PlayerPrefs.SetInt(THEME_COUNTER + i.ToString() , m_purchased_themes[i] );
		}

		PlayerPrefs.SetInt(CURRENT_THEME , m_current_selected_theme );

		// save block unlock flags;

		for(int i = 0 ; i < constants.MAX_BRICKELZ ; i++)
		{
			// A fresh r is drawn for each block index and shared by that index's unlocked and
			// newly-discovered keys.
			int r;

			// Random.Range on ints excludes its upper bound, so r lies in 0..254. Redrawing while
			// r equals 42 guarantees that a false flag is never stored as 42.
			for( r = UnityEngine.Random.Range(0 , 255); r == 42 ; r = UnityEngine.Random.Range(0 , 255) )
			{
			}

			// Unlocked and discovered flags are stored as exactly 42 for true and as the random
			// non-42 value for false; load checks only for 42.
			PlayerPrefs.SetInt(BLOCKS_UNLOCKED_PREFIX + i.ToString() , m_unlocked_blocks[i] ? 42 : r );
			PlayerPrefs.SetInt(BLOCKS_UNLOCKED_PIECES_PREFIX + i.ToString() , m_collected_block_pieces[i] );

			PlayerPrefs.SetInt(BLOCKS_NEWLY_DISCOVERED_PREFIX + i.ToString() , m_newly_discovered_blocks[i] ? 42 : r );
		}

		// b_build mode 
		PlayerPrefs.SetInt(B_BUILD , m_b_build ? 1:0 );

		PlayerPrefs.SetInt(FIRST_RUN, m_first_run? 1:0);

		PlayerPrefs.SetInt(HAS_SEEN_DISCOVERY, m_has_seen_discovery ? 1:0 );
		PlayerPrefs.SetInt(HAS_SEEN_PERFECT, m_has_seen_perfect ? 1:0 );
		PlayerPrefs.SetInt(HAS_SEEN_POWERUP, m_has_seen_powerup ? 1:0 );
		

		// Flushes every pending PlayerPrefs write, including those from save_powerups and
		// save_tokens.
		PlayerPrefs.Save();
	}

	public void save_tokens()
	{
		// save writes TOKEN_WALLET again with the same value, then flushes.
		PlayerPrefs.SetInt(TOKEN_WALLET,token_wallet);
		save();
	}

	public void save_powerups()
	{
		PlayerPrefs.SetInt(POWERUP_HEAD_START, amount_of_head_start);
		PlayerPrefs.SetInt(POWERUP_REWIND, amount_of_time_rewind);
	}

	public void load()
	{


		// Reads go straight to the fields, so the token setter, the gauge range check and the UI
		// refresh do not run during loading.
		m_is_frist_run = PlayerPrefs.GetInt(FRIST_RUN) == 1 ? true : false;

		m_username = PlayerPrefs.GetString(USERNAME);

		highest_height = PlayerPrefs.GetInt(HIGHEST_STACK);
		highest_streak = PlayerPrefs.GetInt(HIGHEST_STREAK);
		
		// A missing gauge key falls back to 5.
		m_number_of_gauges = PlayerPrefs.GetInt(NUMBER_OF_GAUGES,5);

		m_token_wallet = PlayerPrefs.GetInt(TOKEN_WALLET);
		
		// Stats are stored as strings and parsed back, defaulting to "0" when the key is absent.
		m_average_height = int.Parse(PlayerPrefs.GetString(AVERAGE_HEIGHT,"0"));
		m_average_streak = int.Parse(PlayerPrefs.GetString(AVERAGE_STREAK,"0"));
		m_total_blocks_lost = float.Parse(PlayerPrefs.GetString(TOTAL_BLOCKS_DROPPED,"0"));
		m_total_rows_stacked = float.Parse(PlayerPrefs.GetString(TOTAL_ROWS_STACKED,"0"));

		m_daily_gift_last_used_date = PlayerPrefs.GetString(DAILY_GIFT_LAST_USED);

		// Load avatr settings and test against base check
		m_avatar_color = PlayerPrefs.GetInt(AVATAR_COLOR,-1);
		// Each avatar part defaults to -1 when its key is missing.
		m_avatar_top = PlayerPrefs.GetInt(AVATAR_TOP,-1);
		m_avatar_eyes = PlayerPrefs.GetInt(AVATAR_EYES,-1);
		m_avatar_mouth = PlayerPrefs.GetInt(AVATAR_MOUTH,-1);
		m_avatar_bottom = PlayerPrefs.GetInt(AVATAR_BOTTOM,-1);
		
		int base_check = PlayerPrefs.GetInt(AVATAR_BASE,-1);

		// With no stored checksum, the default -1 skips the check and the loaded parts are kept.
		if(base_check >= 0)
		{
			int my_check = m_avatar_color + m_avatar_top + m_avatar_eyes + m_avatar_mouth + m_avatar_bottom +5;
			
			// Any mismatch between the stored checksum and the recomputed sum resets all five
			// parts to -1.
			if(base_check != my_check)
			{
				m_avatar_color = -1;
				m_avatar_top = -1;
				m_avatar_eyes = -1;
				m_avatar_mouth = -1;
				m_avatar_bottom = -1;
			}
		}

		m_avatar_block_timestamp = PlayerPrefs.GetInt(AVATAR_TIMESTAMP);
		
		// power up count
		m_availible_powerups[(int)constants.power_ups.HEAD_START] = PlayerPrefs.GetInt(POWERUP_HEAD_START);
		// Missing count keys read as 0.
		m_availible_powerups[(int)constants.power_ups.REWIND] = PlayerPrefs.GetInt(POWERUP_REWIND);

		m_token_doubler_enabled = PlayerPrefs.GetInt(TOKEN_DOUBLER_ENABLED) == 1 ?  true : false;

		m_no_ads_enabled = PlayerPrefs.GetInt(NO_ADS_ENABLED) == 1 ?  true : false;


		// load backend variable
		m_be_account_id = PlayerPrefs.GetString(BE_ACCOUNT_ID,string.Empty); 	
		// Backend identifiers default to string.Empty when absent.
		m_be_previous_social_id = PlayerPrefs.GetString(BE_PREVIOUS_SOCIAL_ID,string.Empty); 	
		m_be_previous_social_platform = PlayerPrefs.GetString(BE_PREVIOUS_SOCIAL_PLATFORM,string.Empty); 	
		
		m_be_token_difference = PlayerPrefs.GetInt(BE_TOKEN_DIFFERENCE);
		m_be_exp_difference = PlayerPrefs.GetInt(BE_EXP_DIFFERENCE);
		m_be_head_start_difference = PlayerPrefs.GetInt(BE_HEAD_START_DIFFERENCE);
		m_be_time_rewind_difference = PlayerPrefs.GetInt(BE_TIME_REWIND_DIFFERENCE);
		m_be_has_displayed_daily_gift = PlayerPrefs.GetInt(BE_HAS_DISPLAYED_DAILY_GIFT) == 1 ? true : false;
		
		// load avatar level information
		m_avatar_level = PlayerPrefs.GetInt(AVATAR_LEVEL);
		// Level and experience are loaded as stored, without checking them against the requirement
		// table.
		m_avatar_exp = PlayerPrefs.GetInt(AVATAR_EXP);
		

		// load powerup levels
		m_powerup_level[(int)constants.power_ups.REBOUND] = PlayerPrefs.GetInt(GELL_POWER_BOUNCE);
		m_powerup_level[(int)constants.power_ups.RESTORE] = PlayerPrefs.GetInt(GELL_POWER_EXTEND);
		m_powerup_level[(int)constants.power_ups.SLOW_DOWN] = PlayerPrefs.GetInt(GELL_POWER_SLOWED);
		m_powerup_level[(int)constants.power_ups.STICKY] = PlayerPrefs.GetInt(GELL_POWER_STICKY);

		int num_owned = PlayerPrefs.GetInt(NUMBER_OF_THEMES_OWNED , 0 );
		// Appends to the theme list; init clears it first, so calling load on its own adds entries
		// after any already in memory.
		for(int i = 0 ; i < num_owned ; i ++ )
		{
			m_purchased_themes.Add(  PlayerPrefs.GetInt(THEME_COUNTER + i.ToString() ));
		}


		// load block unlock flags;
		int total_blocks_unlocked = 0;
		for(int i = 0 ; i < constants.MAX_BRICKELZ ; i++)
		{
			// Only a stored 42 counts as unlocked; missing keys read as 0 and count as locked.
			m_unlocked_blocks[i] = PlayerPrefs.GetInt(BLOCKS_UNLOCKED_PREFIX + i.ToString() ) == 42 ? true : false;

			if( m_unlocked_blocks[i] )
				total_blocks_unlocked++;

			m_collected_block_pieces[i] = PlayerPrefs.GetInt(BLOCKS_UNLOCKED_PIECES_PREFIX + i.ToString() , 0 );
			m_newly_discovered_blocks[i] = PlayerPrefs.GetInt(BLOCKS_NEWLY_DISCOVERED_PREFIX + i.ToString() ) == 42 ? true : false;

		}

		// Determine Season:
		constants.THEMES current_season = get_season();

		// get the previously used theme.
		m_current_selected_theme = PlayerPrefs.GetInt(CURRENT_THEME, (int)current_season);

		// if there are no personal items unlocked.. add the current season
		if( m_purchased_themes.Count == 0 )
		{
            // An empty owned list is seeded with the season computed from the current month. The
            // same season is the default for CURRENT_THEME.
            m_purchased_themes.Add((int)current_season);
		}


		// if there are no blocks unlocked.. add a single one
		if( total_blocks_unlocked <= 0 )
		{
			// When no block is flagged unlocked, index 54 is unlocked with its full prerequisite
			// piece count and used for all five avatar parts, and indices 53 and 55–60 are also
			// unlocked.
			int avatar_index = 54;
			m_unlocked_blocks[avatar_index] = true;
			// Setting the piece count to the prerequisite makes this index count in
			// number_of_brickelz_unlocked; the other seeded indices keep their loaded piece
			// counts.
			m_collected_block_pieces[avatar_index] = constants.BLOCK_UNLOCK_PREREQUISITES[avatar_index][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
			
			// settign avatar
			avatar_block = new block_manager.block_class(avatar_index,avatar_index,avatar_index,avatar_index,avatar_index);

			m_unlocked_blocks[53] = true;
			m_unlocked_blocks[58] = true;
			m_unlocked_blocks[55] = true;
			m_unlocked_blocks[56] = true;
			m_unlocked_blocks[57] = true;
			m_unlocked_blocks[59] = true;
			m_unlocked_blocks[60] = true;
		}

		// b_build mode 
		m_b_build = PlayerPrefs.GetInt(B_BUILD) == 1 ? true : false;

		// Tutorial flags read a missing first_run as true and missing has-seen keys as false.
		m_first_run = PlayerPrefs.GetInt(FIRST_RUN,1) == 1 ? true : false;
		m_has_seen_discovery = PlayerPrefs.GetInt(HAS_SEEN_DISCOVERY,0) == 1 ? true : false ;
		m_has_seen_perfect = PlayerPrefs.GetInt(HAS_SEEN_PERFECT,0) == 1 ? true : false ;
		m_has_seen_powerup= PlayerPrefs.GetInt(HAS_SEEN_POWERUP,0) == 1 ? true : false ;


		// Writing everything back persists any defaults seeded above, such as the starter blocks,
		// season theme and avatar.
		save();
		
	}

	/// <summary>
	/// Uses the local clock: months 3–5 give SPRING, 6–8 SUMMER, 9–11 FALL, and 12, 1 and 2 WINTER.
	/// </summary>
	constants.THEMES get_season()
	{

		constants.THEMES current_season;
		int month = System.DateTime.Now.Month;

		if( month >= 3 && month < 6 )
		{
			current_season = constants.THEMES.SPRING;
		}
		else if( month >= 6 && month < 9 )
		{
			current_season = constants.THEMES.SUMMER;
		}
		else if( month >= 9 && month < 12 )
		{
			current_season = constants.THEMES.FALL;
		}
		else
		{
			current_season = constants.THEMES.WINTER;
		}


		Debug.Log("**** SEASON = " + current_season.ToString());
		return current_season;
	}

	//-----------------------------------------------------------------
	//
	// Number of Brickelz Unlocked [shapes_unlocked_count]
	// 
	// Returns : int 
	//
	//-----------------------------------------------------------------
	public int number_of_brickelz_unlocked()
	{
		int total = 0;
		// Both arrays have MAX_BRICKELZ entries. An index counts only when it is flagged unlocked
		// and its pieces reach the prerequisite, so an unlocked index with too few pieces is
		// excluded.
		for(int i = 0 ; i < m_collected_block_pieces.Length ; i++)
		{
			if(m_unlocked_blocks[i] && m_collected_block_pieces[i] >=  constants.BLOCK_UNLOCK_PREREQUISITES[i][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				total++;
			}
		}

		return total;
	}

	public void delete_all_data()
	{
		// Clears every PlayerPrefs key the app has stored. init then resets memory and reloads, so
		// load seeds and saves the starting content again.
		PlayerPrefs.DeleteAll();
		init();
		
	}

	#endregion

	#region backend sync setters;
	// setters for when we pull data from the backend server rather then 
	// the local save.

	public void token_wallet_set( int value )
	{
		// Writes the field directly, so there is no clamp, no backend difference, no tokens_spent
		// report and no UI refresh.
		m_token_wallet = value;
	}
	
	public void powerup_set( constants.power_ups power, int value = 1 )
	{
		// Replaces the count without touching the backend differences. Only HEAD_START and REWIND
		// are persisted by save_powerups.
		m_availible_powerups[(int)power] = value;
		save_powerups();
	}

	public void exp_set( int value )
	{
		// The level and experience are set to 0 first, so the add recounts levels from the given total.
		avatar_add_exp(0, true);
		// The following add still raises be_exp_difference by value.
		m_avatar_exp = 0;
		avatar_add_exp(value, false);
	}

	public void purchased_themes_set( List<int> themes )
	{
		// Stores the caller's list instance, so later calls to purchase_theme add to that same
		// list.
		m_purchased_themes = themes;
	}

	public void save_avatar_timestamp()
	{
		// Seconds since the Unix epoch in UTC, truncated to int. It is persisted only on the next
		// save.
		m_avatar_block_timestamp = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds; 
	}
	#endregion

	/// <summary>
	/// These flags have no accessors and are read and written directly; save and load persist them
	/// as 1 or 0.
	/// </summary>
	public bool m_has_seen_discovery;
	public bool m_has_seen_perfect;
	public bool m_has_seen_powerup;
	bool m_first_run = true;

	
	
}
