/*
 * Holds one player's profile as plain settable properties. The backend JSON conversion fills it
 * from a response and reads it back when sending a player. The constructor gives every string an
 * empty value, every number zero, both flags false, and every list and the avatar block a fresh
 * instance. Code can therefore read fields or append to lists straight after construction without
 * meeting null.
 */
using UnityEngine;
using System.Collections.Generic;

public class backend_player {
	public backend_player () {
		full_name = string.Empty;
		player_id = string.Empty;
		social_platform = string.Empty;
		social_id = string.Empty;
		facebook_id = string.Empty;
		email = string.Empty;
		exp_points = 0;
		avatar_level = 0;
		gauge_level = 0;
		best_height = 0;
		tokens = 0;
		
		gel_restore_level = 0;
		gel_slowmo_level = 0;
		gel_rebound_level = 0;
		gel_sticky_level = 0;
		
		avatar_block_timestamp = 0;
		
		token_doubler = false;
		ads_disabled = false;
		
		// Each player gets its own lists. The entries in friends are further backend_player
		// objects, and each of those also starts with empty lists until filled.
		achievements = new List <int> ();
		friends = new List<backend_player> ();
		
		unlocked_blocks = new List<bool> ();
		collected_block_pieces = new List<int> ();
		themes_collected = new List<int> ();
		// A new avatar block per player, so setting indexes on one player's block never changes
		// another's.
		avatar_block = new block_manager.block_class ();
	}
	
	/// <summary>
	/// Shows only the four identity fields, so logging a player never prints its lists or progress.
	/// </summary>
	public override string ToString () {
		return string.Format ("[backend_player: full_name={0}, player_id={1}, social_platform={2}, social_id={3}]", full_name, player_id, social_platform, social_id);
	}
	
	public string player_id { get; set; }
	public string full_name { get; set; }
	public string email { get; set; }
	
	public string social_platform { get; set; }
	public string social_id { get; set; }
	public string facebook_id { get; set; }
	
	public int best_height { get; set; }
	public int tokens { get; set; }
	public int exp_points { get; set; }
	public int avatar_level { get; set; }
	public int gauge_level { get; set; }
	
	public bool token_doubler { get; set; }
	public bool ads_disabled { get; set; }
	
	public List<int> achievements { get; set; }
	public List<backend_player> friends { get; set; }
	
	public List<int> themes_collected { get; set; }
	
	public List<bool> unlocked_blocks { get; set; }
	public List<int> collected_block_pieces { get; set; }
	public block_manager.block_class avatar_block { get; set; }
	
	public int powerup_head_start { get; set; }
	public int powerup_time_rewind { get; set; }
	
	public int gel_restore_level { get; set; }
	public int gel_slowmo_level { get; set; }
	public int gel_rebound_level { get; set; }
	public int gel_sticky_level { get; set; }
	
	public int avatar_block_timestamp { get; set; }
}
