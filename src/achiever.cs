/*
 * Turns gameplay events into achievement reports. It calls game_be.achievement_unlocked for
 * one-off goals and game_be.achievement_progress, with an increment and a target, for cumulative
 * ones. Per-run state (row total, perfect streak, gels seen) lives in this instance and is cleared
 * by in_game_reset_counters; lifetime totals are only forwarded as increments.
 * brickelz_set_collected checks stored collected_block_pieces against
 * constants.BLOCK_UNLOCK_PREREQUISITES for the brick sets built in the constructor, and reports
 * every completed set again on each call. gel_upgrade likewise reads stored gel levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class achiever
{
	/// <summary>
	/// Size of the per-run gel array. in_game_gel_collector indexes it with the power-up value
	/// minus one, so REBOUND, RESTORE, SLOW_DOWN and STICKY must map to 1 through 4.
	/// </summary>
	private const int TOTAL_GELS = 4;

	private const int STANDING_TALL_TOTAL = 100;

	private const int SEE_HOUSE_TOTAL = 200;

	private const int LIFTOFF_TOTAL = 300;

	/// <summary>
	/// Matched in in_game_row_counter only when on_game_over is set, so a run that ends with zero
	/// rows reports it.
	/// </summary>
	private const int REALLY_NO_ROWS_TOTAL = 0;

	private const int PERFECT_LINES_TOTAL = 5;

	private const int WOLRD_TRADE_CENTER_TOTAL = 1000;

	private const int ROYAL_CLOCK_TOWER_TOTAL = 2000;

	private const int SHANGHAI_TOWER_TOTAL = 3000;

	private const int BURJ_TOWER_TOTAL = 5000;

	private const int MT_EVEREST_TOTAL = 10000;

	private const int TROPOSPHERE_TOTAL = 15000;

	private const int STRATOSPHERE_TOTAL = 20000;

	private const int MESOPHERE_TOTAL = 25000;

	private const int THERMOSPHERE_TOTAL = 30000;

	private const int EXOSPHER_TOTAL = 35000;

	private const int OUT_OF_ORBIT_TOTAL = 50000;

	private const int HEADSTART_USAGE_TOTAL = 20;

	private const int REWIND_USAGE_TOTAL = 20;

	private const int RESTORE_GEL_USAGE_TOTAL = 50;

	private const int STICKY_GEL_USAGE_TOTAL = 50;

	private const int SLOWMO_GEL_USAGE_TOTAL = 50;

	private const int REBOUND_GEL_USAGE_TOTAL = 50;

	private const int SPEND_TOKENS_TOTAL = 10000;

	private const int CUSTOMIZED_BRICK_TOTAL = 10;

	private const int TOTAL_BRICKS = 61;

	private int m_ingame_rows_counter;

	private int m_ingame_perfect_counter;

	/// <summary>
	/// One flag per gel kind seen in the current run; only in_game_reset_counters clears the flags.
	/// </summary>
	private bool[] m_ingame_gels_collector;

	private List<int> jungle_collection;

	private List<int> girl_collection;

	private List<int> boy_collection;

	private List<int> green_collection;

	private List<int> blue_collection;

	private List<int> glasses_collection;

	private List<int> family_collection;

	/// <summary>
	/// Builds the brick index lists for each set checked by brickelz_set_collected. The values
	/// index collected_block_pieces and BLOCK_UNLOCK_PREREQUISITES. One brick can belong to several
	/// sets, as 21 sits in the girl, blue and glasses lists.
	/// </summary>
	public achiever()
	{
		this.m_ingame_gels_collector = new bool[TOTAL_GELS];
		List<int> list = new List<int>();
		list.Add(6);
		list.Add(11);
		list.Add(15);
		list.Add(19);
		list.Add(23);
		list.Add(26);
		list.Add(29);
		list.Add(30);
		list.Add(31);
		this.jungle_collection = list;
		list = new List<int>();
		list.Add(1);
		list.Add(3);
		list.Add(5);
		list.Add(7);
		list.Add(9);
		list.Add(14);
		list.Add(17);
		list.Add(21);
		list.Add(25);
		list.Add(35);
		list.Add(36);
		list.Add(37);
		list.Add(40);
		list.Add(42);
		list.Add(50);
		this.girl_collection = list;
		list = new List<int>();
		list.Add(0);
		list.Add(2);
		list.Add(4);
		list.Add(8);
		list.Add(10);
		list.Add(12);
		list.Add(16);
		list.Add(18);
		list.Add(20);
		list.Add(22);
		list.Add(24);
		list.Add(32);
		list.Add(33);
		list.Add(34);
		list.Add(38);
		list.Add(39);
		list.Add(41);
		list.Add(43);
		list.Add(44);
		list.Add(45);
		list.Add(46);
		list.Add(47);
		list.Add(48);
		list.Add(51);
		list.Add(52);
		this.boy_collection = list;
		list = new List<int>();
		list.Add(7);
		list.Add(12);
		list.Add(14);
		list.Add(39);
		list.Add(42);
		list.Add(45);
		list.Add(48);
		list.Add(55);
		this.green_collection = list;
		list = new List<int>();
		list.Add(4);
		list.Add(5);
		list.Add(8);
		list.Add(11);
		list.Add(21);
		list.Add(40);
		list.Add(41);
		list.Add(47);
		list.Add(51);
		list.Add(54);
		this.blue_collection = list;
		list = new List<int>();
		list.Add(21);
		list.Add(24);
		list.Add(41);
		list.Add(46);
		list.Add(50);
		list.Add(51);
		list.Add(52);
		this.glasses_collection = list;
		list = new List<int>();
		list.Add(53);
		list.Add(54);
		list.Add(55);
		list.Add(56);
		list.Add(57);
		list.Add(58);
		list.Add(59);
		list.Add(60);
		this.family_collection = list;
	}

	/// <summary>
	/// Adds rows to the run total and matches the sum exactly, so milestones fire only when the
	/// total lands on 100, 200 or 300. Going from 98 to 101 with +3 skips ach_standing_tall. A
	/// later call with zero rows while at a milestone reports it again.
	/// </summary>
	public void in_game_row_counter(int rows, bool on_game_over = false)
	{
		this.m_ingame_rows_counter += rows;
		switch (this.m_ingame_rows_counter)
		{
		case REALLY_NO_ROWS_TOTAL:
			if (on_game_over)
			{
				game_be.achievement_unlocked("ach_really", null);
			}
			break;
		case STANDING_TALL_TOTAL:
			game_be.achievement_unlocked("ach_standing_tall", null);
			break;
		case SEE_HOUSE_TOTAL:
			game_be.achievement_unlocked("ach_see_house", null);
			break;
		case LIFTOFF_TOTAL:
			game_be.achievement_unlocked("ach_lift_off", null);
			break;
		}
	}

	/// <summary>
	/// Counts consecutive perfect lines. From the fifth success on, every further success reports
	/// the achievement again until a failure resets the streak to 0.
	/// </summary>
	public void in_game_perfect_streak(bool success)
	{
		if (success)
		{
			this.m_ingame_perfect_counter++;
			if (this.m_ingame_perfect_counter >= PERFECT_LINES_TOTAL)
			{
				game_be.achievement_unlocked("ach_staright_a_student", null);
			}
		}
		else
		{
			this.m_ingame_perfect_counter = 0;
		}
	}

	/// <summary>
	/// Marks a gel kind as seen. The loop reports ach_rainbow_colors only when it reaches the last
	/// slot without meeting a false flag, that is, when all four are set. Other power-ups return
	/// early and leave the flags alone.
	/// </summary>
	public void in_game_gel_collector(constants.power_ups powerup)
	{
		if (powerup != constants.power_ups.REBOUND && powerup != constants.power_ups.RESTORE && powerup != constants.power_ups.SLOW_DOWN && powerup != constants.power_ups.STICKY)
		{
			return;
		}
		this.m_ingame_gels_collector[(int)powerup - 1] = true;
		for (int i = 0; i < TOTAL_GELS; i++)
		{
			if (!this.m_ingame_gels_collector[i])
			{
				break;
			}
			if (i == TOTAL_GELS - 1)
			{
				game_be.achievement_unlocked("ach_rainbow_colors", null);
			}
		}
	}

	/// <summary>
	/// Must be called between runs; otherwise the row, streak and gel state carries over.
	/// </summary>
	public void in_game_reset_counters()
	{
		this.m_ingame_rows_counter = 0;
		this.m_ingame_perfect_counter = 0;
		this.m_ingame_gels_collector = new bool[TOTAL_GELS];
	}

	/// <summary>
	/// Forwards the same increment to eleven lifetime row achievements, each with its own target
	/// from 1000 up to 50000.
	/// </summary>
	public void total_row_counter(int count = 1)
	{
		game_be.achievement_progress("ach_world_trade_center", count, WOLRD_TRADE_CENTER_TOTAL, null);
		game_be.achievement_progress("ach_royal_clock_tower", count, ROYAL_CLOCK_TOWER_TOTAL, null);
		game_be.achievement_progress("ach_shanghai_tower", count, SHANGHAI_TOWER_TOTAL, null);
		game_be.achievement_progress("ach_burj_tower", count, BURJ_TOWER_TOTAL, null);
		game_be.achievement_progress("ach_my_everest", count, MT_EVEREST_TOTAL, null);
		game_be.achievement_progress("ach_troposphere", count, TROPOSPHERE_TOTAL, null);
		game_be.achievement_progress("ach_stratosphere", count, STRATOSPHERE_TOTAL, null);
		game_be.achievement_progress("ach_mesosphere", count, MESOPHERE_TOTAL, null);
		game_be.achievement_progress("ach_theremosphere", count, THERMOSPHERE_TOTAL, null);
		game_be.achievement_progress("ach_exosphere", count, EXOSPHER_TOTAL, null);
		game_be.achievement_progress("ach_out_of_orbit", count, OUT_OF_ORBIT_TOTAL, null);
	}

	/// <summary>
	/// HEAD_START, REWIND and the four gels each add one use toward their target; any other
	/// power-up is ignored.
	/// </summary>
	public void power_up_used(constants.power_ups powerup)
	{
		switch (powerup)
		{
		case constants.power_ups.HEAD_START:
			game_be.achievement_progress("ach_shoulders_of_giants", 1, HEADSTART_USAGE_TOTAL, null);
			break;
		case constants.power_ups.REWIND:
			game_be.achievement_progress("ach_guardian_angel", 1, REWIND_USAGE_TOTAL, null);
			break;
		case constants.power_ups.RESTORE:
			game_be.achievement_progress("ach_come_back_king", 1, RESTORE_GEL_USAGE_TOTAL, null);
			break;
		case constants.power_ups.STICKY:
			game_be.achievement_progress("ach_sticky_situation", 1, STICKY_GEL_USAGE_TOTAL, null);
			break;
		case constants.power_ups.SLOW_DOWN:
			game_be.achievement_progress("ach_slow_motion", 1, SLOWMO_GEL_USAGE_TOTAL, null);
			break;
		case constants.power_ups.REBOUND:
			game_be.achievement_progress("ach_on_the_rebound", 1, REBOUND_GEL_USAGE_TOTAL, null);
			break;
		}
	}

	/// <summary>
	/// amount is passed straight through as progress toward the 10000-token target.
	/// </summary>
	public void tokens_spent(int amount)
	{
		game_be.achievement_progress("ach_scrooge_mcbrick", amount, SPEND_TOKENS_TOTAL, null);
	}

	public void facebook_post()
	{
		game_be.achievement_unlocked("ach_social_butterfly", null);
	}

	public void customize_avatar()
	{
		game_be.achievement_progress("ach_fashionista", 1, CUSTOMIZED_BRICK_TOTAL, null);
	}

	/// <summary>
	/// Reads the stored level of this gel, indexed by its enum value. A level strictly between
	/// MIN_GEL_LEVEL and MAX_GEL_LEVEL reports ach_junior_chemist, a level at or above the maximum
	/// reports ach_mad_scientist, and the minimum itself reports neither.
	/// </summary>
	public void gel_upgrade(constants.power_ups gel)
	{
		int gel_level = game_manager.game_data_stored.powerup_levels[(int)gel];
		if (gel_level > constants.MIN_GEL_LEVEL && gel_level < constants.MAX_GEL_LEVEL)
		{
			game_be.achievement_unlocked("ach_junior_chemist", null);
		}
		if (gel_level >= constants.MAX_GEL_LEVEL)
		{
			game_be.achievement_unlocked("ach_mad_scientist", null);
		}
	}

	public void brickelz_set_collected()
	{
		// A brick counts as collected once its collected pieces reach the
		// BLOCK_UNLOCK_PREREQUISITES_NEEDED column of its BLOCK_UNLOCK_PREREQUISITES row.
		bool all_collected = false;
		int collected_count = 0;
		// All-of check: all_collected ends true only if every brick in the set passes, and the
		// first miss stops the loop.
		for (int i = 0; i < this.jungle_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.jungle_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.jungle_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_welcom_to_jungle", null);
		}
		collected_count = 0;
		// The girl and boy sets use a count, not an all-of check. 10 of the 15 girl bricks, or 10
		// of the 25 boy bricks, are enough, and the loop stops as soon as the tenth is found.
		for (int i = 0; i < this.girl_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.girl_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.girl_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				collected_count++;
			}
			if (collected_count >= 10)
			{
				game_be.achievement_unlocked("acd_girl_power", null);
				break;
			}
		}
		collected_count = 0;
		for (int i = 0; i < this.boy_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.boy_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.boy_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				collected_count++;
			}
			if (collected_count >= 10)
			{
				game_be.achievement_unlocked("acd_boys_club", null);
				break;
			}
		}
		all_collected = false;
		for (int i = 0; i < this.green_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.green_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.green_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_green_with_envy", null);
		}
		all_collected = false;
		for (int i = 0; i < this.blue_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.blue_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.blue_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_cool_kids", null);
		}
		all_collected = false;
		for (int i = 0; i < this.glasses_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.glasses_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.glasses_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_4_eyes", null);
		}
		all_collected = false;
		for (int i = 0; i < this.family_collection.Count; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[this.family_collection[i]] >= constants.BLOCK_UNLOCK_PREREQUISITES[this.family_collection[i]][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_diversity", null);
		}
		all_collected = false;
		// Checks every stored brick index, so BLOCK_UNLOCK_PREREQUISITES needs at least
		// collected_block_pieces.Length rows. It unlocks only when every brick is collected.
		for (int i = 0; i < game_manager.game_data_stored.collected_block_pieces.Length; i++)
		{
			if (game_manager.game_data_stored.collected_block_pieces[i] >= constants.BLOCK_UNLOCK_PREREQUISITES[i][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
			{
				all_collected = true;
			}
			else
			{
				all_collected = false;
				break;
			}
		}
		if (all_collected)
		{
			game_be.achievement_unlocked("acd_brickel_master", null);
		}
	}
}
