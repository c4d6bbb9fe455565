/*
 * Holds the game's shared tuning numbers, tag and ID strings, enums and lookup tables in one
 * static class, which other code reads as constants.X. Most tables are linked by position only.
 * BLOCKS values index the unlock prerequisite rows and the blink sprite names. THEMES values index
 * the theme cost, color, scene-name and themed-block tables. MENU_STATES values index the menu
 * name arrays. Adding, removing or reordering an enum member therefore means editing every table
 * indexed by it, in the same order. Const members are copied into callers when they compile, while
 * the static arrays, lists and ints are ordinary mutable fields that any code can change at run
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

public static class constants
{
	#region Static_Variables
	// Versions
	public const float VERSION_NUMBER = 0.01f;

	// Tags
	public const string STACK_TAG = "stack";
	/// <summary>
	/// Tag strings are compared as exact, case-sensitive text by Unity's tag lookups, so each value
	/// has to match a tag defined in the project.
	/// </summary>
	public const string ROW_TAG = "row";
	public const string BLOCK_TAG = "block";
	public const string GAME_OVER_TRIGGER_TAG = "game_over_trigger";
	/// <summary>
	/// BG_BASE, BUTTON and TUTORIAL_TAP sit with the tags and are plain strings like the rest, so
	/// the same exact-match rule applies if they are used as tags.
	/// </summary>
	public const string BG_BASE = "bg_base";
	public const string BUTTON = "button";
	public const string TUTORIAL_TAP = "tutorial_tap";

	// number of each Brickel to buy before it's "unlocked"
	public const int BLOCK_UNLOCK_PIECES_REQUIRED = 50;

	///////////////////////
	// Screen constants // 
	//////////////////////
	public const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// World-space size of the play area in Unity units. HALF_SCREEN_WIDTH is a separate literal,
	/// so it stays half of SCREEN_WIDTH (7.68 / 2 = 3.84) only if both are edited together.
	/// </summary>
	public const float SCREEN_WIDTH = 7.68f;
	public const float SCREEN_HEIGHT = 10.24f;
	/// <summary>
	/// CAMERA_DEFAULT_POSITION is built from the negative of this value, which gives (-3.84, 0,
	/// -10).
	/// </summary>
	public const float HALF_SCREEN_WIDTH = 3.84f;
    /// <summary>
    /// At 11.5 by 11.5 the background is larger than the play area both ways: 11.5 &gt; 7.68 wide
    /// and 11.5 &gt; 10.24 high.
    /// </summary>
    public const float BACKGROUND_HEIGHT = 11.5f;
    public const float BACKGROUND_WIDTH = 11.5f;
	/// <summary>
	/// Lower render queues draw first, and Unity's built-in Transparent queue is 3000. A material
	/// set to 3020 therefore draws after anything left at the default Transparent queue.
	/// </summary>
	public const int RENDER_QUEUE_OFFSET = 3020; // first layer is 3000, a negative in front of stuff (probably), may need adjusting
	
	// 2015-05-20 stacking behavior
	public const float MOVE_TIME_SPEED_INCREASE = 0.15f;
	/// <summary>
	/// The cap is a constant expression, 2.0 × 5.1 = 10.2, so editing the minimum moves the cap
	/// with it. If speed rises by MOVE_TIME_SPEED_INCREASE each time, going from 2.0 to 10.2 takes
	/// about 55 steps of 0.15.
	/// </summary>
	public const float MOVE_TIME_SPEED_MIN = 2.0f;
	public const float MOVE_TIME_SPEED_CAP = MOVE_TIME_SPEED_MIN * 5.1f;
	/// <summary>
	/// Row height lines up with the screen: 0.64 × 12 (MAX_ROW_LENGHT) = 7.68, which is
	/// SCREEN_WIDTH; 0.64 × 6 (DEFAULT_ROW_LENGHT) = 3.84, which is HALF_SCREEN_WIDTH; and 10.24 /
	/// 0.64 = 16.
	/// </summary>
	public const float ROW_HIGHT = 0.64f;
	public const int MAX_ROW_LENGHT = 12;
	public const int DEFAULT_ROW_LENGHT = 6;
	/// <summary>
	/// At 1, every stack counts toward the speed step.
	/// </summary>
	public const int STACKS_PER_SPEED_INCREASE = 1;
	/// <summary>
	/// Eight matches the number of BASIC_* members in BLOCKS, 53 through 60.
	/// </summary>
	public const int MAX_BASE_BLOCK_TYPES = 8;

	// IAB tokens
	public const string IAP_TOKENS_PREFIX = "com.miriria.brickelz.tokens_"; 
	/// <summary>
	/// Unlike IAP_TOKENS_PREFIX, which ends in an underscore, these two strings are complete
	/// identifiers as written.
	/// </summary>
	public const string IAP_TOKEN_DOUBLER = "com.miriria.brickelz.token_double";
	public const string IAP_DISABLE_ADS = "com.miriria.brickelz.disableads";

	//////////////////////
	// Achievement IDs //
	/////////////////////

	// Height Achivements
	public const string ACH_STANDING_TALL = "ach_standing_tall";
	/// <summary>
	/// Each achievement's string value is the key other code passes on. Renaming a constant is
	/// harmless, but changing its string changes the key.
	/// </summary>
	public const string ACH_SEE_MY_HOUSE = "ach_see_house";
	public const string ACH_LIFT_OFF = "ach_lift_off";
	public const string ACH_REALLY = "ach_really";
	// Perfection Achievements
	public const string ACH_STRAIGHT_A_STUDENT = "ach_staright_a_student";
	/// <summary>
	/// Perfection IDs run from STRAIGHT_A_STUDENT to MT_EVEREST, seven strings in one group.
	/// </summary>
	public const string ACH_RAINBOW_COLORS = "ach_rainbow_colors";
	public const string ACH_WORLD_TRADE_CENTER = "ach_world_trade_center";
	public const string ACH_ROYAL_CLOCK_TOWER = "ach_royal_clock_tower";
	public const string ACH_SHANGHAI_TOWER = "ach_shanghai_tower";
	public const string ACH_BURJ_TOWER = "ach_burj_tower";
	public const string ACH_MT_EVEREST = "ach_my_everest";
	// Streak Achievements
	public const string ACH_TROPOSHPERE = "ach_troposphere";
	/// <summary>
	/// Streak IDs form a group of six.
	/// </summary>
	public const string ACH_STRATOSHPERE = "ach_stratosphere";
	public const string ACH_MESOSHPERE = "ach_mesosphere";
	public const string ACH_THERMOSHPERE = "ach_theremosphere";
	public const string ACH_EXOSHPERE = "ach_exosphere";
	public const string ACH_OUT_OF_ORBIT = "ach_out_of_orbit";

	// Misc Achievements
	public const string ACH_SHOULDERS_OF_GIANTS = "ach_shoulders_of_giants";
	/// <summary>
	/// The misc group holds eight IDs.
	/// </summary>
	public const string ACH_GURARDIAN_ANGEL = "ach_guardian_angel";
	public const string ACH_COME_BACK_KING = "ach_come_back_king";
	public const string ACH_STICKY_SITUATION = "ach_sticky_situation";
	public const string ACH_SLOW_MOTION = "ach_slow_motion";
	public const string ACH_ON_THE_REBOUND = "ach_on_the_rebound";
	public const string ACH_SCROOGE_MCBRICK = "ach_scrooge_mcbrick";
	public const string ACH_SOCIAL_BUTTERFLY = "ach_social_butterfly";
	// Junior Brickel Scientist
	public const string ACH_FASHIONISTA = "ach_fashionista";
	/// <summary>
	/// This group holds three IDs, under the heading above FASHIONISTA.
	/// </summary>
	public const string ACH_JUNIOR_CHEMIST = "ach_junior_chemist";
	public const string ACH_MAD_SCIENTIST = "ach_mad_scientist";

	// Weekly Achievements
	public const string ACH_WELCOME_TO_JUNGLE = "acd_welcom_to_jungle";
	/// <summary>
	/// All eight weekly IDs start with acd_ rather than the ach_ used by the groups above.
	/// </summary>
	public const string ACH_GIRL_POWER = "acd_girl_power";
	public const string ACH_BOYS_CLUB = "acd_boys_club";
	public const string ACH_GREEN_WITH_ENVY = "acd_green_with_envy";
	public const string ACH_COOL_KIDS = "acd_cool_kids";
	public const string ACH_4_EYES = "acd_4_eyes";
	public const string ACH_DIVERSITY = "acd_diversity";
	public const string ACH_BRICKELZ_MASTER = "acd_brickel_master";

	// Common leader boards
	public const string LB_HIGH_SCORE = "lb_high_score";

	/// <summary>
	/// Holds 22 names, one for each main-menu MENU_STATES value from MAIN_MENU (0) to
	/// SOCIAL_BACKEND_DIALOG (21). Index i is the entry for value i, so new main-menu states must
	/// be appended to both the enum and this array.
	/// </summary>
	public static string[] MENU_NAMES_MAIN = {"MAIN_MENU", "GAMEPLAY", "PAUSE", "SETTINGS", "HOW_TO_PLAY", "CREDITS", "ABOUT", "STATISTICS", "RESTORE_PURCHASES", "LEADERBOARD", "CHALLENGES", "LEVEL_RESULTS", "MAP", "CHEAT", "SHOP", "PROFILE", "BRICKELPEDIA", "BRICKELPEDIA_POPUP", "BUY_MORE_COINS", "DAILY_REWARD", "BRICKEL_UNLOCKED", "SOCIAL_BACKEND_DIALOG"};
	/// <summary>
	/// Holds seven names, one per chooser state 0 to 6, which is the count MAX_STATES records.
	/// </summary>
	public static string[] MENU_NAMES_CHOOSER = {"BRICKEL_EDITOR", "BRICKEL_SELECT_POPUP", "UNUSED", "BRICKEL_EDITOR", "CHOOSER_SHOP_TOKENS", "BRICKEL_SAVE_POPUP", "BRICKEL_ERASE_POPUP"};

	/// <summary>
	/// Two menu groups share one enum and reuse numbers. BRICKEL_EDITOR and MAIN_MENU are both 0,
	/// so a bare int or a cast back to MENU_STATES cannot tell which group a state came from.
	/// Callers have to know the group from context.
	/// </summary>
	public enum MENU_STATES
	{
		// ########### MAIN_MENU ###########
		MAIN_MENU = 0,
		GAMEPLAY = 1,
		PAUSE = 2,
		SETTINGS = 3,
		HOW_TO_PLAY = 4,
		CREDITS = 5,
		ABOUT = 6,
		STATISTICS = 7,
		RESTORE_PURCHASES = 8,
		LEADERBOARD = 9,
		CHALLENGES = 10,
		LEVEL_RESULTS = 11,
		MAP = 12,
		CHEAT = 13,
		SHOP = 14,
		PROFILE = 15,
		BRICKELPEDIA = 16,
		BRICKELPEDIA_POPUP = 17,
		BUY_MORE_COINS = 18,
        DAILY_GIFT = 19,
        UNLOCKED = 20,
                SOCIAL_BACKEND_DIALOG = 21,

		// ########### BRICKEL_CHOOSER ###########
		BRICKEL_EDITOR = 0,
		BRICKEL_SELECT_POPUP = 1,
		UNUSED1 = 2,
		UNUSED2 = 3,
		CHOOSER_SHOP_TOKENS = 4,
		BRICKEL_SAVE_POPUP = 5,
		BRICKEL_ERASE_POPUP = 6,

		/// <summary>
		/// Equals the number of chooser states, 0 through 6.
		/// </summary>
		MAX_STATES = 7,

		/// <summary>
		/// The shop values 8 to 10 carry the same numbers as RESTORE_PURCHASES, LEADERBOARD and
		/// CHALLENGES, so a comparison by number matches either one.
		/// </summary>
		SHOP_POWERUPS = 8,
		SHOP_THEMES = 9,
		SHOP_TOKENS = 10

	};
	/// <summary>
	/// Const ints taken from the enum so they can be used where an int is needed, for example in
	/// switch cases. MENU_GAMEOVER_STATE is (int)LEVEL_RESULTS = 11, and MENU_TUTORIAL_STATE is
	/// (int)HOW_TO_PLAY = 4.
	/// </summary>
	public const int MENU_MAIN_MENU_STATE = (int)MENU_STATES.MAIN_MENU;
	public const int MENU_MAIN_GAMEPLAY = (int)MENU_STATES.GAMEPLAY;
	public const int MENU_PAUSE_STATE = (int)MENU_STATES.PAUSE;
	public const int MENU_TUTORIAL_STATE = (int)MENU_STATES.HOW_TO_PLAY;
	public const int MENU_CREDITS_STATE = (int)MENU_STATES.CREDITS;
	public const int MENU_RESTORE_PURCHASES = (int)MENU_STATES.RESTORE_PURCHASES;
	public const int MENU_MISSIONS_STATE = (int)MENU_STATES.CHALLENGES;
	public const int MENU_GAMEOVER_STATE = (int)MENU_STATES.LEVEL_RESULTS;
	public const int MENU_MAP_STATE = (int)MENU_STATES.MAP;
	public const int MENU_PROFILE_STATE = (int)MENU_STATES.PROFILE;
	public const int MENU_UNLOCK_POP_STATE = (int)MENU_STATES.BRICKELPEDIA_POPUP;
	public const int MENU_UNLOCKED_STATE = (int)MENU_STATES.UNLOCKED;

	/// <summary>
	/// Twelve prices indexed by THEMES: FALL to WINTER cost 500, JULY_4TH to HALLOWEEN 1000, and
	/// THANKS_GIVING to FARM 1500.
	/// </summary>
	public static int[] THEME_COSTS = {500,500,500,500,1000,1000,1000,1000,1500,1500,1500,1500};

	/// <summary>
	/// Row i lists three BLOCKS values for THEMES value i. Row 4 (JULY_4TH) is {7, 8, 6}:
	/// INDY_LADY_LIBERTY, INDY_UNCLE_SAM and INDY_EAGLE. In rows 0 to 3 the third entry is the base
	/// block whose prerequisite row names that theme. Row 0 ends with 56 (BASIC_ORANGE), whose
	/// THEME column is 0 (FALL).
	/// </summary>
	public static List<int[]> THEME_BRICKELZ = new List<int[]>() 
	{
		new int[3]{0,  1,  56}, // Autumns
		new int[3]{24, 25, 55}, // Springs
		
		new int[3]{2,  3,  53}, // Summers
		new int[3]{4,  5,  59}, // Winters
		
		new int[3]{7,  8,  6}, // July 4th
		new int[3]{10, 9,  11}, // Beach
		
		new int[3]{12, 13, 14}, // Halloween
		new int[3]{15, 17, 16}, // Thanksgiving
		
		new int[3]{21, 22, 23}, // Arctic
		new int[3]{19, 20, 18}, // Christmas
		
		new int[3]{26, 27, 28}, // Easter
		new int[3]{29, 30, 31}, // Farm
	};
	
	//*********COLORS***********//
	
	public static int THEME_COLOR_CHANGE_DURATION = 15;
	/// <summary>
	/// These are static ints rather than const, so code can change them at run time. The two start
	/// heights go up in order, 30 then 70.
	/// </summary>
	public static int THEME_COLOR_2_START_HEIGHT = 30;
	public static int THEME_COLOR_3_START_HEIGHT = 70;
	
	/// <summary>
	/// A rectangular [12, 3] array: the row is the THEMES value, per the trailing comments, and
	/// there are three colors per row. Each row currently repeats one color in all three columns.
	/// </summary>
	public static Color[,] THEME_COLORS = new Color[,] 
	{
		{new Color(1f, 1f, .7294118f), new Color(1f, 1f, .7294118f),new Color(1f, 1f, .7294118f)}, // 00 Fall
		{new Color(.611764f, .905882f, .82745f), new Color(.611764f, .905882f, .82745f),new Color(.611764f, .905882f, .82745f)}, // 01 Spring
		{new Color(.53333f, .92196f, .929411f), new Color(.53333f, .92196f, .929411f),new Color(.53333f, .92196f, .929411f)}, // 02 Summer
		{new Color(.7372549f, .9137254f, 1f), new Color(.7372549f, .9137254f, 1f),new Color(.7372549f, .9137254f, 1f)}, // 03 Winter
		{new Color(.3568627f, .8274509f, 1f), new Color(.3568627f, .8274509f, 1f),new Color(.3568627f, .8274509f, 1f)}, // 04 July 4th
		{new Color(.690196f, .952941f, 1f), new Color(.690196f, .952941f, 1f),new Color(.690196f, .952941f, 1f)}, // 05 Beach
		{new Color(.568627f, .415686f, .560784f), new Color(.568627f, .415686f, .560784f),new Color(.568627f, .415686f, .560784f)}, // 06 Halloween
		{new Color(.713725f, .870588f, .917647f), new Color(.713725f, .870588f, .917647f),new Color(.713725f, .870588f, .917647f)}, // 07 Thanksgiving
		{new Color(.647058f, .705882f, .913725f), new Color(.647058f, .705882f, .913725f),new Color(.647058f, .705882f, .913725f)}, //08 Arctic
		{new Color(.752941f, .803921f, 1f), new Color(.752941f, .803921f, 1f),new Color(.752941f, .803921f, 1f)}, //09 Christmas
		{new Color(1f, .9254901f, .572549f), new Color(1f, .9254901f, .572549f),new Color(1f, .9254901f, .572549f)},//10 Easter
		{new Color(.7490196f, .9333333f, 1f), new Color(.7490196f, .9333333f, 1f),new Color(.7490196f, .9333333f, 1f)}, // 11 Farm
	}; 
	
	/// <summary>
	/// Same [12, 3] shape as THEME_COLORS. Every row holds the same three colors, so the foreground
	/// comes out identical whatever the theme.
	/// </summary>
	public static Color[,] THEME_FOREGROUND_COLORS = new Color[,]
	{
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 00 Fall
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 01 Spring
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 02 Summer
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 03 Winter
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 04 July 4th
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 05 Beach
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 06 Halloween
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 07 Thanksgiving
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, //08 Arctic
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, //09 Christmas
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, //10 Easter
		{new Color(1f, 1f, 1f), new Color(.698039f, .698039f, .819607f), new Color(.431372f, .431372f, .643137f)}, // 11 Farm 
	};
	
	/// <summary>
	/// MAX (12) is the theme count and sets the length of every theme-indexed table. A new theme
	/// needs a row or entry in THEME_COSTS, THEME_BRICKELZ, THEME_COLORS, THEME_FOREGROUND_COLORS
	/// and THEME_SCENE_NAME.
	/// </summary>
	public enum THEMES
	{
		// ########### THEMES_MENU ###########
		FALL = 0,
		SPRING = 1,
		SUMMER = 2,
		WINTER = 3,
		JULY_4TH = 4,
		BEACH = 5,
		HALLOWEEN = 6,
		THANKS_GIVING = 7,
		ARCTIC = 8,
		CHRISTMAS = 9,
		EASTER = 10,
		FARM = 11,
		
		MAX = 12
	};
	
	/// <summary>
	/// Indexed by THEMES. It has 13 entries, because index 12 holds "MAX" to line up with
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
	/// A fixed world-space offset that moves 1.36 units down on y and leaves x and z unchanged.
	/// </summary>
	public static Vector3 THEME_BASE_OFFSET = new Vector3(0.0f, -1.36f, 0.0f);
	
	
	/// <summary>
	/// Values are Unity layer numbers, not bit masks. 0, 1, 2 and 4 are Unity's built-in layers,
	/// and 8 and up are user layers. For a mask, shift 1 by the number: BLOCK (10) gives 1 &lt;&lt;
	/// 10 = 1024.
	/// </summary>
	public enum LAYERS
	{
		DEFAULT = 0,
		TRANSPARENTFX = 1, // For post effect
		IGNORE_RAYCAST = 2,
		WATER = 4,
		BACKGROUND = 8,
		STACK = 9,
		BLOCK = 10,
		CAMERA = 11,
		MENU = 12,
		HUD = 13,
		DEAD_BLOCK=14
	};

	/// <summary>
	/// The order matches prerequisite columns 6 to 10. PREREQUISITE_FIELDS.COLOR -
	/// OUTFIT_REQUIRED_START = 0 = BLOCK_PARTS.COLOR, and BOTTOM lands on 4.
	/// </summary>
	public enum BLOCK_PARTS
	{
		COLOR,
		TOP,
		EYES,
		MOUTH,
		BOTTOM
	};

	// ORDER IS STRCTLY ENFORSED, add at end to only lose current index, add after index to have ng collide.
	public static BLOCKS[] BLOCK_ORDER = new BLOCKS[]{
		BLOCKS.SUMMER_BOY,BLOCKS.SUMMER_GIRL, BLOCKS.BABY,
		BLOCKS.INDY_EAGLE, BLOCKS.INDY_LADY_LIBERTY, BLOCKS.MC_SPECS, BLOCKS.SID, BLOCKS.INDY_UNCLE_SAM,  
		BLOCKS.BEACH_DAISY, BLOCKS.BEACH_DUDE, BLOCKS.BEACH_SHARK,
		BLOCKS.FALL_BOY, BLOCKS.FALL_GIRL, BLOCKS.HALLOWEEN_DRACULA, BLOCKS.HALLOWEEN_JACK, BLOCKS.HALLOWEEN_WICKED, BLOCKS.DANA_SMITH, BLOCKS.THANKS_GOBBLE, BLOCKS.THANKS_WICKED, BLOCKS.THANKS_KAYA, BLOCKS.THEODORE, BLOCKS.MADAME_BRICKS,
		BLOCKS.WINTER_BOY, BLOCKS.WINTER_GIRL, BLOCKS.ANIME, BLOCKS.CHISTMAS_ELFY, BLOCKS.CHRISTMAS_RUDY, BLOCKS.CHRISTMAS_SANTA, BLOCKS.CLEO, BLOCKS.ARCTIC_SUQI, BLOCKS.ARCTIC_UKI, BLOCKS.ARCTIC_WILLY,
		BLOCKS.SPRING_BOY, BLOCKS.SPRING_GIRL, BLOCKS.EASTER_BUNNY, BLOCKS.EASTER_FLOWER, BLOCKS.EASTER_HUMPTY, BLOCKS.FARM_COW, BLOCKS.FARM_HORSE, BLOCKS.FARM_PIG, BLOCKS.SIMPLE_SALLY, BLOCKS.BASIC_BLUE, 
		BLOCKS.BASIC_RED, BLOCKS.BASIC_BLACK, BLOCKS.BASIC_GREEN, BLOCKS.BASIC_ORANGE, BLOCKS.BASIC_PURPLE, BLOCKS.BASIC_WHITE, BLOCKS.BASIC_YELLOW, BLOCKS.IGOR, BLOCKS.TERABYTE, BLOCKS.MEGA_BLOCK,
		BLOCKS.EL_SUPREMO, BLOCKS.REGGIE, BLOCKS.RILEY, BLOCKS.NORM_ERICSON, BLOCKS.MUGSY, BLOCKS.BRICK_GIRL, BLOCKS.OLD_CHAP, BLOCKS.MEG, BLOCKS.EIGHT_BIT
		// add more in the back, don't put new ones in the middle
	};

	// must corrolate *EXACTLY* with BLOCK enum
	public static string[] BLOCK_BLINK_SPRITE_NAMES = {
		"brickelz_fall_boy_blink", "brickelz_fall_girl_blink", "brickelz_summer_boy_blink", "brickelz_summer_girl_blink", "brickelz_winter_boy_blink", "brickelz_winter_girl_blink", 
		"brickelz_bald_eagle_blink", "brickelz_lady_liberty_blink", "brickelz_uncle_sam_blink", "brickelz_beach_daisy_blink", "brickelz_beach_dude_blink", "brickelz_beach_shark_blink",
		"brickelz_halloween_dracula_blink", "brickelz_halloween_jack_blink", "brickelz_halloween_wicked_blink", "brickelz_thanksgiving_gobble_blink", "brickelz_halloween_jack_blink", "brickelz_thanksgiving_kaya_blink",
		"brickelz_christmas_elfy_blink", "brickelz_christmas_rudy_blink", "brickelz_christmas_santa_blink", "brickelz_arctic_suqi_blink", "brickelz_arctic_uki_blink", "brickelz_arctic_willy_blink",
		"brickelz_spring_sport_blink", "brickelz_spring_molly_blink", "brickelz_easter_bunny_blink", "brickelz_easter_flower_blink", "brickelz_easter_humpty_blink","brickelz_farm_cow_blink", 
		"brickelz_farm_horse_blink", "brickelz_farm_pig_blink", "brickelz_8_bit_blink", "brickelz_anime_andie_blink", "brickelz_baby_blink", "brickelz_brick_girl_blink",
		"brickelz_cleo_blink", "brickelz_dana_smith_blink", "brickelz_el_supremo_blink", "brickelz_igor_blink", "brickelz_madame_blinks", "brickelz_mc_specs_blink", "brickelz_meg_blink", "brickelz_mega_block_blink", "brickelz_basic_blink", 
		"brickelz_norm_erickson_blink", "brickelz_old_chap_blink", "brickelz_reggie_blink", "brickelz_riley_blink", "brickelz_sid_blink", "brickelz_simple_sally_blink", "brickelz_terabyte_blink", "brickelz_theodore_blink", 
		"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink",	"brickelz_basic_blink"
	}; 
	
	/// <summary>
	/// Three rows of three ints. The last two columns give the pairs 90–109, 60–69 and 30–34, and
	/// the first column goes 100, 30, 10, from the top row down.
	/// </summary>
	public static List<int[]> BLOCK_UNLOCK_MYSTRY_CHANCE_AND_HIGHTS = new List<int[]>() {
		new int[3]{100, 90, 109},
		new int[3]{30, 60, 69},
		new int[3]{10, 30, 34},
	}; 

	/// <summary>
	/// Column layout of each 13-int row in BLOCK_UNLOCK_PREREQUISITES. The row length is PRICE + 1,
	/// and -1 marks an unused column. Row i is for BLOCKS value i, which column 0 repeats, so rows
	/// follow enum order for all 61 blocks.
	/// </summary>
	public enum PREREQUISITE_FIELDS
	{
		BLOCK_ID,
		/// <summary>
		/// Themed rows keep a pair such as 37 and 43 in the two height columns. Part-based rows put
		/// -2 in the first, time-based rows -3, EIGHT_BIT -4, and most base rows keep 150 and 151.
		/// </summary>
		HEIGHT1,
		HEIGHT2,
		/// <summary>
		/// Holds a THEMES value for themed and base rows. For example, BASIC_YELLOW has 5 (BEACH),
		/// and rows with no theme have -1.
		/// </summary>
		THEME,
		/// <summary>
		/// The time columns hold seconds since midnight: BRICK_GIRL's 18 * 3600 + 59 * 60 = 68340
		/// is 18:59. In MEG's row the start, 82800 (23:00), is larger than the end, 18000 (05:00),
		/// so the window spans midnight.
		/// </summary>
		TIME_S,
		TIME_E,
		/// <summary>
		/// The five part columns hold part numbers, each column for one BLOCK_PARTS slot.
		/// DANA_SMITH's row fills all five (12, 14, 11, 39, 42), while BABY sets only COLOR to 3.
		/// </summary>
		COLOR,
		TOP,
		EYES,
		MOUTH,
		BOTTOM,
		/// <summary>
		/// AMOUNT values range from 1 (SUMMER_BOY and the base blocks) to 140, and PRICE from 300
		/// to 2000.
		/// </summary>
		AMOUNT,
		PRICE,
	}
	/// <summary>
	/// These are aliases of PREREQUISITE_FIELDS for reading rows. The outfit columns run from
	/// OUTFIT_REQUIRED_START (6) up to but not including END (11), which covers the five part
	/// columns and stops before AMOUNT.
	/// </summary>
	public enum BLOCK_UNLOCK_INDEX
	{
		BLOCK_ID = (int)PREREQUISITE_FIELDS.BLOCK_ID,
		HEIGHT_START = (int)PREREQUISITE_FIELDS.HEIGHT1,
		HEIGHT_END = (int)PREREQUISITE_FIELDS.HEIGHT2,
		THEME = (int)PREREQUISITE_FIELDS.THEME,
		TIME_EXCLUDE_EARLIER = (int)PREREQUISITE_FIELDS.TIME_S,
		TIME_EXCLUDE_LATER = (int)PREREQUISITE_FIELDS.TIME_E,
		OUTFIT_REQUIRED_START = (int)PREREQUISITE_FIELDS.COLOR,
		END = (int)PREREQUISITE_FIELDS.AMOUNT
	}
	/// <summary>
	/// These are column indexes, not values. For FALL_BOY's row,
	/// row[BLOCK_UNLOCK_PREREQUISITES_NEEDED] = row[11] = 70 and row[BLOCK_UNLOCK_COST] = row[12] =
	/// 300.
	/// </summary>
	public const int BLOCK_UNLOCK_PREREQUISITES_NEEDED = (int)PREREQUISITE_FIELDS.AMOUNT;
	public const int BLOCK_UNLOCK_COST = (int)PREREQUISITE_FIELDS.PRICE;
	/// <summary>
	/// (int)BLOCKS.NUM is 61. That is also the length of BLOCK_ORDER, which lists each of the 61
	/// values once; of BLOCK_BLINK_SPRITE_NAMES; and of BLOCK_UNLOCK_PREREQUISITES. A new block
	/// therefore means a new entry in all three.
	/// </summary>
	public const int MAX_BRICKELZ = (int)BLOCKS.NUM;

	// -1 == not used
	public static List<int[]> BLOCK_UNLOCK_PREREQUISITES = new List<int[]>() {
		new int[13]{(int)BLOCKS.FALL_BOY, 37, 43, (int)THEMES.FALL, -1, -1, -1, -1, -1, -1, -1, 70, 300},
		new int[13]{(int)BLOCKS.FALL_GIRL, 15, 19, (int)THEMES.FALL, -1, -1, -1, -1, -1, -1, -1, 90, 300},
		new int[13]{(int)BLOCKS.SUMMER_BOY, 11, 12, (int)THEMES.SUMMER, -1, -1, -1, -1, -1, -1, -1, 1, 300},
		new int[13]{(int)BLOCKS.SUMMER_GIRL, 37, 43, (int)THEMES.SUMMER, -1, -1, -1, -1, -1, -1, -1, 30, 300},
		new int[13]{(int)BLOCKS.WINTER_BOY, 15, 19, (int)THEMES.WINTER, -1, -1, -1, -1, -1, -1, -1, 90, 300},
		new int[13]{(int)BLOCKS.WINTER_GIRL, 37, 43, (int)THEMES.WINTER, -1, -1, -1, -1, -1, -1, -1, 70, 300},
		new int[13]{(int)BLOCKS.INDY_EAGLE, 21, 25, (int)THEMES.JULY_4TH, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.INDY_LADY_LIBERTY, 42, 48, (int)THEMES.JULY_4TH, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.INDY_UNCLE_SAM, 73, 81, (int)THEMES.JULY_4TH, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.BEACH_DAISY, 21, 25, (int)THEMES.BEACH, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.BEACH_DUDE, 42, 48, (int)THEMES.BEACH, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.BEACH_SHARK, 73, 81, (int)THEMES.BEACH, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.HALLOWEEN_DRACULA, 73, 81, (int)THEMES.HALLOWEEN, -1, -1, -1, -1, -1, -1, -1, 120, 1000},
		new int[13]{(int)BLOCKS.HALLOWEEN_JACK, 21, 25, (int)THEMES.HALLOWEEN, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.HALLOWEEN_WICKED, 42, 48, (int)THEMES.HALLOWEEN, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.THANKS_GOBBLE, 21, 25, (int)THEMES.THANKS_GIVING, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.THANKS_WICKED, 42, 48, (int)THEMES.THANKS_GIVING, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.THANKS_KAYA, 73, 81, (int)THEMES.THANKS_GIVING, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.CHISTMAS_ELFY, 21, 25, (int)THEMES.CHRISTMAS, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.CHRISTMAS_RUDY, 73, 81, (int)THEMES.CHRISTMAS, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.CHRISTMAS_SANTA, 42, 48, (int)THEMES.CHRISTMAS, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.ARCTIC_SUQI, 21, 25, (int)THEMES.ARCTIC, -1, -1, -1, -1, -1, -1, -1, 100, 500},
		new int[13]{(int)BLOCKS.ARCTIC_UKI, 73, 81, (int)THEMES.ARCTIC, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.ARCTIC_WILLY, 42, 48, (int)THEMES.ARCTIC, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.SPRING_BOY, 15, 19, (int)THEMES.SPRING, -1, -1, -1, -1, -1, -1, -1, 90, 300},
		new int[13]{(int)BLOCKS.SPRING_GIRL, 37, 43, (int)THEMES.SPRING, -1, -1, -1, -1, -1, -1, -1, 70, 300},
		new int[13]{(int)BLOCKS.EASTER_BUNNY, 73, 81, (int)THEMES.EASTER, -1, -1, -1, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.EASTER_FLOWER, 42, 48, (int)THEMES.EASTER, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.EASTER_HUMPTY, 21, 25, (int)THEMES.EASTER, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.FARM_COW, 21, 25, (int)THEMES.FARM, -1, -1, -1, -1, -1, -1, -1, 140, 500},
		new int[13]{(int)BLOCKS.FARM_HORSE, 42, 48, (int)THEMES.FARM, -1, -1, -1, -1, -1, -1, -1, 120, 700},
		new int[13]{(int)BLOCKS.FARM_PIG, 73, 81, (int)THEMES.FARM, -1, -1, -1, -1, -1, -1, -1, 100, 1000},

		// Individual Block Parts and Time Special Blocks (time of day in seconds)
		new int[13]{(int)BLOCKS.EIGHT_BIT, -4, -1 ,-1, -1, -1, -1, -1, -1, -1, -1, 42, 2000},
		new int[13]{(int)BLOCKS.ANIME, -2, -1 ,-1, -1, -1, 4, 5, 21, 22, -1, 100, 1000},
		new int[13]{(int)BLOCKS.BABY, -2, -1 ,-1, -1, -1, 3, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.BRICK_GIRL, -3, -1, -1, 18 * 3600 + 0 * 60, 18 * 3600 + 59 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.CLEO, -2, -1 ,-1, -1, -1, 18, 20, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.DANA_SMITH, -2, -1 ,-1, -1, -1, 12, 14, 11, 39, 42, 100, 1000},
		new int[13]{(int)BLOCKS.EL_SUPREMO, -2, -1 ,-1, -1, -1, 45, 48, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.IGOR, -2, -1 ,-1, -1, -1, 15, 23, 6, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.MADAME_BRICKS, -2, -1 ,-1, -1, -1, 52, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.MC_SPECS, -2, -1 ,-1, -1, -1, 7, 47, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.MEG, -3, -1, -1, 23 * 3600 + 0 * 60, 5 * 3600 + 0 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.MEGA_BLOCK, -2, -1 ,-1, -1, -1, 51, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.MUGSY, -3, -1, -1, 14 * 3600 + 1 * 60, 17 * 3600 + 59 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.NORM_ERICSON, -3, -1, -1, 11 * 3600 + 0 * 60, 14 * 3600 + 0 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.OLD_CHAP, -3, -1, -1, 19 * 3600 + 0 * 60, 22 * 3600 + 59 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.REGGIE, -3, -1, -1, 5 * 3600 + 1 * 60, 7 * 3600 + 1 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.RILEY, -3, -1, -1, 7 * 3600 + 6 * 60, 9 * 3600 + 0 * 60, -1, -1, -1, -1, -1, 100, 2000},
		new int[13]{(int)BLOCKS.SID, -2, -1 ,-1, -1, -1, 41, -1, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.SIMPLE_SALLY, -2, -1 ,-1, -1, -1, 30, 27, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.TERABYTE, -2, -1 ,-1, -1, -1, 0, 24, -1, -1, -1, 100, 1000},
		new int[13]{(int)BLOCKS.THEODORE, -2, -1 ,-1, -1, -1, 16, 17, -1, -1, -1, 100, 1000},
		
		// Color Unlock from Base Block Panel (150)
		new int[13]{(int)BLOCKS.BASIC_BLACK, 150, 151 ,2,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_BLUE, -1, -1,-1,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_GREEN, 150, 151 ,1,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_ORANGE, 150, 151 ,0,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_PURPLE, 150, 151 ,8,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_RED, 150, 151,11,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_WHITE, 150, 151 ,3,-1, -1, -1,  -1, -1, -1,-1, 1, 500},
		new int[13]{(int)BLOCKS.BASIC_YELLOW, 150, 151, 5,-1, -1, -1,  -1, -1, -1,-1, 1, 500}

	}; // EndColorUnlock

		
	// screen positions 
	public static readonly Vector3 CAMERA_DEFAULT_POSITION = new Vector3(-HALF_SCREEN_WIDTH, 0, -10);
	
	// Tutorial
	public static int MIN_GEL_LEVEL = 0;
	/// <summary>
	/// Together with MIN_GEL_LEVEL, this gives four levels, 0 to 3 inclusive.
	/// </summary>
	public static int MAX_GEL_LEVEL = 3;

	// power_up
	public static float REWIND_SLOW_DOWN_AMOUNT = 0.3f;

	/// <summary>
	/// INVALID (-1) lies outside the valid range, and MAX (7) is the count of real power-ups 0 to
	/// 6, for use as a loop bound.
	/// </summary>
	public enum power_ups
	{
		INVALID = -1,
		RANDOM_POWERUP = 0,
		REBOUND = 1,
		RESTORE = 2,
		SLOW_DOWN = 3,
		STICKY = 4,
		HEAD_START = 5,
		REWIND = 6,
		/// <summary>
		/// Any new power-up goes before MAX so the count stays correct.
		/// </summary>
		MAX = 7,
	};

	/// <summary>
	/// MAX_STATISTICS (4) is the count of the entries before it.
	/// </summary>
	public enum STATISTICS
	{
		AVG_HEIGHT,
		AVG_STREAK,
		TOTAL_ROWS_STACKED,
		TOTAL_DROPPED_BLOCKS,
		MAX_STATISTICS
	};

	/// <summary>
	/// Read as [row, column] with seven rows and four columns. Row 3 is {7, 10, 13, 16}, so [3, 2]
	/// gives 13. Row 5 is 25 in every column, and row 6 stays at 1 until its last column jumps to
	/// 25.
	/// </summary>
	public static int[,] power_up_level_potency = new int[,]
	{
		// Note: these are listed here so we can get access the information via staic method
		// from any class, etc game statistics class, etc
		{0, 0, 0, 0},
		{1, 2, 3, 4},
		{1, 2, 3, 4},
		{7, 10, 13, 16},
		{2, 3, 4, 5},
		{25, 25, 25, 25},
        {1, 1, 1, 25}
	};

	/// <summary>
	/// Eight rows of four costs. Rows 0 to 4 share 1000/2500/4000/6500, and rows 5 and 6 share
	/// 1000/2000/2750/4000.
	/// </summary>
	public static int[,] power_up_level_costs = new int[,]
	{
		{1000, 2500, 4000, 6500},
		{1000, 2500, 4000, 6500},
		{1000, 2500, 4000, 6500},
		{1000, 2500, 4000, 6500},
		{1000, 2500, 4000, 6500},
		{1000, 2000, 2750, 4000},
		{1000, 2000, 2750, 4000},
        {4000, 6500, 6500, 6500} // no upgrades for this one just a difference in default price.
	};

	/// <summary>
	/// Single flat prices, kept apart from the per-level cost table.
	/// </summary>
	public static int REWIND_COST = 250;
	public static int HEADSTART_COST = 250;

	/// <summary>
	/// INVALID (-1) is outside the range, and MAX (9) counts the nine real values 0 to 8.
	/// </summary>
	public enum reward_type
	{
		INVALID = -1,
		NEW_HIGH_HEIGHT_SCORE = 0,
		NEW_HIGH_STREAK = 1,
		NEW_HIGH_PERFECTION = 2,
		ACHIVEMENT_UNLCOKED = 3,
		NEW_HIGH_SCORE = 4,
		PLACE_SCORE_BANNER = 5,
		BEAT_A_BANNER = 6,
        BRICKEL_UNLOCKED = 7,
        COMPLETED_MISSION = 8,

		/// <summary>
		/// New reward types go before MAX so it stays the count.
		/// </summary>
		MAX = 9,
	}
	///////////////////
	// Block Constants // 
	///////////////////	
	public enum BLOCKS
	{
		// ----------- Indy Themed -------------- //
		FALL_BOY = 0,
		/// <summary>
		/// Each value is both the row index into BLOCK_UNLOCK_PREREQUISITES and the index into
		/// BLOCK_BLINK_SPRITE_NAMES, so values must stay dense from 0 and never be renumbered.
		/// Values 0 to 31 are the blocks whose prerequisite rows name a THEMES value in column 3.
		/// </summary>
		FALL_GIRL = 1,
		SUMMER_BOY = 2,
		SUMMER_GIRL = 3,
		WINTER_BOY = 4,
		WINTER_GIRL = 5,
		INDY_EAGLE = 6,
		INDY_LADY_LIBERTY = 7,
		INDY_UNCLE_SAM = 8,
		BEACH_DAISY = 9,
		BEACH_DUDE = 10,
		BEACH_SHARK = 11,
		HALLOWEEN_DRACULA = 12,
		HALLOWEEN_JACK = 13,
		HALLOWEEN_WICKED = 14,
		THANKS_GOBBLE = 15,
		THANKS_WICKED = 16,
		THANKS_KAYA = 17,
		CHISTMAS_ELFY = 18,
		CHRISTMAS_RUDY = 19,
		CHRISTMAS_SANTA = 20,
		ARCTIC_SUQI = 21,
		ARCTIC_UKI = 22,
		ARCTIC_WILLY = 23,
		SPRING_BOY = 24,
		SPRING_GIRL = 25,
		EASTER_BUNNY = 26,
		EASTER_FLOWER = 27,
		EASTER_HUMPTY = 28,
		FARM_COW = 29,
		FARM_HORSE = 30,
		FARM_PIG = 31,
		/// <summary>
		/// Values 32 to 52 have no theme in their prerequisite rows. Instead they depend on part
		/// columns, time columns or, for EIGHT_BIT, neither.
		/// </summary>
		EIGHT_BIT = 32,
		ANIME = 33,
		BABY = 34,
		BRICK_GIRL = 35,
		CLEO = 36,
		DANA_SMITH = 37,
		EL_SUPREMO = 38,
		IGOR = 39,
		MADAME_BRICKS = 40,
		MC_SPECS = 41,
		MEG = 42,
		MEGA_BLOCK = 43,
		MUGSY = 44,
		NORM_ERICSON = 45,
		OLD_CHAP = 46,
		REGGIE = 47,
		RILEY = 48,
		SID = 49,
		SIMPLE_SALLY = 50,
		TERABYTE = 51,
		THEODORE = 52,
		// ---------- BASE BLOCKS ---------- //
		BASIC_BLACK = 53,
		/// <summary>
		/// The eight base blocks, 53 to 60. BASIC_BLUE's prerequisite row has -1 in every condition
		/// column, unlike the other seven, which name a theme.
		/// </summary>
		BASIC_BLUE = 54,
		BASIC_GREEN = 55,
		BASIC_ORANGE = 56,
		BASIC_PURPLE = 57,
		BASIC_RED = 58,
		BASIC_WHITE = 59,
		BASIC_YELLOW = 60,
		// standard ender for looping through last enum member.  
		NUM = 61
	};
 
	#endregion Static_Variables
}
