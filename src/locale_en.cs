/*
 * Supplies the English text for the game by overriding each property of locale_adt with a fixed
 * literal, so code holding a locale_adt reference gets English wording without knowing the
 * concrete class. Mission texts are built once in the constructor into a dictionary keyed by
 * mission_manager.mission_ids, and that same dictionary instance is returned on every read. The
 * array and matrix properties instead build a new array on each get, so every read allocates and
 * no caller can change what the next caller sees. The four block arrays are parallel lists of 61
 * entries, read by the same block index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Apart from the mission dictionary filled in the constructor, every member only returns a
/// literal, so an instance holds no other state and can be created at any time.
/// </summary>
public class locale_en : locale_adt
{
    //---- Private member variables ----//
    private Dictionary<mission_manager.mission_ids, string[]> m_mission_descriptions;

    //---- Constructor ----//
    public locale_en()
    {
        // The dictionary is created and filled once per instance. MISSION_DESCRIPTION hands out
        // this same object, so any caller that adds, removes or edits entries changes what every
        // later reader sees.
        m_mission_descriptions = new Dictionary<mission_manager.mission_ids, string[]>();
        // Each mission id maps to exactly three strings, one per tier, ordered from the smallest
        // target to the largest; for M_1 that is 20, then 50, then 100 rows. Dictionary.Add throws
        // ArgumentException for a key that is already present, so listing an id twice makes
        // construction of this locale fail.
        m_mission_descriptions.Add(mission_manager.mission_ids.M_1, new string[] { "Reach 20 rows high", "Reach 50 rows high", "Reach 100 rows high" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_2, new string[] { "Gain any 1 Power gel", "Gain any 3 Power gels", "Gain any 5 Power gels" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_3, new string[] { "Gain 1 Slow-Mo gel", "Gain 2 Slow-Mo gels", "Gain 3 Slow-Mo gels" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_4, new string[] { "Gain 1 Restore gel", "Gain 2 Restore gels", "Gain 3 Restore gels" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_5, new string[] { "Gain 1 Bounce gel", "Gain 2 Bounce gels", "Gain 3 Bounce gels" });
        // M_6 and M_7 mirror each other by direction, using the same targets of 3, 6 and 8 blocks.
        m_mission_descriptions.Add(mission_manager.mission_ids.M_6, new string[] { "Shift your tower 3 blocks right", "Shift your tower 6 blocks right", "Shift your tower 8 blocks right" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_7, new string[] { "Shift your tower 3 blocks left", "Shift your tower 6 blocks left", "Shift your tower 8 blocks left" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_8, new string[] { "2 Perfect Placements in a row", "3 Perfect Placements in a row", "4 Perfect Placements in a row" });
        // M_9 limits its count to the first rows of a run, while M_10 has no such limit; both use
        // 10, 30 and 50 rows as tier targets.
        m_mission_descriptions.Add(mission_manager.mission_ids.M_9, new string[] { "Stack first 10 rows with 6 blocks", "Stack first 30 rows with 6 blocks", "Stack first 50 rows with 6 blocks" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_10, new string[] { "Stack 10 rows with 1 block", "Stack 30 rows with 1 block", "Stack 50 rows with 1 block" });
        // M_11 repeats one sentence in all three tiers, so its array still has three entries and a
        // tier index that is valid for other missions also reads this one.
        m_mission_descriptions.Add(mission_manager.mission_ids.M_11, new string[] { "Use a Head Start", "Use a Head Start", "Use a Head Start" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_12, new string[] { "Second Chance above 20 rows", "Second Chance above 50 rows", "Second Chance above 70 rows" });
        m_mission_descriptions.Add(mission_manager.mission_ids.M_13, new string[] { "Gain 1 Sticky gel", "Gain 3 Sticky gels", "Gain 5 Sticky gels" });
        // Like M_11, each T_ id repeats one sentence three times. This keeps every value at length
        // three, so a tier index from 0 to 2 is valid for all ids.
        m_mission_descriptions.Add(mission_manager.mission_ids.T_1, new string[] { "Make a Perfect Placement", "Make a Perfect Placement", "Make a Perfect Placement" });
        m_mission_descriptions.Add(mission_manager.mission_ids.T_2, new string[] { "Get a Power Up gel", "Get a Power Up gel", "Get a Power Up gel" });
        m_mission_descriptions.Add(mission_manager.mission_ids.T_3, new string[] { "Discover 1 Brickel", "Discover 1 Brickel", "Discover 1 Brickel" });
        m_mission_descriptions.Add(mission_manager.mission_ids.T_4, new string[] { "Purchase a Head Start", "Purchase a Head Start", "Purchase a Head Start" });
        m_mission_descriptions.Add(mission_manager.mission_ids.T_5, new string[] { "Purchase a Second Chance", "Purchase a Second Chance", "Purchase a Second Chance" });
        // Any id not added here is absent from the dictionary: indexing with it throws
        // KeyNotFoundException, and TryGetValue returns false. A new mission id therefore needs
        // its own Add line with three strings.
        m_mission_descriptions.Add(mission_manager.mission_ids.T_6, new string[] { "Apply a Brickel Style", "Apply a Brickel Style", "Apply a Brickel Style" });

    }

    //---- Overrides ----//
    public override string BRICKLEZ { get { return "Brickelz"; } }

    /// <summary>
    /// Each override returns a fixed literal. Capitals vary from string to string (for example
    /// TOKEN and SETTINGS are upper case, SOUND is not), and the text is displayed as written, so
    /// changing the case here changes what appears on screen.
    /// </summary>
    public override string RANKING { get { return "Ranking"; } }

    public override string CHALLENGES { get { return "Challenges"; } }

    public override string SHOP { get { return "Shop"; } }

    public override string PLAY { get { return "Play Game!"; } }

    public override string TOKEN { get { return "TOKENS"; } }

    public override string THEME_PACKS { get { return "Theme Packs"; } }

    public override string SPECIAL_DEALS { get { return "Special Deals"; } }

    public override string POWER_UPS { get { return "POWER UPS"; } }

    public override string ABOUT { get { return "About"; } }

    public override string SETTINGS_CREDITS { get { return "CREDITS"; } }

    public override string SETTINGS { get { return "SETTINGS"; } }

    public override string PROFILE { get { return "PROFILE"; } }

    public override string TUTORIAL { get { return "TUTORIAL"; } }

    public override string SOUND { get { return "Sound"; } }

    public override string STATISTICS { get { return "Statistics"; } }

    /// <summary>
    /// The embedded \n splits this label over two lines wherever the text is rendered as is.
    /// </summary>
    public override string RESTORE_PURCHASES { get { return "Restore\nPurchases"; } }

    public override string MAIN_MENU_TEXT { get { return "Main Menu"; } }

    public override string RESTART_TEXT { get { return "Restart"; } }

    public override string CONTINUE_TEXT { get { return "Continue"; } }

    public override string TUTORIAL_HEAD { get { return "TUTORIAL"; } }

    public override string TUTORIAL_CONTENT { get { return "Tutorial Content Goes Here"; } }

    /// <summary>
    /// The text ends with a colon and a space, so a value appended straight after it reads as
    /// "BEST: 120".
    /// </summary>
    public override string BEST_SCORE { get { return "BEST: "; } }

    /// <summary>
    /// The property is named CUSTOMIZE but the displayed word is EDITOR; search by property name,
    /// not by the visible text, when changing this label.
    /// </summary>
    public override string CUSTOMIZE { get { return "EDITOR"; } }

    public override string LANGUAGE { get { return "Language"; } }

    public override string FACEBOOK { get { return "Facebook"; } }

    public override string GOOGLE_PLAY { get { return "Google Play"; } }

    public override string MAX { get { return "MAXED"; } }

    public override string PURCHASE_PURCHASING { get { return "Purchasing Tokens...";} }

    public override string PURCHASE_PURCHASING_DOUBLER { get { return "Purchasing Doubler..."; } }

    public override string PURCHASE_PURCHASING_NO_ADS { get { return "Purchasing Ad Remover..."; } }

    /// <summary>
    /// The space before \n is kept at the end of the first line, and the second line starts with
    /// "Please".
    /// </summary>
    public override string PURCHASE_ERROR { get { return "Error contacting store \nPlease try again later.";} }

    public override string TOKEN_DOUBLER { get { return "Token Doubler"; } }

    /// <summary>
    /// Line breaks are written into the text itself, so a longer wording has to place its own \n to
    /// fit the same layout.
    /// </summary>
    public override string TOKEN_DOUBLER_DESC { get { return "Permanent upgrade that awards double \nthe tokens during gameplay"; } }

    public override string SAVE { get { return "Save"; } }
	
    public override string ERASE { get { return "Erase Changes"; } }

    public override string SAVE_YOUR_BRICKEL { get { return "Save your Brickel?"; } }

    public override string START_OVER { get { return "Start over?";} }

	public override string BRICKELPEDIA { get { return "BRICKELPEDIA"; } }

    public override string LOST { get { return "Lost Brickel"; } }

    public override string DISCOVERED { get { return "DISCOVERED"; } }

    public override string TOKENS_TO_UNLOCK { get { return "USE TOKENS TO UNLOCK NOW!"; } }

    public override string BUY_MORE_TOKENS_DESCRIPTION { get { return "GET TOKENS"; } }

    public override string BUY_MORE_TOKENS_TITLE { get { return "NOT ENOUGH TOKENS!"; } }

    /// <summary>
    /// P1 ends with a line break and P2 starts with one, so a count placed between them sits on a
    /// line of its own. For example, P1 + 50 + P2 gives "WOW,", "YOU'VE EARNED:", "50" and
    /// "TOKENS!!!" on four lines.
    /// </summary>
    public override string DAILY_REWARD_MESSAGE_P1 { get { return "WOW,\nYOU'VE EARNED:\n"; } }

    public override string DAILY_REWARD_MESSAGE_P2 { get { return "\nTOKENS!!!"; } }

    public override string DAILY_REWARD_WIN_MESSAGE { get { return "!"; } }

    /// <summary>
    /// Returns string.Empty rather than null, so reading Length or calling string methods on this
    /// text gives an empty result instead of a NullReferenceException.
    /// </summary>
    public override string DAILY_REWARD_LOS_MESSAGE { get { return string.Empty; } }

    /// <summary>
    /// Both reminder texts are single sentences with no line breaks or format placeholders.
    /// </summary>
    public override string REMINDER_12_HR { get { return "The hunt for Brickelz continues!"; } }
    public override string REMINDER_24_HR { get { return "Win big money with the Brickelz Daily Reward!"; } }

    /// <summary>
    /// The connection strings come in title and message pairs; the messages break lines with \n,
    /// and each break follows a space that stays at the end of the line before it.
    /// </summary>
    public override string CONNECTING_TITLE { get { return "Connecting";} }

    public override string PLEASE_WAIT { get { return "Please Wait...";} }

    public override string CONNECTING_ERROR_TITLE { get { return "Uh Oh!";} }

    public override string CONNECTING_ERROR_GENERIC { get { return "Unable to connect. \nPlease try again later.";} }

    /// <summary>
    /// This message breaks over three lines, and every break keeps a trailing space on the line
    /// before it.
    /// </summary>
    public override string CONNECTING_ERROR_AUTH { get { return "Unable to connect. \nInvalid username or \npassword perhaps?";} }

    public override string CONNECTED_TITLE { get { return "Woot!"; } }

    /// <summary>
    /// The space after \n here becomes a leading space at the start of the second line.
    /// </summary>
    public override string CONNECTED_MESSAGE { get { return "Game connected \n and synced.";} }

    /// <summary>
    /// Reads CONNECTING_ERROR_TITLE through the virtual property, so a subclass that overrides the
    /// connecting title also changes this one. In this class both return "Uh Oh!".
    /// </summary>
    public override string LOGOUT_ERROR_TITLE { get { return CONNECTING_ERROR_TITLE;} }

    public override string LOGOUT_ERROR_GENERIC { get { return "Unable to logout. \nPlease try again later";} }

    public override string LOGOUT_TITLE { get { return "Logout successful."; } }

    public override string LOGOUT_MESSAGE { get { return "Hope to see you soon!"; } }

    /// <summary>
    /// Both high-score labels end with a space, so a score appended directly after them reads "HIGH
    /// SCORE: 350".
    /// </summary>
    public override string RESULTS_HIGHSCORE_TEXT { get { return "HIGH SCORE: "; } }

    public override string RESULTS_NEW_HIGHSCORE_TEXT { get { return "NEW HIGH SCORE! "; } }

    public override string RESTORE_SUCCESS { get { return "ITEMS RESTORED! "; } }

    public override string RESTORE_NONE { get { return "No restoreable items."; } }

    /// <summary>
    /// The break sits between two spaces, so the first line ends with a space and the second begins
    /// with one.
    /// </summary>
    public override string RESTORE_FAIL { get { return "Unable to restore \n items at this time."; } }

    //---- Power up descriptions ----//
    public override string SLOW_GEL { get { return "SLOW GEL"; } }

    public override string STICKY_GEL { get { return "STICKY GEL"; } }

    public override string RESTORE_GEL { get { return "RESTORE GEL"; } }

    public override string BOUNCE_GEL { get { return "BOUNCE GEL"; } }

    /// <summary>
    /// MONEY_GEL, HEAD_START and REWIND use title case, while the four gels above are in capitals.
    /// </summary>
    public override string MONEY_GEL { get { return "Money Gel"; } }

    public override string HEAD_START { get { return "Head Start"; } }

    /// <summary>
    /// The property named REWIND returns the player-facing name Second Chance, the same wording
    /// used by the M_12 and T_5 mission texts.
    /// </summary>
    public override string REWIND { get { return "Second Chance"; } }

    public override string GAUGE_REDUCTION { get { return "Gauge Reduction"; } }

    /// <summary>
    /// The gauge named here is the perfect-placement gauge that the second TUTORIAL_TEXT entry
    /// describes as filling after five placements.
    /// </summary>
    public override string GAUGE_REDUCTION_DESCRIPTION { get { return "Takes 1 less perfect\nplacement to fill the gauge!"; } }

    //---- Powerup descriptions ----//
    public override string[,] POWERUP_DESCRIPTION
    {
        // Builds a new 7 by 4 rectangular array on every read, so each caller gets its own copy
        // and repeated reads allocate each time.
        get {

            // Rows are power-ups and columns are steps. Rows 1 to 4 cover the bounce, restore,
            // slow and sticky upgrades: columns 0 to 2 each describe the change from one level to
            // the next, and column 3 is the maxed-out text, so [3,1] reads slow down 30% to 40%.
            // Rows 5 and 6 give the single, 5, 10 and 20 pack texts. A string[,] must be
            // rectangular, so every row, including row 0, keeps exactly four entries or the code
            // does not compile.
            return new string[,] { { "THIS LINE WONT EVER BE SEEN", " ", " ", " " },
                                   { "Increases the amount of\nrows you can bounce on\nfrom 1 to 2", 
                                   "Increases the amount of\nrows you can bounce on\nfrom 2 to 3", 
                                   "Increases the amount of\nrows you can bounce on\nfrom 3 to 4", 
                                   "Maxed out!" }, 
                                   
                                   { "Increases the amount of\nblocks you replenish\nfrom 1 to 2", 
                                   "Increases the amount of\nblocks you replenish\nfrom 2 to 3", 
                                   "Increases the amount of\nblocks you replenish\nfrom 3 to 4", 
                                   "Maxed out!"}, 
                                   
                                   { "Increases the amount of\nslow down from 20% to 30%", 
                                   "Increases the amount of\nslow down from 30% to 40%", 
                                   "Increases the amount of\nslow down from 40% to 50%",
                                   "Maxed out!"}, 
                                   
                                   { "Increases the amount of\nrows stuck together\nfrom 3 to 4", 
                                   "Increases the amount of\nrows stuck together\nfrom 4 to 5", 
                                   "Increases the amount of\nrows stuck together\nfrom 5 to 6",
                                   "Maxed out!"},

                                   { "Start with 25 rows", 
                                   "5-Pack!\nStart with 25 rows ", 
                                   "10-Pack!\nStart with 25 rows", 
                                   "20-Pack!\nStart with 25 rows"}, 
                                   
                                   { "Receive an extra block\nafter losing", 
                                   "5-Pack!\nReceive an extra block\nafter losing", 
                                   "10-Pack!\nReceive an extra block\nafter losing", 
                                   "20-Pack!\nReceive an extra block\nafter losing"}
                                   }; 
        }
    }


    //---- Banner text descriptions ----//
    public override string BANNER_TEXT { get { return "GREAT JOB !!!!"; } }

    public override string START_TEXT { get { return "START!"; } }

    /// <summary>
    /// Ends with a space, so a value appended directly after it reads "Score: 120".
    /// </summary>
    public override string SCORE_TEXT { get { return "Score: "; } }

    /// <summary>
    /// The unlock and uncovered banners use different wording, and each returns its own literal.
    /// </summary>
    public override string BANNER_TEXT_UNLOCK_BLOCK { get { return "Brickel Unlock!!!"; } }

    public override string BANNER_TEXT_DISCOVERED_BLOCK { get { return "Brickel Uncovered!"; } }

    /// <summary>
    /// The four GAINED banners are all capitals and contain no line breaks, unlike most of the
    /// longer texts in this class.
    /// </summary>
    public override string BOUNCE_TEXT { get { return "BOUNCE GAINED"; } }

    public override string SLOW_TEXT { get { return "SLOW GAINED"; } }

    public override string EXTEND_TEXT { get { return "EXTEND GAINED"; } }

    public override string STICKY_TEXT { get { return "STICKY GAINED"; } }

    public override string HIGHSCORE_TEXT { get { return "HIGH SCORE"; } }

    //---- Theme descriptions ----//
    public override string[,] THEME_TEXT_HEADER_AND_BODY
    {
        // Builds a new 12 by 2 array on each read. Column 0 is a theme's header and column 1 its
        // one-line body, so [4,0] is PATRIOT and [4,1] its body text. Every row needs both columns
        // for the rectangular array to compile.
        get
        {
            return new string[,] { { "FALL", "Bright red leaves on the ground" },
                                   { "SPRING", "Flowers and butterflies"},
                                   { "SUMMER", "Sunny days every day" },
                                   { "WINTER", "Its a snowy wonderland" },
                                   { "PATRIOT", "Stars and stripes for the U.S.A." },
                                   { "BEACH", "Surfs up" },
                                   { "HALLOWEEN", "A spooky, scary night" },
                                   { "TURKEY", "Turkeys beware" },
                                   { "ARCTIC", "Igloos and towering glaciers" },
                                   { "CHRISTMAS", "Merry Christmas" },
                                   { "EASTER", "Colorful eggs hidden everywhere" },
                                   { "FARM", "Haystacks and barnyard fun" } };
        }
    }

    //---- Results Strings ----//
    public override string RESULTS_FINAL_HEIGHT { get { return "Final Height"; } }

    /// <summary>
    /// Ends with a space, so an amount appended after it reads "Earned 40".
    /// </summary>
    public override string RESULTS_EARNED { get { return "Earned "; } }

    /// <summary>
    /// The results labels use a spaced " : " separator, so an appended value follows after one
    /// space, as in "Best Height : 60".
    /// </summary>
    public override string RESULTS_BEST_HEIGHT { get { return "Best Height : "; } }

    /// <summary>
    /// Ends with "x ", so appending a streak of 4 gives "Best Streak : x 4".
    /// </summary>
    public override string RESULTS_BEST_STREAK { get { return "Best Streak : x "; } }

    public override string RESULTS_BEST_TIME { get { return "Best Time : "; } }

    public override string RESULTS_NEW_HIGH { get { return "Best Time : "; } }

    public override string RESULTS_NEW_UNCLOCK { get { return "Best Time : "; } }

    //---- Tutorial Text ----//
    public override string[] TUTORIAL_TEXT
    {
        // Returns a new ten-element array on every read, one entry per tutorial step. A single \n
        // breaks a line and \n\n leaves a blank line between sentences.
        get
        {
            return new string[] { "TAP TO PLACE BEFORE\nYOUR ROW GOES\nOFF SCREEN!\n\nSTACK THOSE BRICKELZ!", 
                "THAT'S A\nPERFECT PLACEMENT!\n\nMAKING 5 WILL FILL\nYOUR GAUGE BELOW AND\nACTIVATE A POWER GEL!",
                "NEW BRICKEL\nUNLOCKED!\n\nLET'S VISIT THE\nBRICKELPEDIA!",
                "THIS IS THE\nBRICKELPEDIA!\nTAP ON YOUR\nNEW BRICKEL!",
                "SELECT THIS BRICKEL!\nDIFFERENT BRICKELZ\nWILL HELP YOU\nFIND LOST BRICKELZ!",
                "TAP ON THE\nBACK BUTTON!",
                "GREAT JOB!\nNEW BRICKELZ AWAIT\nTO BE DISCOVERED!\n\nKEEP GOING!",
                "HEAD-STARTS HELP\nYOU GO UP FASTER!\n\nLET'S TRY IT OUT!",
                "IT'S NOT OVER YET!\n\nGET A SECOND CHANCE\nAND KEEP GOING! ",
                "A DAILY REWARD\nIS WAITING FOR YOU!" };
        }
    }

    public override string[] HOW_TO_PLAY_TEXT
    {
        // Ten how-to-play pages, allocated anew on every read. The first page pads its opening
        // lines with runs of spaces that are displayed as written. The fourth page is the longest
        // at twelve lines, and the last four each cover one power gel, with the gel name framed by
        // dashes.
        get { return new string[] { "     STACK THE BRICKELZ\n    AS HIGH AS YOU CAN!\n\nTAP TO PLACE YOUR ROW.", 
                                    "BE CAREFUL!\nYOUR BRICKELZ\nCAN FALL OFF THE EDGE!\nIF YOU LOSE ALL YOUR\nBRICKELZ, ITS GAME OVER!", 
                                    "DON'T LET THEM GO\nOFF SCREEN! TRY TO GET\nPERFECT PLACEMENTS;\nSOMETHING AMAZING\nWILL HAPPEN!",
                                    "YOU ARE APPROACHING\nA DISCOVERY ZONE!\nPLACE BRICKELZ INSIDE THEM\nAND COLLECT ENOUGH PIECES\nTO UNLOCK NEW ONES!\nSOME ONLY APPEAR\nDEPENDING ON:\n-LOCATION\n-WHAT YOU WEAR\n-TIME OF DAY\n\nCOLLECT THEM ALL!!!", 
                                    "YOU'VE PERFECTLY\nALIGNED A ROW!\nTHIS GENERATES SPECIAL\nGELS THAT UNLOCK\nSPECIAL POWERS!",
                                    "THE GAUGE SHOWS\nHOW MUCH GEL YOU'VE\nCOLLECTED. ONCE YOU\nFILL THE GAUGE,\nA RANDOM POWER UP\nWILL BE OBTAINED!",
                                    "-STICKY POWER GEL-\nMAKES THE NEXT ROWS\nCOME OUT TOGETHER AND\nPREVENTS THE BRICKELZ\nFROM FALLING.", 
                                    "-BOUNCE POWER GEL-\nPLACES BUMPERS ON\nSIDES, PREVENTING THE\nBRICKELZ FROM GOING\nOFF SCREEN. SINGLE USE!",
                                    "-RESTORE POWER GEL-\nADDS BRICKELZ TO YOUR\nROW. WIDENS YOUR STACK.",
                                    "-SLOW POWER GEL-\nSLOWS DOWN THE\nSPEED AT WHICH YOUR\nROWS COME IN." }; }
    }

    public override string[] CREDITS
    {
        // Fifteen credit cards, each with a heading on its first line and names on the lines
        // below. The first entry wraps the title in escaped quotes and joins two literals with +
        // into one string, and some entries end with a trailing \n.
        get { return new string[] {"\"BRICKELZ\""+"\nby SAMPLE STUDIO\n",
                                   "EXECUTIVE PRODUCER\nJordan \"Jay\" Example",
                                   "TECHNICAL DIRECTOR\nSam Placeholder",
                                   "CREATIVE DIRECTOR\nRobin Sample",
                                   "ART DIRECTOR\nCasey Demo",
                                   "PRODUCER\nJamie Testperson",
                                   "SOFTWARE ENGINEERS\nPat \"PJ\" Doe\nChris Roe\nTaylor Poe",
                                   "SUPPORT ENGINEER\nJesse Loe\n",
                                   "ARTISTS\nKim Moe\nLee Noe",
                                   "OFFICE MANAGER\nAvery Foe",
                                   "QA SERVICES\nSample QA Co",
                                   "SOUND DESIGN\nSample Audio",
                                   "BUILT WITH\nUnity 3D",
                                   "SPECIAL THANKS\nDrew Hoe\nSky Joe\nRowan Koe\nQuincy Voe\nEllis Woe\nFinley Zoe",
                                   "In Loving Memory of\nParker B. Example"
        };
        }
    }

    public override string[] STATISTICS_TEXT
    {
        get
        {
            // Four labels, each ending in " : ", so a statistic appended after a label reads
            // "Average Height : 37".
            return new string[] { "Average Height : ", "Average Streak : ", "Total Blocks Dropped : ", "Total Rows Stacked : " };
        }
    }

    public override Dictionary<mission_manager.mission_ids, string[]> MISSION_DESCRIPTION
    {
        get
        {
            // Returns the field itself, not a copy, unlike the array properties in this class,
            // which build a new array on every read.
            return m_mission_descriptions;
        }
    }

    public override string[] BLOCK_NAMES
    {
        get
        {
            // Full display names of the 61 blocks. This array, BLOCK_SHORT_NAMES,
            // BLOCK_DESCRIPTIONS and BLOCK_HINTS each hold 61 entries in the same order, so one
            // index reads the same block in all four. A block added or removed in one must be
            // added or removed at the same position in all of them. The trailing tags are
            // free-form notes and do not always match the display name.
            return new string[] {"Carmine",          //carmine
								 "Morgan",           //morgan x
                                 "Dylan",//dylan
                                 "Hali",//hali
								 "Yukon",            //yukon
								 "Mistral",          //mistral
								 "Eagle",            //eaglz
								 "Libertine",        //libertine 
								 "Big Sam", //uncle sam
                                 "Sandy",           //sandy
                                 "Sunny",
                                 "Shark",           //shark
                                 "Brick-ousi",  //------> seasonal        //bricoi
                                 "Stingy Jack",     //stingy jack
                                 "Samantha",        //samantha
                                 "Mayflower",       //mayflower
                                 "Giles",          //giles
                                 "Winona",          //winona
                                 "Bailey",          //bailey
                                 "Rudolph",     //rudolph
                                 "Santa",           //santa
                                 "Nono",            //nono
                                 "Papa",            //papa
                                 "Frosty Frankie",          //frosty frankie
                                 "Woody",              //woody
                                 "Flora",             //flora
                                 "Harvey",             //harvey
                                 "Shasta",          //shasta
                                 "Humpty",        //humpty
                                 "Betsie",          //betsie
                                 "Boxer",           //boxer
                                 "Old Major",       //old major
                                 "Eight Bit",           //8-bit
                                 "Anime Andy",      //anime andy
                                 "Milo",             //milo
                                 "Super Sheila",             //sheila
                                 "Cleo",           //cleo
                                 "Dana Smith",         //dana
                                 "Queso Libre",        //queso
                                 "Igor",            //igor
                                 "Madame Brickz",       //madame
                                 "MC Specz",          //specz
                                 "Medusa",        //medusa
                                 "Block-a-tron",          //block
                                 "Mugsy",            //mugsy
                                 "Norm Ericson",          //norminator            
                                 "Markz",            //markz
                                 "Reggie Bricks",            //reggie
                                 "Riley",            //riley
                                 "Brick Vicious",           //vicious
                                 "Simply Sally",           //simple sally
                                 "Dr. Strange Block",         //dr.strange
                                 "Theodore Bricks",           //theo
                                 "Onyx",             //onyx
                                 "Blues",             //blues
                                 "Jelly",             //jelly
                                 "Juice",             //juice
                                 "Prince",             //big prince
                                 "Big Red",             //big red
                                 "Marshmallow",    //big marshmallow
                                 "Sunshine"   //big s

                                 };

        }
    }

    public override string[] BLOCK_SHORT_NAMES
    {
        get
        {
            // Shortened names in the same order and count as BLOCK_NAMES. A name that is short
            // enough is repeated unchanged, as at index 0 (Carmine), while index 12 shortens
            // Brick-ousi to Bk-ousi.
            return new string[] {"Carmine",          //carmine
								 "Morgan",           //morgan x
                                 "Dylan",//dylan
                                 "Hali",//hali
								 "Yukon",            //yukon
								 "Mistral",          //mistral
								 "Eagle",            //eaglz
								 "Libertine",        //libertine 
								 "Big Sam", //uncle sam
                                 "Sandy",           //sandy
                                 "Sunny",
                                 "Shark",           //shark
                                 "Bk-ousi",  //------> seasonal        //bricoi
                                 "Jack",     //stingy jack
                                 "Sam",        //samantha
                                 "May F.",       //mayflower
                                 "Giles",          //giles
                                 "Winona",          //winona
                                 "Bailey",          //bailey
                                 "Rudolph",     //rudolph
                                 "Santa",           //santa
                                 "Nono",            //nono
                                 "Papa",            //papa
                                 "Frankie",          //frosty frankie
                                 "Woody",              //woody
                                 "Flora",             //flora
                                 "Harvey",             //harvey
                                 "Shasta",          //shasta
                                 "Humpty",        //humpty
                                 "Betsie",          //betsie
                                 "Boxer",           //boxer
                                 "Major",       //old major
                                 "8 Bit",           //8-bit
                                 "Anime",      //anime andy
                                 "Milo",             //milo
                                 "Sheila",             //sheila
                                 "Cleo",           //cleo
                                 "Dana S",         //dana
                                 "Queso",        //queso
                                 "Igor",            //igor
                                 "Madame",       //madame
                                 "Specz",          //specz
                                 "Medusa",        //medusa
                                 "B-Tron",          //block
                                 "Mugsy",            //mugsy
                                 "Norm",          //norminator            
                                 "Markz",            //markz
                                 "Reggie",            //reggie
                                 "Riley",            //riley
                                 "Vicious",           //vicious
                                 "Sally",           //simple sally
                                 "Dr SB",         //dr.strange
                                 "Theo",           //theo
                                 "Onyx",             //onyx
                                 "Blues",             //blues
                                 "Jelly",             //jelly
                                 "Juice",             //juice
                                 "Prince",             //big prince
                                 "Big Red",             //big red
                                 "Mallow",    //big marshmallow
                                 "Sunshine"   //big s
                                 };
        }
    }

    public override string[] BLOCK_DESCRIPTIONS
    {
        get
        {
            // One flavour line per block, matched to BLOCK_NAMES by index. C# allows the comma
            // after the last entry and it adds no element, so the count stays 61. Many breaks are
            // written as " \n ", which leaves a trailing space on one line and a leading space on
            // the next.
            return new string[] { "Makes like a tree \n and leaves!",     //carmine
"Enjoys rolling in \n the leaves!",    //morgan
"Can't wait for camp \n to begin!",    //dylan
"Looking for a \n babysitting gig to \n pay for summer fun!",    //hali
"Prefers his flakes \n frosted!",     //yukon
"I want to ride \n my bi-icicle!",     //mistral
"'Murica! \n Heck Yeah!",    //eaglz
"The lady of your dreams!",    //libertine
"He wants you!",    //samuel
"Studies Marine \n Biology!",    //sandy
"A grommet trying \n to catch a wave!",    //sunny
"Hooks all the fish\non one liners!",    //shark

"This guy is \n a pain in \n the neck!",    //bricoi
"He really needs \n the patch!",    //stingy jack
"An ace at \n spelling!",    //samantha
"Gets stuffed \n before dinner!",    //mayflower
"Makes measurements \n in pumpkin pi.",    //crazy cammie
"Stick a feather \n in your cap!",    //winona
"Sometimes gets \n Claus-trophobic",    //bailey
"Sleighs everyone \n  with good jokes!",    //rudolph
"Keeps all his \n toys in the \n Claus-et!",    //santa
"My favorite foods \n are Iceberg-ers!",    //nono
"Keeps all his \n money in the \n snow bank!",    //papa
"Snacks on BRRRitos \n to keep warm!",     //frankie
"He looks forward \n to cheering on the \n Hometeam!",        //femi
"Has the most \n beautiful two-lips!",    //flora
"How are rabbits \n like calculators?\n\n...They Multiply!",    //harvey
"The nectar of this\nperennial attracts all \n the bees to the yard!", //daisy mae
"He was sitting on \n the wall when he fell.",    //humpty
"This mathematician \n is a true \n Cow-culator!",    //betsie
"Like a good \n Neigh-bor...",    //boxer
"His alias is: \n Chris P. Bacon!",    //old major
"He 8 it!",    //8-bit
"A master cosplayer!",    //anime andy
"Needs a babysitter!",    //milo
"No need to wonder about \n this woman!",    //wonder woman
"She rather be playing cards \n instead of reading them!",    //cleo
"An idol of \n misunderstood teens.",    //dana smith
"This lactose intolerant \n luchador enjoys queso \n fresco after a good \n bout in the squared ring!",    //queso libre
"Hitchcock inspired \n his love for \n Ornithology.",    //igor
"Creates high-end \n designer fashions!",    //madame brickz
"Leader of Run DMB, this \n rapper traded his school \n books for two turn- \n tables and a microphone.",    //mc specz
"Stares you down through \n her thick mas-SCARE-a.",    //medusa
"A discarded prototype of \n Dr. Strange Block's super \n army, vowed vengeance on \n noncybergenic Brickelz.",    //bigblock bot
"Trouble is his mistress.  \n Attempts of walking the \n straight and narrow path \n proved to be quite boring.",    //mug-u-love
"Desperate to escape rumors \n of a criminal life, he sailed \n the four corners of Brick-\n Topia, finding new lands.",    //norminator ericson
"His favorite dish \n is duck soup.",    //markz
"Came to bat when his team, \n the Bricklyn Dodgers, were \n down two strikes and two \n outs, disappointed the fans. ",    //reggie bricks
"This kid's got MOXIE! \n Mischievous encounters are \n on the beginning of \n his turbid 'tude!",    //riley
"Needs an MC \n for his next \n gig!",    //vicious
"A true flower child!",    //simple sally
"How do scientists \n party? \n \n...They Planet!",    //dr strange block
"Got rich quick \n off of play money!", //theo bricks
"Dark and mysterious!", //black
"He's got soul!", //blues
"The envy of the group!", //purple
"Sweet and tangy!", //orange
"Don't have to be rich!", //green
"Spicy!", //red
"Squishy inside!", //white
"Cheery and bright!", //yellow
 };
        }
    }

    public override string[] BLOCK_HINTS
    {
        get
        {
            // Unlock hints in the same index order. Hints that begin "You must wear:" name other
            // blocks by their display names, such as Santa, Bailey or Medusa, so renaming a block
            // in BLOCK_NAMES leaves these texts out of step unless they are changed too. The last
            // eight entries repeat the matching descriptions, except that index 53 drops the final
            // "!".
            return new string[] {"He's the Fall guy!",    //carmine
                                "Free Falling in Autumn!",    //morgan
"Summer fun fun fun!",    //dylan
"My Summer gal!",    //hali
"Walking in a \n Winter-wonderland.",    //yukon
"Loves the first \n snow of Winter.",    //mistral
"This bald bird \n loves America!",     //eaglz
"The Lady of \n  America.",    //libertine
"The ultimate politician!",    //samuel
"Her lab is surfside!",    //sandy
"Don't surf on his turf!",    //sunny
"Fish are friends!",    //shark

"I vant to suck your\nblood!",    //bricoi
"Brightens up\nthe spookiest nights!",    //stingy jack
"Bubble, boil, toil, and\ntrouble!",    //samantha
"Gobble! Gobble! Gobble!",    //mayflower
"His favorite genre is\nPlymouth Rock!",    //crazy cammie
"When there's a turkey,\nshe suspects fowl play!",    //winona
"His Boss wears Red.",    //bailey

"Red nosed reindeer.", //rudolph
"HO! HO! HO!",    //santa
"Stares at the Northern\nlights",    //nono
"Keeps money in the\nsnow bank!",    //papa
"Snacks on BRRRitos\nto keep warm!",     //frankie
"He's got Spring \n sports on his mind.",        //femi
"Loves the first \n flowers of Spring.",    //flora
"His tail needs some\neggs-ercise",    //harvey
"Petals her goods around\ntown!",    //daisy mae
"He's not eggs-actly all he's\ncracked up to be!",    //humpty
"Moo!",    //betsie
"NAY!",    //boxer
"OINK!",    //old major
"You need 42 Brickelz.",    //8-bit
"You must wear: \n Yukon, Mistral, \n Papa or Nono.",    //anime andy
"You must wear: Hali..",    //milo
"Look for her on the\nevening news!",    //wonder woman

"You must wear: \n Santa or Bailey. ", //cleo
"You must wear: \n Samantha, Brick-ousi, Igor, \n Shark or Medusa. ",    //dana smith
"You must wear: \n Norm or Riley.",    //queso libre
"You must wear: \n Mayflower, Frosty Frankie \n or Eagle. ",    //igor
"You must wear: \n Theodore Brickz.",    //madame brickz
"You must wear: \n Libertine or Reggie Brickz.",    //mc specz
"In the Midnight Hour, baby,\nshe cried...",    //medusa
"You must wear: \n Dr. Strange Block.",    //bigblock bot
"Visiting hours are\nrestricted to afternoons!",    //mug-u-love
"Lunch is his favorite snack!",    //norminator ericson
"Perfect time for Dinner \n and a Movie!",    //markz
"Wakes up and trains\nbefore the sun comes up!",    //reggie bricks
"Early to bed, early to rise!",    //riley
"You must wear: \n MC Specz",    //vicious
"You must wear: \n Boxer or Shasta.",    //simple sally
"You must wear: \n Carmine or Woody.", //dr strange block
"You must wear: \n Giles or Winona.", //theo bricks

"Dark and mysterious", //black
"He's got soul!", //blues
"The envy of the group!", //purple
"Sweet and tangy!", //orange
"Don't have to be rich!", //green
"Spicy!", //red
"Squishy inside!", //white
"Cheery and bright!", //yellow
 };
        }
    }

    /// <summary>
    /// {0} is a composite format item, so these two texts have to go through string.Format with one
    /// argument. Any literal brace added to them would have to be doubled.
    /// </summary>
    public override string FB_LEVEL_RESULT_POST_DESC { get { return "I just got a score of {0} in Brickelz! Want to give it a shot?"; } }

    public override string FB_LEVEL_RESULT_HIGHSCORE_DESC { get { return "I beat my high score! My new height is {0}. Beat that!"; } }

    public override string FB_LINK_NAME { get { return "Join me on a quest to discover all the Brickelz!"; } }

    public override string FB_LINK_CAPTION { get { return "Brickelz out now for Android and iOS."; } }

    public override string FB_LINK_IMAGE { get { return "http://studio.example/wp-content/uploads/2014/07/app_icon_500x500.png"; } }

    public override string FB_LINK_URL { get { return "https://www.facebook.com/Brickelz?fref=ts"; } }

}
