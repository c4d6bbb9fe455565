/*
 * Maps the game's own achievement and leaderboard keys, such as "ach_lift_off" or "lb_high_score",
 * to the identifier each platform expects, with one static dictionary per platform and kind. The
 * identifier strings are private constants, so callers reach them only by looking up a game key.
 * The Google Play and Game Center achievement tables, checked entry by entry, use the same 36 keys
 * in the same order. The same key therefore works against either table. Every dictionary is built
 * once, when the class is first touched, and nothing in this class changes them afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Has only static and constant members, so there is nothing to gain from creating an instance.
/// </summary>
public class be_lookups 
{
	/// <summary>
	/// Google Play achievement identifiers. Each is used exactly once, as a value in
	/// googleplay_achievements. Being const, the text is compiled into the dictionary initializer,
	/// so editing a string here changes the looked-up value with no other step.
	/// </summary>
	private const string GP_ACH_STANDING_TALL = "<gp-achievement-id-standing-tall>";
	private const string GP_ACH_SEE_MY_HOUSE = "<gp-achievement-id-standing-tall>";
	private const string GP_ACH_LIFT_OFF = "<gp-achievement-id-lift-off>";
	private const string GP_ACH_REALLY = "<gp-achievement-id-really>";
	private const string GP_ACH_STRAIGHT_A_STUDENT = "<gp-achievement-id-straight-a-student>";
	private const string GP_ACH_RAINBOW_COLORS = "<gp-achievement-id-rainbow-colors>";
	private const string GP_ACH_WORLD_TRADE_CENTER = "<gp-achievement-id-world-trade-center>";
	private const string GP_ACH_ROYAL_CLOCK_TOWER = "<gp-achievement-id-royal-clock-tower>";
	private const string GP_ACH_SHANGHAI_TOWER = "<gp-achievement-id-shanghai-tower>";
	private const string GP_ACH_BURJ_TOWER = "<gp-achievement-id-burj-tower>";
	private const string GP_ACH_MT_EVEREST = "<gp-achievement-id-mt-everest>";
	private const string GP_ACH_TROPOSHPERE = "<gp-achievement-id-troposphere>";
	private const string GP_ACH_STRATOSHPERE = "<gp-achievement-id-stratosphere>";
	private const string GP_ACH_MESOSHPERE = "<gp-achievement-id-mesosphere>";
	private const string GP_ACH_THERMOSHPERE = "<gp-achievement-id-thermosphere>";
	private const string GP_ACH_EXOSHPERE = "<gp-achievement-id-exosphere>";
	private const string GP_ACH_OUT_OF_ORBIT = "<gp-achievement-id-out-of-orbit>";
	private const string GP_ACH_SHOULDERS_OF_GIANTS = "<gp-achievement-id-shoulders-of-giants>";
	private const string GP_ACH_GURARDIAN_ANGEL = "<gp-achievement-id-guardian-angel>";
	private const string GP_ACH_COME_BACK_KING = "<gp-achievement-id-come-back-king>";
	private const string GP_ACH_STICKY_SITUATION = "<gp-achievement-id-sticky-situation>";
	private const string GP_ACH_SLOW_MOTION = "<gp-achievement-id-slow-motion>";
	private const string GP_ACH_ON_THE_REBOUND = "<gp-achievement-id-on-the-rebound>";
	private const string GP_ACH_SCROOGE_MCBRICK = "<gp-achievement-id-scrooge-mcbrick>";
	private const string GP_ACH_SOCIAL_BUTTERFLY = "<gp-achievement-id-social-butterfly>";
	private const string GP_ACH_FASHIONISTA = "<gp-achievement-id-fashionista>";
	private const string GP_ACH_JUNIOR_CHEMIST = "<gp-achievement-id-junior-chemist>";
	private const string GP_ACH_MAD_SCIENTIST = "<gp-achievement-id-mad-scientist>";
	private const string GP_ACH_WELCOME_TO_JUNGLE = "<gp-achievement-id-welcome-to-jungle>";
	private const string GP_ACH_GIRL_POWER = "<gp-achievement-id-girl-power>";
	private const string GP_ACH_BOYS_CLUB = "<gp-achievement-id-boys-club>";
	private const string GP_ACH_GREEN_WITH_ENVY = "<gp-achievement-id-green-with-envy>";
	private const string GP_ACH_COOL_KIDS = "<gp-achievement-id-cool-kids>";
	private const string GP_ACH_4_EYES = "<gp-achievement-id-4-eyes>";
	private const string GP_ACH_DIVERSITY = "<gp-achievement-id-diversity>";
	private const string GP_ACH_BRICKELZ_MASTER = "<gp-achievement-id-brickelz-master>";

	/// <summary>
	/// Game Center achievement codes, kept as strings so leading zeros survive; parsing one as a
	/// number would give 0 for "000" and no longer equal it. The 36 codes cover "000" to "035",
	/// each used once. They are not in declaration order: STRAIGHT_A_STUDENT is "024" while
	/// RAINBOW_COLORS is "019". Check each against its own name rather than assuming they run in
	/// sequence.
	/// </summary>
	private const string GC_ACH_STANDING_TALL = "000";
	private const string GC_ACH_SEE_MY_HOUSE = "001";
	private const string GC_ACH_LIFT_OFF = "002";
	private const string GC_ACH_REALLY = "003";
	private const string GC_ACH_STRAIGHT_A_STUDENT = "024";
	private const string GC_ACH_RAINBOW_COLORS = "019";
	private const string GC_ACH_WORLD_TRADE_CENTER = "006";
	private const string GC_ACH_ROYAL_CLOCK_TOWER = "007";
	private const string GC_ACH_SHANGHAI_TOWER = "008";
	private const string GC_ACH_BURJ_TOWER = "009";
	private const string GC_ACH_MT_EVEREST = "010";
	private const string GC_ACH_TROPOSHPERE = "011";
	private const string GC_ACH_STRATOSHPERE = "012";
	private const string GC_ACH_MESOSHPERE = "013";
	private const string GC_ACH_THERMOSHPERE = "014";
	private const string GC_ACH_EXOSHPERE = "015";
	private const string GC_ACH_OUT_OF_ORBIT = "016";
	private const string GC_ACH_SHOULDERS_OF_GIANTS = "017";
	private const string GC_ACH_GURARDIAN_ANGEL = "018";
	private const string GC_ACH_COME_BACK_KING = "020";
	private const string GC_ACH_STICKY_SITUATION = "023";
	private const string GC_ACH_SLOW_MOTION = "021";
	private const string GC_ACH_ON_THE_REBOUND = "022";
	private const string GC_ACH_SCROOGE_MCBRICK = "025";
	private const string GC_ACH_SOCIAL_BUTTERFLY = "026";
	private const string GC_ACH_FASHIONISTA = "027";
	private const string GC_ACH_JUNIOR_CHEMIST = "004";
	private const string GC_ACH_MAD_SCIENTIST = "005";
	private const string GC_ACH_WELCOME_TO_JUNGLE = "029";
	private const string GC_ACH_GIRL_POWER = "030";
	private const string GC_ACH_BOYS_CLUB = "031";
	private const string GC_ACH_GREEN_WITH_ENVY = "032";
	private const string GC_ACH_COOL_KIDS = "033";
	private const string GC_ACH_4_EYES = "034";
	private const string GC_ACH_DIVERSITY = "035";
	private const string GC_ACH_BRICKELZ_MASTER = "028";

	private const string FB_ACH_STANDING_TALL = "http://achievements.example/game/ach1.html";

	/// <summary>
	/// Game key to Google Play identifier. The collection initializer calls Add for each pair, so a
	/// repeated key would throw while the class initializes, and every later use of be_lookups
	/// would then fail with TypeInitializationException. Keys compare ordinally and
	/// case-sensitively, so they must be passed exactly as spelled here. The indexer throws
	/// KeyNotFoundException for a key not listed, while TryGetValue returns false instead.
	/// </summary>
	public static readonly Dictionary<string, string> googleplay_achievements = new Dictionary<string, string>()
	{
		{"ach_standing_tall", GP_ACH_STANDING_TALL},
		{"ach_see_house", GP_ACH_SEE_MY_HOUSE},
		{"ach_lift_off", GP_ACH_LIFT_OFF},
		{"ach_really", GP_ACH_REALLY},
		{"ach_staright_a_student", GP_ACH_STRAIGHT_A_STUDENT},
		{"ach_rainbow_colors", GP_ACH_RAINBOW_COLORS},
		{"ach_world_trade_center", GP_ACH_WORLD_TRADE_CENTER},
		{"ach_royal_clock_tower", GP_ACH_ROYAL_CLOCK_TOWER},
		{"ach_shanghai_tower", GP_ACH_SHANGHAI_TOWER},
		{"ach_burj_tower", GP_ACH_BURJ_TOWER},
		{"ach_my_everest", GP_ACH_MT_EVEREST},
		{"ach_troposphere", GP_ACH_TROPOSHPERE},
		{"ach_stratosphere", GP_ACH_STRATOSHPERE},
		{"ach_mesosphere", GP_ACH_MESOSHPERE},
		{"ach_theremosphere", GP_ACH_THERMOSHPERE},
		{"ach_exosphere", GP_ACH_EXOSHPERE},
		{"ach_out_of_orbit", GP_ACH_OUT_OF_ORBIT},
		{"ach_shoulders_of_giants", GP_ACH_SHOULDERS_OF_GIANTS},
		{"ach_guardian_angel", GP_ACH_GURARDIAN_ANGEL},
		{"ach_come_back_king", GP_ACH_COME_BACK_KING},
		{"ach_sticky_situation", GP_ACH_STICKY_SITUATION},
		{"ach_slow_motion", GP_ACH_SLOW_MOTION},
		{"ach_on_the_rebound", GP_ACH_ON_THE_REBOUND},
		{"ach_scrooge_mcbrick", GP_ACH_SCROOGE_MCBRICK},
		{"ach_social_butterfly", GP_ACH_SOCIAL_BUTTERFLY},
		{"ach_fashionista", GP_ACH_FASHIONISTA},
		{"ach_junior_chemist", GP_ACH_JUNIOR_CHEMIST},
		{"ach_mad_scientist", GP_ACH_MAD_SCIENTIST},
		{"acd_welcom_to_jungle", GP_ACH_WELCOME_TO_JUNGLE},
		{"acd_girl_power", GP_ACH_GIRL_POWER},
		{"acd_boys_club", GP_ACH_BOYS_CLUB},
		{"acd_green_with_envy", GP_ACH_GREEN_WITH_ENVY},
		{"acd_cool_kids", GP_ACH_COOL_KIDS},
		{"acd_4_eyes", GP_ACH_4_EYES},
		{"acd_diversity", GP_ACH_DIVERSITY},
		{"acd_brickel_master", GP_ACH_BRICKELZ_MASTER},
	};

	/// <summary>
	/// Uses the same keys as googleplay_achievements but maps them to the Game Center codes above.
	/// readonly only stops the field being replaced. Any code can still Add, Remove or overwrite
	/// entries, and every reader sees that change, because all of them share this one instance.
	/// </summary>
	public static readonly Dictionary<string, string> gamecenter_achievements = new Dictionary<string, string>()
	{
		{"ach_standing_tall", GC_ACH_STANDING_TALL},
		{"ach_see_house", GC_ACH_SEE_MY_HOUSE},
		{"ach_lift_off", GC_ACH_LIFT_OFF},
		{"ach_really", GC_ACH_REALLY},
		{"ach_staright_a_student", GC_ACH_STRAIGHT_A_STUDENT},
		{"ach_rainbow_colors", GC_ACH_RAINBOW_COLORS},
		{"ach_world_trade_center", GC_ACH_WORLD_TRADE_CENTER},
		{"ach_royal_clock_tower", GC_ACH_ROYAL_CLOCK_TOWER},
		{"ach_shanghai_tower", GC_ACH_SHANGHAI_TOWER},
		{"ach_burj_tower", GC_ACH_BURJ_TOWER},
		{"ach_my_everest", GC_ACH_MT_EVEREST},
		{"ach_troposphere", GC_ACH_TROPOSHPERE},
		{"ach_stratosphere", GC_ACH_STRATOSHPERE},
		{"ach_mesosphere", GC_ACH_MESOSHPERE},
		{"ach_theremosphere", GC_ACH_THERMOSHPERE},
		{"ach_exosphere", GC_ACH_EXOSHPERE},
		{"ach_out_of_orbit", GC_ACH_OUT_OF_ORBIT},
		{"ach_shoulders_of_giants", GC_ACH_SHOULDERS_OF_GIANTS},
		{"ach_guardian_angel", GC_ACH_GURARDIAN_ANGEL},
		{"ach_come_back_king", GC_ACH_COME_BACK_KING},
		{"ach_sticky_situation", GC_ACH_STICKY_SITUATION},
		{"ach_slow_motion", GC_ACH_SLOW_MOTION},
		{"ach_on_the_rebound", GC_ACH_ON_THE_REBOUND},
		{"ach_scrooge_mcbrick", GC_ACH_SCROOGE_MCBRICK},
		{"ach_social_butterfly", GC_ACH_SOCIAL_BUTTERFLY},
		{"ach_fashionista", GC_ACH_FASHIONISTA},
		{"ach_junior_chemist", GC_ACH_JUNIOR_CHEMIST},
		{"ach_mad_scientist", GC_ACH_MAD_SCIENTIST},
		{"acd_welcom_to_jungle", GC_ACH_WELCOME_TO_JUNGLE},
		{"acd_girl_power", GC_ACH_GIRL_POWER},
		{"acd_boys_club", GC_ACH_BOYS_CLUB},
		{"acd_green_with_envy", GC_ACH_GREEN_WITH_ENVY},
		{"acd_cool_kids", GC_ACH_COOL_KIDS},
		{"acd_4_eyes", GC_ACH_4_EYES},
		{"acd_diversity", GC_ACH_DIVERSITY},
		{"acd_brickel_master", GC_ACH_BRICKELZ_MASTER},
	};

	/// <summary>
	/// Holds a single entry whose key matches none of the achievement keys in the other two tables.
	/// Indexing it with one of those keys throws KeyNotFoundException, so TryGetValue is the way to
	/// read it without an exception.
	/// </summary>
	public static readonly Dictionary<string, string> facebook_achievements = new Dictionary<string, string>()
	{
		{"NOT IMPLEMENTED", "MOVE ALONG"}
	};

	/// <summary>
	/// Leaderboard identifiers, one per platform, each reached only through the matching
	/// leaderboard dictionary below.
	/// </summary>
	private const string GP_LB_HIGH_SCORE = "<gp-leaderboard-id-high-score>";

	private const string GC_LB_HIGH_SCORE = "gc_high_score";

	private const string FB_LB_NO_NAME = "fb_lb_no_name";

	/// <summary>
	/// All three leaderboard tables use the single key "lb_high_score", so a caller can pick the
	/// table by platform and keep the key unchanged.
	/// </summary>
	public static readonly Dictionary<string, string> googleplay_leaderboards = new Dictionary<string, string>()
	{
		{"lb_high_score", GP_LB_HIGH_SCORE},
	};

	/// <summary>
	/// Leaderboards are kept in tables separate from achievements, so a leaderboard key never
	/// resolves in an achievement table and the reverse.
	/// </summary>
	public static readonly Dictionary<string, string> gamecenter_leaderboards = new Dictionary<string, string>()
	{
		{"lb_high_score", GC_LB_HIGH_SCORE},
	};

	/// <summary>
	/// The Facebook table also answers "lb_high_score", returning the value of FB_LB_NO_NAME.
	/// </summary>
	public static readonly Dictionary<string, string> facebook_leaderboards = new Dictionary<string, string>()
	{
		{"lb_high_score", FB_LB_NO_NAME},
	};
}
