/*
 * Serves the sprites for each part of a block, chosen by a block index and a BLOCK_PARTS value.
 * get_block_part returns sprites already assigned to entries of m_blocks. load_large_block_part
 * looks up a resource name in a static table and loads it at call time. eyes_go_above_top reads a
 * layering flag from the same m_blocks entries. All three methods check the index only against
 * m_blocks.Length, so row n of the static table is assumed to describe the same block as
 * m_blocks[n]. The nested block_class carries one block's five part indices, five sprites and
 * three layering flags.
 */
using UnityEngine;
using System;

/***********************************
 * Holds the basics blocks for the game.
 * 
 * ********************************/
public class block_manager : MonoBehaviour {
	public Sprite m_outline;
	public Sprite m_shine;
	public block_class[] m_basic_blocks;
	/// <summary>
	/// This array is indexed by the block number passed to every method here. Its Length is the
	/// upper bound that all three methods check, including the lookup into the resource-name table.
	/// </summary>
	public block_class[] m_blocks;

    /// <summary>
    /// Each row holds the five resource names for one block, and the column is the int value of the
    /// requested BLOCK_PARTS. The part a column serves therefore depends on that enum's numeric
    /// values. An empty entry means the block has no such part. For example, rows 11 and 13 have no
    /// bottom, and rows 53 to 60 have neither a top nor a bottom, so those requests return null
    /// without loading anything.
    /// </summary>
    private static string[,] large_blocks = {
        { "brickelz_fall_boy_base_color_384", "brickelz_fall_boy_top_384", "brickelz_fall_boy_eyes_384", "brickelz_fall_boy_mouth_384", "brickelz_fall_boy_bottom_384" },
        { "brickelz_fall_girl_base_color_384", "brickelz_fall_girl_top_384", "brickelz_fall_girl_eyes_384", "brickelz_fall_girl_mouth_384", "brickelz_fall_girl_bottom_384" },
        { "brickelz_summer_boy_base_color_384", "brickelz_summer_boy_top_384", "brickelz_summer_boy_eyes_384", "brickelz_summer_boy_mouth_384", "brickelz_summer_boy_bottom_384" },
        { "brickelz_summer_girl_base_color_384", "brickelz_summer_girl_top_384", "brickelz_summer_girl_eyes_384", "brickelz_summer_girl_mouth_384", "brickelz_summer_girl_bottom_384" },
        { "brickelz_winter_boy_base_color_384", "brickelz_winter_boy_top_384", "brickelz_winter_boy_eyes_384", "brickelz_winter_boy_mouth_384", "brickelz_winter_boy_bottom_384" },
        { "brickelz_winter_girl_base_color_384", "brickelz_winter_girl_top_384", "brickelz_winter_girl_eyes_384", "brickelz_winter_girl_mouth_384", "brickelz_winter_girl_bottom_384" },

        { "brickelz_eagle_base_color_384", "brickelz_eagle_top_384", "brickelz_eagle_eyes_384", "brickelz_eagle_mouth_384", "brickelz_eagle_bottom_384" },
        { "brickelz_lady_liberty_base_color_384", "brickelz_lady_liberty_top_384", "brickelz_lady_liberty_eyes_384", "brickelz_lady_liberty_mouth_384", "brickelz_lady_liberty_bottom_384" },
        { "brickelz_uncle_sam_base_color_384", "brickelz_uncle_sam_top_384", "brickelz_uncle_sam_eyes_384", "brickelz_uncle_sam_mouth_384", "brickelz_uncle_sam_bottom_384" },

        { "brickelz_beach_daisy_base_color_384", "brickelz_beach_daisy_top_384", "brickelz_beach_daisy_eyes_384", "brickelz_beach_daisy_mouth_384", "brickelz_beach_daisy_bottom_384" },
        { "brickelz_beach_dude_base_color_384", "brickelz_beach_dude_top_384", "brickelz_beach_dude_eyes_384", "brickelz_beach_dude_mouth_384", "brickelz_beach_dude_bottom_384" },
        { "brickelz_beach_shark_base_color_384", "brickelz_beach_shark_top_384", "brickelz_beach_shark_eyes_384", "brickelz_beach_shark_mouth_384", string.Empty },

        { "brickelz_halloween_dracula_base_color_384", "brickelz_halloween_dracula_top_384", "brickelz_halloween_dracula_eyes_384", "brickelz_halloween_dracula_mouth_384", "brickelz_halloween_dracula_bottom_384" },
        { "brickelz_halloween_jack_base_color_384", "brickelz_halloween_jack_top_384", "brickelz_halloween_jack_eyes_384", "brickelz_halloween_jack_mouth_384", string.Empty },
        { "brickelz_halloween_wicked_base_color_384", "brickelz_halloween_wicked_top_384", "brickelz_halloween_wicked_eyes_384", "brickelz_halloween_wicked_mouth_384", "brickelz_halloween_wicked_bottom_384" },

        { "brickelz_thanksgiving_gobble_base_color_384", "brickelz_thanksgiving_gobble_top_384", "brickelz_thanksgiving_gobble_eyes_384", "brickelz_thanksgiving_gobble_mouth_384", "brickelz_thanksgiving_gobble_bottom_384" },
        { "brickelz_thanksgiving_john_pilgrim_base_color_384", "brickelz_thanksgiving_john_pilgrim_top_384", "brickelz_thanksgiving_john_pilgrim_eyes_384", "brickelz_thanksgiving_john_pilgrim_mouth_384", "brickelz_thanksgiving_john_pilgrim_bottom_384" },
        { "brickelz_thanksgiving_kaya_base_color_384", "brickelz_thanksgiving_kaya_top_384", "brickelz_thanksgiving_kaya_eyes_384", "brickelz_thanksgiving_kaya_mouth_384", "brickelz_thanksgiving_kaya_bottom_384" },

        { "brickelz_christmas_elfy_base_color_384", "brickelz_christmas_elfy_top_384", "brickelz_christmas_elfy_eyes_384", "brickelz_christmas_elfy_mouth_384", "brickelz_christmas_elfy_bottom_384" },
        { "brickelz_christmas_rudy_base_color_384", "brickelz_christmas_rudy_top_384", "brickelz_christmas_rudy_eyes_384", "brickelz_christmas_rudy_mouth_384", "brickelz_christmas_rudy_bottom_384" },
        { "brickelz_christmas_santa_base_color_384", "brickelz_christmas_santa_top_384", "brickelz_christmas_santa_eyes_384", "brickelz_christmas_santa_mouth_384", "brickelz_christmas_santa_bottom_384" },

        { "brickelz_arctic_suqi_base_color_384", "brickelz_arctic_suqi_top_384", "brickelz_arctic_suqi_eyes_384", "brickelz_arctic_suqi_mouth_384", "brickelz_arctic_suqi_bottom_384" },
        { "brickelz_arctic_uki_base_color_384", "brickelz_arctic_uki_top_384", "brickelz_arctic_uki_eyes_384", "brickelz_arctic_uki_mouth_384", "brickelz_arctic_uki_bottom_384" },
        { "brickelz_arctic_willy_base_color_384", "brickelz_arctic_willy_top_384", "brickelz_arctic_willy_eyes_384", "brickelz_arctic_willy_mouth_384", "brickelz_arctic_willy_bottom_384" },

        { "brickelz_spring_sport_base_color_384", "brickelz_spring_sport_top_384", "brickelz_spring_sport_eyes_384", "brickelz_spring_sport_mouth_384", "brickelz_spring_sport_bottom_384" },
        { "brickelz_spring_molly_base_color_384", "brickelz_spring_molly_top_384", "brickelz_spring_molly_eyes_384", "brickelz_spring_molly_mouth_384", "brickelz_spring_molly_bottom_384" },

        { "brickelz_easter_bunny_base_color_384", "brickelz_easter_bunny_top_384", "brickelz_easter_bunny_eyes_384", "brickelz_easter_bunny_mouth_384", "brickelz_easter_bunny_bottom_384" },
        { "brickelz_easter_flower_base_color_384", "brickelz_easter_flower_top_384", "brickelz_easter_flower_eyes_384", "brickelz_easter_flower_mouth_384", "brickelz_easter_flower_bottom_384" },
        { "brickelz_easter_humpty_base_color_384", "brickelz_easter_humpty_top_384", "brickelz_easter_humpty_eyes_384", "brickelz_easter_humpty_mouth_384", "brickelz_easter_humpty_bottom_384" },

        { "brickelz_farm_cow_base_color_384", "brickelz_farm_cow_top_384", "brickelz_farm_cow_eyes_384", "brickelz_farm_cow_mouth_384", "brickelz_farm_cow_bottom_384" },
        { "brickelz_farm_horse_base_color_384", "brickelz_farm_horse_top_384", "brickelz_farm_horse_eyes_384", "brickelz_farm_horse_mouth_384", "brickelz_farm_horse_bottom_384" },
        { "brickelz_farm_pig_base_color_384", "brickelz_farm_pig_top_384", "brickelz_farm_pig_eyes_384", "brickelz_farm_pig_mouth_384", "brickelz_farm_pig_bottom_384" },

        // a-z

        { "brickelz_8_bit_base_color_384", "brickelz_8_bit_top_384", "brickelz_8_bit_eyes_384", "brickelz_8_bit_mouth_384", "brickelz_8_bit_bottom_384" },
        { "brickelz_anime_andie_base_color_384", "brickelz_anime_andie_top_384", "brickelz_anime_andie_eyes_384", "brickelz_anime_andie_mouth_384", "brickelz_anime_andie_bottom_384" },
        { "brickelz_baby_base_color_384", "brickelz_baby_top_384", "brickelz_baby_eyes_384", "brickelz_baby_mouth_384", "brickelz_baby_bottom_384" },
        { "brickelz_brick_girl_base_color_384", "brickelz_brick_girl_top_384", "brickelz_brick_girl_eyes_384", "brickelz_brick_girl_mouth_384", "brickelz_brick_girl_bottom_384" },
        { "brickelz_cleo_base_color_384", "brickelz_cleo_top_384", "brickelz_cleo_eyes_384", "brickelz_cleo_mouth_384", "brickelz_cleo_bottom_384" },
        { "brickelz_dana_smith_base_color_384", "brickelz_dana_smith_top_384", "brickelz_dana_smith_eyes_384", "brickelz_dana_smith_mouth_384", "brickelz_dana_smith_bottom_384" },
        { "brickelz_el_supremo_base_color_384", "brickelz_el_supremo_top_384", "brickelz_el_supremo_eyes_384", "brickelz_el_supremo_mouth_384", "brickelz_el_supremo_bottom_384" },
        { "brickelz_igor_base_color_384", "brickelz_igor_top_384", "brickelz_igor_eyes_384", "brickelz_igor_mouth_384", "brickelz_igor_bottom_384" },
        { "brickelz_madame_brickz_base_color_384", "brickelz_madame_brickz_top_384", "brickelz_madame_brickz_eyes_384", "brickelz_madame_brickz_mouth_384", "brickelz_madame_brickz_bottom_384" },
        { "brickelz_mc_specs_base_color_384", "brickelz_mc_specs_top_384", "brickelz_mc_specs_eyes_384", "brickelz_mc_specs_mouth_384", "brickelz_mc_specs_bottom_384" },
        { "brickelz_meg_base_color_384", "brickelz_meg_top_384", "brickelz_meg_eyes_384", "brickelz_meg_mouth_384", "brickelz_meg_bottom_384" },
        { "brickelz_mega_block_base_color_384", "brickelz_mega_block_top_384", "brickelz_mega_block_eyes_384", "brickelz_mega_block_mouth_384", "brickelz_mega_block_bottom_384" },
        { "brickelz_mugsy_base_color_384", "brickelz_mugsy_top_384", "brickelz_mugsy_eyes_384", "brickelz_mugsy_mouth_384", "brickelz_mugsy_bottom_384" },
        { "brickelz_norm_erickson_base_color_384", "brickelz_norm_erickson_top_384", "brickelz_norm_erickson_eyes_384", "brickelz_norm_erickson_mouth_384", "brickelz_norm_erickson_bottom_384" },
        { "brickelz_old_chap_base_color_384", "brickelz_old_chap_top_384", "brickelz_old_chap_eyes_384", "brickelz_old_chap_mouth_384", "brickelz_old_chap_bottom_384" },
        { "brickelz_reggie_base_color_384", "brickelz_reggie_top_384", "brickelz_reggie_eyes_384", "brickelz_reggie_mouth_384", "brickelz_reggie_bottom_384" },
        { "brickelz_riley_base_color_384", "brickelz_riley_top_384", "brickelz_riley_eyes_384", "brickelz_riley_mouth_384", "brickelz_riley_bottom_384" },
        { "brickelz_sid_base_color_384", "brickelz_sid_top_384", "brickelz_sid_eyes_384", "brickelz_sid_mouth_384", "brickelz_sid_bottom_384" },
        { "brickelz_simple_sally_base_color_384", "brickelz_simple_sally_top_384", "brickelz_simple_sally_eyes_384", "brickelz_simple_sally_mouth_384", "brickelz_simple_sally_bottom_384" },
        { "brickelz_terabyte_base_color_384", "brickelz_terabyte_top_384", "brickelz_terabyte_eyes_384", "brickelz_terabyte_mouth_384", "brickelz_terabyte_bottom_384" },
        { "brickelz_theodore_base_color_384", "brickelz_theodore_top_384", "brickelz_theodore_eyes_384", "brickelz_theodore_mouth_384", "brickelz_theodore_bottom_384" },

        { "brickelz_basic_black_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_blue_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_green_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_orange_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_purple_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_red_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_white_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty },
        { "brickelz_basic_yellow_384", string.Empty, "brickelz_basic_eyes_384", "brickelz_basic_mouth_384", string.Empty }
    };

    /// <summary>
    /// Takes the name at row which_block and the part's column, then loads it with
    /// Resources.Load&lt;Sprite&gt;. No sprite is cached in this class, so repeated calls load
    /// again. It returns null when the index is not below m_blocks.Length or the entry is empty.
    /// For example, block 13 with BOTTOM stops at the empty entry. Resources.Load also yields null
    /// when no Sprite resource has that name.
    /// </summary>
    public Sprite load_large_block_part(int which_block, constants.BLOCK_PARTS which_part) {
        // The length check comes first and short-circuits, so the table is read only for indices
        // that pass it. string.IsNullOrEmpty treats both missing and empty names as "no part".
        if (which_block >= m_blocks.Length || string.IsNullOrEmpty(large_blocks[which_block, (int)which_part])) {
            return null;
        }

        string block_name = large_blocks[which_block, (int)which_part];
        return Resources.Load<Sprite>(block_name);
    }

	/*******************************************
	 * Gets the sprite to draw out for a block
	 * Returns null if the index is not in range.
	 ******************************************/
	public Sprite get_block_part(int which_block, constants.BLOCK_PARTS which_part){
		// Nothing is loaded here. The sprites come straight from the m_blocks entry, so they are
		// only as complete as that entry's fields, and an unassigned field also yields null.
		if(which_block >= m_blocks.Length){
			return null;
		}

		// Each case maps one part to one sprite field of block_class. A part value with no case
		// falls through to the final return null.
		switch(which_part){
		case constants.BLOCK_PARTS.COLOR:
			return m_blocks[which_block].m_color;
		case constants.BLOCK_PARTS.TOP:
			return m_blocks[which_block].m_top;
		case constants.BLOCK_PARTS.EYES:
			return m_blocks[which_block].m_eyes;
		case constants.BLOCK_PARTS.MOUTH:
			return m_blocks[which_block].m_mouth;
		// When the entry's m_top_overrides_bottom is set, null comes back even if m_bottom holds a
		// sprite. A caller that hides a renderer on null will therefore draw no bottom under that
		// top.
		case constants.BLOCK_PARTS.BOTTOM:
			//only return a bottom if we actually need to.
			if(m_blocks[which_block].m_top_overrides_bottom){
				return null;
			}
			return m_blocks[which_block].m_bottom;
		}

		// Reached only for a BLOCK_PARTS value that none of the cases above handle.
		return null;
	}

	/***************************************
	 * Gets if the eyes overlay the top part of the block.
	 * ignores is the index is messed up.
	 * ***********************************/
	public bool eyes_go_above_top(int which_block){
		// An index at or beyond m_blocks.Length reads as false, the same answer as for a block
		// whose eyes stay below its top.
		if(which_block >= m_blocks.Length){
			return false;
		}
		return m_blocks[which_block].m_eyes_above_top;
	}

	/************************************************
	 * Holds the dtaa for a block (different parts)
	 * array indexes into block_manager will hold the sprites.
	 * *******************************************/
	[Serializable]
	public class block_class{
		/// <summary>
		/// The class is Serializable with public fields, so the entries of m_blocks can be filled
		/// in the editor. Every index starts at -1 unless the five-argument constructor sets it.
		/// </summary>
		public int m_top_index = -1;
		public int m_eyes_index = -1;
		public int m_mouth_index = -1;
		public int m_bottom_index= -1;
		public int m_color_index= -1;

		/// <summary>
		/// These sprites are returned as they are by get_block_part, except m_bottom, which is
		/// withheld whenever m_top_overrides_bottom is true.
		/// </summary>
		public Sprite m_top;
		public Sprite m_eyes;
		public Sprite m_mouth;
		public Sprite m_bottom;
		public Sprite m_color;
		
		/// <summary>
		/// m_eyes_above_top is what eyes_go_above_top reports, and m_top_overrides_bottom
		/// suppresses the bottom sprite in get_block_part. All three flags start false, so a
		/// default entry draws its eyes under the top and keeps its bottom.
		/// </summary>
		public bool m_eyes_above_top = false;
		public bool m_top_overrides_bottom = false;
		public bool m_top_below_all = false;

		/// <summary>
		/// The arguments begin with color and then follow top, eyes, mouth, bottom, which differs
		/// from the order the fields are declared in. Calls must pass color first. The sprites and
		/// flags are not touched and keep their defaults.
		/// </summary>
		public block_class(int color, int top, int eyes, int mouth, int bottom){
			m_color_index = color;
			m_top_index = top;
			m_eyes_index = eyes;
			m_mouth_index = mouth;
			m_bottom_index = bottom;
		}
		
		/// <summary>
		/// Leaves every index at -1, every sprite null and every flag false, because the field
		/// initializers run before this empty body.
		/// </summary>
		public block_class(){}
	}
}
