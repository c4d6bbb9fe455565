/*
 * Holds the game's shared settings and lookup tables in one static class: tags, screen and row
 * sizes, speed limits, menu and theme tables, block and unlock data, power-up tables and ids for
 * achievements and leaderboards. It has no methods. The arrays are meant to be indexed by the enum
 * values declared here (MENU_STATES, THEMES, BLOCKS, power_ups, PREREQUISITE_FIELDS), so each
 * table's row order has to stay in step with its enum. Reordering, inserting or removing an enum
 * member shifts every table that is indexed by it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class constants_2 {
	//GENERAL GAME
	//Do not change
	public const float VERSION_NUMBER = 0.01f;

	/// <summary>
	/// These tag strings are checked by the compiler only as strings. If code passes them to
	/// GameObject.CompareTag or FindWithTag, each one has to exist as a tag in the Unity project,
	/// spelled exactly the same.
	/// </summary>
	public const string STACK_TAG = "stack";
	public const string ROW_TAG = "row";
	public const string BLOCK_TAG = "block";

	public const string GAME_OVER_TRIGGER_TAG = "game_over_trigger";

    public const string BG_BASE = "bg_base";
    public const string BUTTON = "button";

    public const string TUTORIAL_TAP = "tutorial_tap";

    /// <summary>
    /// Declared as const, so its value is copied into the code that uses it when that code is
    /// compiled. The unlock table further down does not use this field; it reads
    /// constants.BLOCK_UNLOCK_PIECES_REQUIRED from a different class, so editing the value here
    /// does not change those rows.
    /// </summary>
    public const int BLOCK_UNLOCK_PIECES_REQUIRED = 50;

	public const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";

    /// <summary>
    /// Width to height is 7.68 : 10.24, which is 3 : 4, and HALF_SCREEN_WIDTH is exactly half of
    /// SCREEN_WIDTH. Keep both in step if the width changes, because CAMERA_DEFAULT_POSITION is
    /// built from the half width.
    /// </summary>
    public const float SCREEN_WIDTH = 7.68f;
    public const float SCREEN_HEIGHT = 10.24f;
    public const float HALF_SCREEN_WIDTH = 3.84f;
    public const float BACKGROUND_HEIGHT = 11.5f;
    public const float BACKGROUND_WIDTH = 11.5f;

    public const int RENDER_QUEUE_OFFSET = 3020; //the number plus the material's render queue number

	//GAME SPEED
	//Do not change
	public const float MOVE_TIME_SPEED_INCREASE = 0.1f;
	/// <summary>
	/// Speed range for moving blocks. At 0.1 per increase, going from the 2.3 minimum to the 9.4
	/// cap takes (9.4 - 2.3) / 0.1 = 71 increases.
	/// </summary>
	public const float MOVE_TIME_SPEED_MIN = 2.3f;
	public const float MOVE_TIME_SPEED_CAP = 9.4f;

	//BLOCK CUSTOMIZATION MANAGER
	//Do not change
	public const float ROW_HIGHT = 0.64f;
	/// <summary>
	/// A row is 0.64 units high, so SCREEN_HEIGHT 10.24 holds exactly 16 row heights. A row's
	/// length runs from DEFAULT_ROW_LENGHT 6 up to MAX_ROW_LENGHT 12.
	/// </summary>
	public const int MAX_ROW_LENGHT = 12;
	public const int DEFAULT_ROW_LENGHT = 6;

    //STACK the number of stacks to reach before increasing the speed of the blocks in play
    public const int STACKS_PER_SPEED_INCREASE = 1;

    public const int MAX_BASE_BLOCK_TYPES = 8;

	//IAP IDs
	public const string IAP_TOKENS_PREFIX = "com.melnetro.brickelz.test.tokens_";
	public const string IAP_TOKEN_DOUBLER = "com.melnetro.brickelz.test.token_doubler";

	//ACHIEVEMENT IDs
	public const string ACH_STANDING_TALL = "ach_standing_tall";
	/// <summary>
	/// Achievement and leaderboard ids are matched as exact strings. Renaming a constant is
	/// harmless, but changing the quoted text changes the id that is sent.
	/// </summary>
	public const string ACH_SEE_MY_HOUSE = "ach_see_house";
	public const string ACH_LIFT_OFF = "ach_lift_off";
	public const string ACH_REALLY = "ach_really";
	public const string ACH_STRAIGHT_A_STUDENT = "ach_staright_a_student";
	public const string ACH_RAINBOW_COLORS = "ach_rainbow_colors";
	public const string ACH_WORLD_TRADE_CENTER = "ach_world_trade_center";
	public const string ACH_ROYAL_CLOCK_TOWER = "ach_royal_clock_tower";
	public const string ACH_SHANGHAI_TOWER = "ach_shanghai_tower";
	public const string ACH_BURJ_TOWER = "ach_burj_tower";
	public const string ACH_MT_EVEREST = "ach_my_everest";
	public const string ACH_TROPOSHPERE = "ach_troposphere";
	public const string ACH_STRATOSHPERE = "ach_stratosphere";
	public const string ACH_MESOSHPERE = "ach_mesosphere";
	public const string ACH_THERMOSHPERE = "ach_theremosphere";
	public const string ACH_EXOSHPERE = "ach_exosphere";
	public const string ACH_OUT_OF_ORBIT = "ach_out_of_orbit";
	public const string ACH_SHOULDERS_OF_GIANTS = "ach_shoulders_of_giants";
	public const string ACH_GURARDIAN_ANGEL = "ach_guardian_angel";
	public const string ACH_COME_BACK_KING = "ach_come_back_king";
	public const string ACH_STICKY_SITUATION = "ach_sticky_situation";
	public const string ACH_SLOW_MOTION = "ach_slow_motion";
	public const string ACH_ON_THE_REBOUND = "ach_on_the_rebound";
	public const string ACH_SCROOGE_MCBRICK = "ach_scrooge_mcbrick";
	public const string ACH_SOCIAL_BUTTERFLY = "ach_social_butterfly";
	public const string ACH_FASHIONISTA = "ach_fashionista";
	public const string ACH_JUNIOR_CHEMIST = "ach_junior_chemist";
	public const string ACH_MAD_SCIENTIST = "ach_mad_scientist";
	public const string ACH_WELCOME_TO_JUNGLE = "acd_welcom_to_jungle";
	public const string ACH_GIRL_POWER = "acd_girl_power";
	public const string ACH_BOYS_CLUB = "acd_boys_club";
	public const string ACH_GREEN_WITH_ENVY = "acd_green_with_envy";
	public const string ACH_COOL_KIDS = "acd_cool_kids";
	public const string ACH_4_EYES = "acd_4_eyes";
	public const string ACH_DIVERSITY = "acd_diversity";
	public const string ACH_BRICKELZ_MASTER = "acd_brickel_master";

	//LEADERBOARD IDs
	public const string LB_HIGH_SCORE = "lb_high_score";

    /// <summary>
    /// One name per main-menu value of MENU_STATES, in the same order, so
    /// MENU_NAMES_MAIN[(int)MENU_STATES.PAUSE] is entry 2, "PAUSE". There are 21 entries, covering
    /// MAIN_MENU (0) through UNLOCKED (20). Adding a main state means adding a name at the same
    /// position.
    /// </summary>
    public static string[] MENU_NAMES_MAIN = {
        "MAIN_MENU",
        "GAMEPLAY",
        "PAUSE",
        "SETTINGS",
        "HOW_TO_PLAY",
        "CREDITS",
        "ABOUT",
        "STATISTICS",
        "RESTORE_PURCHASES",
        "LEADERBOARD",
        "CHALLENGES",
        "LEVEL_RESULTS",
        "MAP",
        "CHEAT",
        "SHOP",
        "PROFILE",
        "BRICKELPEDIA",
        "BRICKELPEDIA_POPUP",
        "BUY_MORE_COINS",
        "DAILY_REWARD",
        "BRICKEL_UNLOCKED"
    };

    /// <summary>
    /// Indexed by the chooser values of MENU_STATES, which restart at 0. The 7 entries line up with
    /// BRICKEL_EDITOR (0) through BRICKEL_ERASE_POPUP (6); for example, index 5 is
    /// "BRICKEL_SAVE_POPUP".
    /// </summary>
    public static string[] MENU_NAMES_CHOOSER = {
        "BRICKEL_EDITOR",
        "BRICKEL_SELECT_POPUP",
        "UNUSED",
        "BRICKEL_EDITOR",
        "CHOOSER_SHOP_TOKENS",
        "BRICKEL_SAVE_POPUP",
        "BRICKEL_ERASE_POPUP"
    };

    /// <summary>
    /// Two numbering runs share this enum. The main states count 0 to 20. BRICKEL_EDITOR = 0
    /// restarts the count, so each chooser state has the same value as a main state
    /// (BRICKEL_SELECT_POPUP == GAMEPLAY == 1). Because C# compares enum members by value, ==
    /// between such pairs is true, and a switch cannot list both as case labels.
    /// </summary>
    public enum MENU_STATES
    {
        //MAIN MENU STATES
        MAIN_MENU,
        GAMEPLAY,
        PAUSE,
        SETTINGS,
        HOW_TO_PLAY,
        CREDITS,
        ABOUT,
        STATISTICS,
        RESTORE_PURCHASES,
        LEADERBOARD,
        CHALLENGES,
        LEVEL_RESULTS,
        MAP,
        CHEAT,
        SHOP,
        PROFILE,
        BRICKELPEDIA,
        BRICKELPEDIA_POPUP,
        BUY_MORE_COINS,
        DAILY_GIFT,
        UNLOCKED,

        //BRICKEL CHOOSER STATES
        BRICKEL_EDITOR = 0,
        BRICKEL_SELECT_POPUP,
        UNUSED1,
        UNUSED2,
        CHOOSER_SHOP_TOKENS,
        BRICKEL_SAVE_POPUP,
        BRICKEL_ERASE_POPUP,

        /// <summary>
        /// MAX_STATES follows BRICKEL_ERASE_POPUP, so its value is 7. That equals the number of
        /// chooser states and the length of MENU_NAMES_CHOOSER, not the number of main states.
        /// </summary>
        MAX_STATES,

        /// <summary>
        /// These continue the count from MAX_STATES, giving SHOP_POWERUPS 8, SHOP_THEMES 9 and
        /// SHOP_TOKENS 10. Those are the same values as RESTORE_PURCHASES, LEADERBOARD and
        /// CHALLENGES.
        /// </summary>
        SHOP_POWERUPS,
        SHOP_THEMES,
        SHOP_TOKENS
    };

    /*
    __ROWS is 12 pixels of height
    the height * 2 = actual world height in Unity

    <--- 5 pixels --->
    * * * * * * * * * *  h15
    * * * * * * * * * *  h14
    * * * * * * * * * *  h13
    * * * * * * * * * *  h12
    * * * * * * * * * *  h11
    * * * * * * * * * *  h10
    * * * * * * * * * *  h9
    * * * * * *         h8
    * * * * *    C    C h7
           R     B  B   h6
           R     B      h5
           R     B      h4
           R     B      h3
           R      G     h2
           R     G      h1
    */
    public static int[] THEME_COSTS = { 750, 750, 750, 750, 1500, 1500, 1500, 1500, 2000, 2000, 2000, 2000 };
    /// <summary>
    /// THEME_COSTS above and this list each hold 12 entries in THEMES order. Costs are 750 for the
    /// first four themes, 1500 for the next four and 2000 for the last four;
    /// THEME_COSTS[(int)THEMES.HALLOWEEN] is index 6, which is 1500. Each row here lists the BLOCKS
    /// ids belonging to that theme as ints, with two or three per row, and row 0 is FALL.
    /// </summary>
    public static List<int[]> THEME_BRICKELZ = new List<int[]>
    (
        new int[][]{ 
            new int[]{ (int)BLOCKS.FALL_BOY, (int)BLOCKS.FALL_GIRL },
            new int[]{ (int)BLOCKS.SPRING_BOY, (int)BLOCKS.SPRING_GIRL },
            new int[]{ (int)BLOCKS.SUMMER_BOY, (int)BLOCKS.SUMMER_GIRL }, 
            new int[]{ (int)BLOCKS.WINTER_BOY, (int)BLOCKS.WINTER_GIRL },
            new int[]{ (int)BLOCKS.INDY_LADY_LIBERTY, (int)BLOCKS.INDY_UNCLE_SAM, (int)BLOCKS.INDY_EAGLE },
            new int[]{ (int)BLOCKS.BEACH_DUDE, (int)BLOCKS.BEACH_DAISY, (int)BLOCKS.BEACH_SHARK },
            new int[]{ (int)BLOCKS.HALLOWEEN_DRACULA, (int)BLOCKS.HALLOWEEN_JACK, (int)BLOCKS.HALLOWEEN_WICKED },
            new int[]{ (int)BLOCKS.THANKS_GOBBLE, (int)BLOCKS.THANKS_KAYA, (int)BLOCKS.THANKS_WICKED },
            new int[]{ (int)BLOCKS.ARCTIC_SUQI, (int)BLOCKS.ARCTIC_UKI, (int)BLOCKS.ARCTIC_WILLY },
            new int[]{ (int)BLOCKS.CHRISTMAS_RUDY, (int)BLOCKS.CHRISTMAS_SANTA },
            new int[]{ (int)BLOCKS.EASTER_BUNNY, (int)BLOCKS.EASTER_FLOWER, (int)BLOCKS.EASTER_HUMPTY },
            new int[]{ (int)BLOCKS.FARM_COW, (int)BLOCKS.FARM_HORSE, (int)BLOCKS.FARM_PIG }
        } 
    );

    /// <summary>
    /// These are static but not readonly or const, so any code can change them while the game runs.
    /// </summary>
    public static int THEME_COLOR_CHANGE_DURATION = 8;
    public static int THEME_COLOR_2_START_HEIGHT = 30;
    public static int THEME_COLOR_3_START_HEIGHT = 60;
    /// <summary>
    /// A 12 by 3 table in THEMES order, with the theme named in the comment after each row. Every
    /// row repeats one colour in all three columns, so whichever column is read for a theme gives
    /// the same colour.
    /// </summary>
    public static Color[,] THEME_COLORS = {
		{ new Color(1.0f, 1.0f, 0.7294118f), new Color(1.0f, 1.0f, 0.7294118f), new Color(1.0f, 1.0f, 0.7294118f) }, //Fall
		{ new Color(1.0f, 0.9254901f, 0.572549f), new Color(1.0f, 0.9254901f, 0.572549f), new Color(1.0f, 0.9254901f, 0.572549f) }, //Spring
		{ new Color(0.53333f, 0.92196f, 0.929411f), new Color(0.53333f, 0.92196f, 0.929411f), new Color(0.53333f, 0.92196f, 0.929411f) }, //Summer
		{ new Color(0.7372549f, 0.9137254f, 1.0f), new Color(0.7372549f, 0.9137254f, 1.0f), new Color(0.7372549f, 0.9137254f, 1.0f) }, //Winter
		{ new Color(0.3568627f, 0.8274509f, 1.0f), new Color(0.3568627f, 0.8274509f, 1.0f), new Color(0.3568627f, 0.8274509f, 1.0f) }, //July4th.
		{ new Color(0.690196f, 0.952941f, 1.0f), new Color(0.690196f, 0.952941f, 1.0f), new Color(0.690196f, 0.952941f, 1.0f) }, //Beach
		{ new Color(0.568627f, 0.415686f, 0.560784f), new Color(0.568627f, 0.415686f, 0.560784f), new Color(0.568627f, 0.415686f, 0.560784f) }, //Halloween
		{ new Color(0.713725f, 0.870588f, 0.917647f), new Color(0.713725f, 0.870588f, 0.917647f), new Color(0.713725f, 0.870588f, 0.917647f) }, //Thanksgiving
		{ new Color(0.647058f, 0.705882f, 0.913725f), new Color(0.647058f, 0.705882f, 0.913725f), new Color(0.647058f, 0.705882f, 0.913725f) }, //Arctic
		{ new Color(0.752941f, 0.803921f, 1.0f), new Color(0.752941f, 0.803921f, 1.0f), new Color(0.752941f, 0.803921f, 1.0f) }, //Christmas
		{ new Color(1.0f, 0.9254901f, 0.572549f), new Color(1.0f, 0.9254901f, 0.572549f), new Color(1.0f, 0.9254901f, 0.572549f) }, //Easter
		{ new Color(0.7490196f, 0.9333333f, 1.0f), new Color(0.7490196f, 0.9333333f, 1.0f), new Color(0.7490196f, 0.9333333f, 1.0f) } //Farm
	};

	/// <summary>
	/// Has 13 entries, one per THEMES value including MAX, so THEME_SCENE_NAME[(int)THEMES.BEACH]
	/// is index 5, "scene_resource_theme_beach". The final "MAX" entry sits at the position of
	/// THEMES.MAX.
	/// </summary>
	public static string[] THEME_SCENE_NAME = { 
		"scene_resource_theme_fall",
		"scene_resource_theme_spring",
		"scene_resource_theme_summer",
		"scene_resource_theme_winter",
		"scene_resource_theme_4th_july",
		"scene_resource_theme_beach",
		"scene_resource_theme_halloween",
		"scene_resource_theme_thanksgiving",
		"scene_resource_theme_arctic",
		"scene_resource_theme_christmas",
        "scene_resource_theme_easter",
        "scene_resource_theme_farm",
		"MAX" 
	};

    /// <summary>
    /// Values run from FALL 0 to FARM 11, with MAX 12 equal to the theme count. THEME_COSTS,
    /// THEME_BRICKELZ, THEME_COLORS, THEME_SCENE_NAME and the THEME column of the unlock table all
    /// use this order.
    /// </summary>
    public enum THEMES
    {
        FALL,
        SPRING,
        SUMMER,
        WINTER,
        JULY_4TH,
        BEACH,
        HALLOWEEN,
        THANKS_GIVING,
        ARCTIC,
        CHRISTMAS,
        EASTER,
        FARM,
        MAX
    }

    public static Vector3 THEME_BASE_OFFSET = new Vector3(0f, -1.36f, 0f);

    /// <summary>
    /// The five parts keep the same order as the part columns of PREREQUISITE_FIELDS, which start
    /// at index 5. A part's column is therefore its value plus 5; for example, EYES is 2 here and
    /// its column is 7, which is PREREQUISITE_FIELDS.EYES.
    /// </summary>
    public enum BLOCK_PARTS
	{
		COLOR,
		TOP,
		EYES,
		MOUTH,
		BOTTOM
	}

    /// <summary>
    /// The 32 themed blocks come first (0 to 31), then the named characters (EIGHT_BIT 32 to
    /// THEODORE 52), then the eight BASIC_* colours (53 to 60). NUM ends up as 61, the block count.
    /// BLOCK_BLINK_SPRITE_NAMES and BLOCK_UNLOCK_PREREQUISITES both list one entry per block in
    /// this order.
    /// </summary>
    public enum BLOCKS
    {
        FALL_BOY,
        FALL_GIRL,
        SUMMER_BOY,
        SUMMER_GIRL,
        WINTER_BOY,
        WINTER_GIRL,
		INDY_EAGLE,
		INDY_LADY_LIBERTY,
		INDY_UNCLE_SAM,
		BEACH_DAISY,
		BEACH_DUDE,
		BEACH_SHARK,
		HALLOWEEN_DRACULA,
		HALLOWEEN_JACK,
		HALLOWEEN_WICKED,
		THANKS_GOBBLE,
		THANKS_WICKED,
		THANKS_KAYA,
		CHISTMAS_ELFY,
		CHRISTMAS_RUDY,
		CHRISTMAS_SANTA,
		ARCTIC_SUQI,
		ARCTIC_UKI,
		ARCTIC_WILLY,
        SPRING_BOY,
        SPRING_GIRL,
        EASTER_BUNNY,
        EASTER_FLOWER,
        EASTER_HUMPTY,
        FARM_COW,
        FARM_HORSE,
        FARM_PIG,
        EIGHT_BIT,
        ANIME,
        BABY,
        BRICK_GIRL,
        CLEO,
        DANA_SMITH,
        EL_SUPREMO,
        IGOR,
        MADAME_BRICKS,
        MC_SPECS,
        MEG,
        MEGA_BLOCK,
        MUGSY,
        NORM_ERICSON,
        OLD_CHAP,
        REGGIE,
        RILEY,
        SID,
        SIMPLE_SALLY,
        TERABYTE,
        THEODORE,
		BASIC_BLACK,
		BASIC_BLUE,
		BASIC_GREEN,
		BASIC_ORANGE,
		BASIC_PURPLE,
		BASIC_RED,
		BASIC_WHITE,
		BASIC_YELLOW,
        NUM,
    }

	/// <summary>
	/// A list of block ids in a different order from the enum, not a table indexed by block. Each
	/// of the 61 blocks before NUM appears in it once, so it can be walked to visit every block.
	/// </summary>
	public static BLOCKS[] BLOCK_ORDER =
	{
        BLOCKS.SUMMER_BOY,
        BLOCKS.SUMMER_GIRL,
		BLOCKS.BABY,
		BLOCKS.INDY_EAGLE,
		BLOCKS.INDY_LADY_LIBERTY,
		BLOCKS.MC_SPECS,
		BLOCKS.SID,
		BLOCKS.INDY_UNCLE_SAM,
		BLOCKS.BEACH_DAISY,
		BLOCKS.BEACH_DUDE,
		BLOCKS.BEACH_SHARK,
		BLOCKS.FALL_BOY,
		BLOCKS.FALL_GIRL,
		BLOCKS.HALLOWEEN_DRACULA,
		BLOCKS.HALLOWEEN_JACK,
		BLOCKS.HALLOWEEN_WICKED,
		BLOCKS.DANA_SMITH,
		BLOCKS.THANKS_GOBBLE,
		BLOCKS.THANKS_WICKED,
		BLOCKS.THANKS_KAYA,
		BLOCKS.THEODORE,
		BLOCKS.MADAME_BRICKS,
        BLOCKS.WINTER_BOY,
        BLOCKS.WINTER_GIRL,
		BLOCKS.ANIME,
		BLOCKS.CHISTMAS_ELFY,
		BLOCKS.CHRISTMAS_RUDY,
		BLOCKS.CHRISTMAS_SANTA,
		BLOCKS.CLEO,
		BLOCKS.ARCTIC_SUQI,
		BLOCKS.ARCTIC_UKI,
		BLOCKS.ARCTIC_WILLY,
        BLOCKS.SPRING_BOY,
        BLOCKS.SPRING_GIRL,
        BLOCKS.EASTER_BUNNY,
        BLOCKS.EASTER_FLOWER,
        BLOCKS.EASTER_HUMPTY,
        BLOCKS.FARM_COW,
        BLOCKS.FARM_HORSE,
        BLOCKS.FARM_PIG,
        BLOCKS.SIMPLE_SALLY,
		BLOCKS.BASIC_BLUE,
		BLOCKS.BASIC_RED,
        BLOCKS.BASIC_BLACK,
        BLOCKS.BASIC_GREEN,
        BLOCKS.BASIC_ORANGE,
        BLOCKS.BASIC_PURPLE,
        BLOCKS.BASIC_WHITE,
        BLOCKS.BASIC_YELLOW,
        BLOCKS.IGOR,
        BLOCKS.TERABYTE,
        BLOCKS.MEGA_BLOCK,
        BLOCKS.EL_SUPREMO,
        BLOCKS.REGGIE,
        BLOCKS.RILEY,
        BLOCKS.NORM_ERICSON,
        BLOCKS.MUGSY,
        BLOCKS.BRICK_GIRL,
        BLOCKS.OLD_CHAP,
        BLOCKS.MEG,
        BLOCKS.EIGHT_BIT
	};

	/// <summary>
	/// Indexed by BLOCKS value, with 61 names in enum order; entry 0 belongs to FALL_BOY. The eight
	/// BASIC_* blocks at the end all use the same sprite name. A new block needs a name inserted at
	/// its enum position, or every later block reads the wrong sprite.
	/// </summary>
	public static string[] BLOCK_BLINK_SPRITE_NAMES =
	{
		"brickelz_fall_boy_blink",
		"brickelz_fall_girl_blink",
		"brickelz_summer_boy_blink",
		"brickelz_summer_girl_blink",
		"brickelz_winter_boy_blink",
		"brickelz_winter_girl_blink",
		"brickelz_bald_eagle_blink",
		"brickelz_lady_liberty_blink",
		"brickelz_uncle_sam_blink",
		"brickelz_beach_daisy_blink",
		"brickelz_beach_dude_blink",
		"brickelz_beach_shark_blink",
		"brickelz_halloween_dracula_blink",
		"brickelz_halloween_jack_blink",
		"brickelz_halloween_wicked_blink",
		"brickelz_thanksgiving_gobble_blink",
		"brickelz_halloween_jack_blink",
		"brickelz_thanksgiving_kaya_blink",
		"brickelz_christmas_elfy_blink",
		"brickelz_christmas_rudy_blink",
		"brickelz_christmas_santa_blink",
		"brickelz_arctic_suqi_blink",
		"brickelz_arctic_uki_blink",
		"brickelz_arctic_willy_blink",
		"brickelz_spring_sport_blink",
		"brickelz_spring_molly_blink",
		"brickelz_easter_bunny_blink",
        "brickelz_easter_flower_blink",
        "brickelz_easter_humpty_blink",
        "brickelz_farm_cow_blink",
        "brickelz_farm_horse_blink",
        "brickelz_farm_pig_blink",
		"brickelz_8_bit_blink",
		"brickelz_anime_andie_blink",
		"brickelz_baby_blink",
		"brickelz_brick_girl_blink",
		"brickelz_cleo_blink",
		"brickelz_dana_smith_blink",
		"brickelz_el_supremo_blink",
		"brickelz_igor_blink",
		"brickelz_madame_blinks",
		"brickelz_mc_specs_blink",
		"brickelz_meg_blink",
		"brickelz_mega_block_blink",
        "brickelz_basic_blink",
		"brickelz_norm_erickson_blink",
		"brickelz_old_chap_blink",
		"brickelz_reggie_blink",
		"brickelz_riley_blink",
		"brickelz_sid_blink",
		"brickelz_simple_sally_blink",
		"brickelz_terabyte_blink",
		"brickelz_theodore_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink",
        "brickelz_basic_blink"
    };

	/// <summary>
	/// Column indexes for the rows of BLOCK_UNLOCK_PREREQUISITES. There are 12 columns, from
	/// BLOCK_ID 0 to PRICE 11, and every row in that table has exactly 12 values.
	/// </summary>
	public enum PREREQUISITE_FIELDS
	{
		BLOCK_ID,
        HEIGHT1,
        HEIGHT2,
		THEME,
		CHANCE,
		COLOR,
		TOP,
		EYES,
		MOUTH,
		BOTTOM,
		AMOUNT,
		PRICE
	}

    /// <summary>
    /// Three rows of three ints each. In every row the second value is less than the third (90/109,
    /// 60/69, 30/34), the same low-then-high order as the HEIGHT1 and HEIGHT2 columns.
    /// </summary>
    public static List<int[]> BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS = new List<int[]>
    (
        new int[][] { new int[] { 100, 90, 109 }, new int[] { 30, 60, 69 }, new int[] { 10, 30, 34 } }
    );

    /// <summary>
    /// One row per block, listed in BLOCKS order, so row i describes block i; column 0 also stores
    /// that id. Read a value as row[(int)PREREQUISITE_FIELDS.X]. For example, the FALL_BOY row
    /// gives HEIGHT1 37, HEIGHT2 43, THEME 0 (FALL), CHANCE 100, AMOUNT 30 and PRICE 300. Themed
    /// rows put a THEMES value in column 3 and -1 in all five part columns. The other rows put -1
    /// in column 3, and some of them set part values; DANA_SMITH sets all five.
    /// </summary>
    public static List<int[]> BLOCK_UNLOCK_PREREQUISITES = new List<int[]>
    (
        //heights   theme  chance   color   top    eyes   mouth  bottom    amount    price (gems)
        new int[][] {
            new int[]{(int)BLOCKS.FALL_BOY, 37, 43, 0, 100, -1, -1, -1, -1, -1, 30, 300},
            new int[]{(int)BLOCKS.FALL_GIRL, 15, 19, 0, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 300},
            new int[]{(int)BLOCKS.SUMMER_BOY, 11, 15, 2, 100, -1, -1, -1, -1, -1, 1, 300},
            new int[]{(int)BLOCKS.SUMMER_GIRL, 37, 43, 2, 100, -1, -1, -1, -1, -1, 30, 300},
            new int[]{(int)BLOCKS.WINTER_BOY, 15, 19, 3, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 300},
            new int[]{(int)BLOCKS.WINTER_GIRL, 37, 43, 3, 100, -1, -1, -1, -1, -1, 30, 300},
            new int[]{(int)BLOCKS.INDY_EAGLE, 15, 19, 4, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.INDY_LADY_LIBERTY, 37, 43, 4, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.INDY_UNCLE_SAM, 73, 81, 4, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.BEACH_DAISY, 15, 19, 5, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.BEACH_DUDE, 37, 43, 5, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.BEACH_SHARK, 73, 81, 5, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.HALLOWEEN_DRACULA, 73, 81, 6, 100, -1, -1, -1, -1, -1, 60, 1000},
            new int[]{(int)BLOCKS.HALLOWEEN_JACK, 15, 19, 6, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.HALLOWEEN_WICKED, 37, 43, 6, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.THANKS_GOBBLE, 15, 19, 7, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.THANKS_WICKED, 37, 43, 7, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.THANKS_KAYA, 73, 81, 7, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.CHISTMAS_ELFY, 15, 19, 9, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.CHRISTMAS_RUDY, 73, 81, 9, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.CHRISTMAS_SANTA, 37, 43, 9, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.ARCTIC_SUQI, 15, 19, 8, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 500},
            new int[]{(int)BLOCKS.ARCTIC_UKI, 73, 81, 8, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.ARCTIC_WILLY, 37, 43, 8, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.SPRING_BOY, 15, 19, 1, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 300},
            new int[]{(int)BLOCKS.SPRING_GIRL, 37, 43, 1, 100, -1, -1, -1, -1, -1, 30, 300},
            new int[]{(int)BLOCKS.EASTER_BUNNY, 73, 81, 10, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.EASTER_FLOWER, 37, 43, 10, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.EASTER_HUMPTY, 15, 19, 10, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.FARM_COW, 15, 19, 11, 100, -1, -1, -1, -1, -1, 70, 500},
            new int[]{(int)BLOCKS.FARM_HORSE, 37, 43, 11, 100, -1, -1, -1, -1, -1, 60, 700},
            new int[]{(int)BLOCKS.FARM_PIG, 73, 81, 11, 100, -1, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},

            new int[]{(int)BLOCKS.EIGHT_BIT, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.ANIME, -2, -1, -1, 100, 4, 5, 21, 22, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.BABY, -2, -1, -1, 100, 3, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.BRICK_GIRL, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.CLEO, -2, -1, -1, 100, 18, 20, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.DANA_SMITH, -2, -1, -1, 100, 12, 24, 11, 39, 42, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.EL_SUPREMO, -2, -1, -1, 100, 45, 48, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.IGOR, -2, -1, -1, 100, 15, 23, 6, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.MADAME_BRICKS, -2, -1, -1, 100, 52, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.MC_SPECS, -2, -1, -1, 100, 7, 47, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.MEG, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.MEGA_BLOCK, -2, -1, -1, 100, 51, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.MUGSY, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.NORM_ERICSON, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.OLD_CHAP, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.REGGIE, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.RILEY, -3, -1, -1, 100, -1, -1, -1, -1, -1, 10, 2000},
            new int[]{(int)BLOCKS.SID, -2, -1, -1, 100, 41, -1, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.SIMPLE_SALLY, -2, -1, -1, 100, 30, 27, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.TERABYTE, -2, -1, -1, 100, 0, 24, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.THEODORE, -2, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 1000},
            new int[]{(int)BLOCKS.BASIC_BLACK, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_BLUE, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_GREEN, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_ORANGE, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_PURPLE, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_RED, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_WHITE, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200},
            new int[]{(int)BLOCKS.BASIC_YELLOW, -1, -1, -1, 100, 16, 17, -1, -1, -1, constants.BLOCK_UNLOCK_PIECES_REQUIRED, 200}
        }
    ); 

	/// <summary>
	/// Its x value is minus half the screen width, -3.84. It is static readonly, so the Vector3 is
	/// created once when the class is initialized.
	/// </summary>
	public static readonly Vector3 CAMERA_DEFAULT_POSITION = new Vector3(-HALF_SCREEN_WIDTH, 0, -10f);

	//GEL
	public static int MIN_GEL_LEVEL = 0;
	/// <summary>
	/// The gel level runs from 0 to 3 inclusive, which is four values. Like the other non-const
	/// statics, both limits can be reassigned at runtime.
	/// </summary>
	public static int MAX_GEL_LEVEL = 3;

    public static float REWIND_SLOW_DOWN_AMOUNT = 0.75f;
	/// <summary>
	/// Values 0, 1, 2 and 4 are Unity's built-in layers; 8 and above are user layers, which have to
	/// match the project's layer settings. To build a LayerMask, shift 1 by the value, as in 1
	/// &lt;&lt; (int)LAYERS.BLOCK = 1024.
	/// </summary>
	public enum LAYERS
	{
		DEFAULT = 0,
		TRANSPARENTFX = 1,
		IGNORE_RAYCAST = 2,
		WATER = 4,
		BACKGROUND = 8,
		STACK = 9,
		BLOCK = 10,
		CAMERA = 11,
		MENU = 12,
		HUD = 13,
		DEAD_BLOCK = 14
	}

    //STATUS that are saved to player player prefs
    public enum STATISTICS
    {
        /// <summary>
        /// MAX_STATISTICS comes after the four saved statistics, so its value, 4, serves as their
        /// count.
        /// </summary>
        AVG_HEIGHT,
        AVG_STREAK,
        TOTAL_ROWS_STACKED,
        TOTAL_DROPPED_BLOCKS, 
        MAX_STATISTICS
    }

    /// <summary>
    /// INVALID is -1, so it cannot be used as an array index. RANDOM_POWERUP through REWIND are 0
    /// to 6 and MAX is 7. The potency and cost tables below use these values as row indexes.
    /// </summary>
    public enum power_ups
    {
        INVALID = -1,
        RANDOM_POWERUP,
        REBOUND,
        RESTORE,
        SLOW_DOWN,
        STICKY,
        HEAD_START,
        REWIND,
        MAX
    }
    
    /// <summary>
    /// Rows follow power_ups, from RANDOM_POWERUP 0 to REWIND 6, and the four columns are levels 0
    /// to 3. For example, power_up_level_potency[(int)power_ups.SLOW_DOWN, 2] is row 3, column 2,
    /// which is 13.
    /// </summary>
    public static int[,] power_up_level_potency = {   
        { 0,  0,  0,  0}, //Random (do not remove)
        { 1,  2,  3,  4}, //Rebound
        { 1,  2,  3,  4}, //Restore
        { 7, 10, 13, 16}, //Slow down
        { 2,  3,  4,  5}, //Sticky
        {25, 25, 25, 25}, //Head Start
        { 1,  1,  1, 25}  //Rewind
    };

    /// <summary>
    /// The first seven rows line up with the power_ups values 0 to 6, and each row has four level
    /// columns. The eighth row sits at index 7, the value of power_ups.MAX.
    /// </summary>
    public static int[,] power_up_level_costs = {	//cost for each level
		{1000, 2500, 4000, 6500}, 					//Random (do not remove)
		{1000, 2500, 4000, 6500},					//Rebound
		{1000, 2500, 4000, 6500},					//Restore
		{1000, 2500, 4000, 6500},					//Slow down
		{1000, 2500, 4000, 6500},					//Sticky
		{1000, 2500, 4000, 6500}, 					//Head Start
		{1000, 2500, 4000, 6500},					//Rewind
        {4000, 6500, 6500, 6500}
	};

    /// <summary>
    /// Both costs equal the level-0 column of power_up_level_costs, 1000, but they are separate
    /// fields; editing one does not change the other.
    /// </summary>
    public static int REWIND_COST = 1000;
    public static int HEADSTART_COST = 1000;

    /// <summary>
    /// INVALID is -1, the rewards run from 0 to 8, and MAX is 9, the number of reward kinds.
    /// </summary>
    public enum reward_type
    {
        INVALID = -1,
        NEW_HIGH_HEIGHT_SCORE,
        NEW_HIGH_STREAK,
        NEW_HIGH_PERFECTION,
        ACHIVEMENT_UNLCOKED,
        NEW_HIGH_SCORE,
        PLACE_SCORE_BANNER,
        BEAT_A_BANNER,
        BRICKEL_UNLOCKED,
        COMPLETED_MISSION,
        MAX
    }
}
