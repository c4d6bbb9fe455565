/*
 * Puts the platform social service, Facebook and the game backend behind static calls, all routed
 * through one persistent instance. init must run first: it creates that instance, picks the
 * platform's id lookup tables and starts Facebook setup. After sign-in, a bootstrap packs stored
 * progress into a backend_player and sends it to the backend. On a valid reply it overwrites the
 * stored game data with the server's values. Counters travel as differences since the last merge,
 * so the merge zeroes them. Logout records the current social identity, so a later login with
 * another account does not inherit local progress.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using Facebook;

public class game_be : MonoBehaviour 
{
    private static backend_magic backend_magician;
    private static SocialBackend social_backend;
    private static facebook_social_platform fb_timeline;

    private static Action<bool> s_fb_init_callback;
    private static Action<bool> s_fb_loadfriends_callback;

    /// <summary>
    /// Set by the authentication callback and read by LateUpdate, so the backend bootstrap runs
    /// from the frame loop instead of inside the platform's callback.
    /// </summary>
    private bool m_user_has_been_authenticated_hack = false;

    /// <summary>
    /// Player from the social backend, or from the game backend after a successful bootstrap. It
    /// stays null until the first bootstrap.
    /// </summary>
    private backend_player m_be_player;
    /// <summary>
    /// Rebuilt from stored game data by load_local_player_data on every bootstrap.
    /// </summary>
    private backend_player m_local_player;

    /// <summary>
    /// Kept on the instance so the static platform and backend callbacks can reach them. Each new
    /// authenticate, sync or logout call replaces the previous one.
    /// </summary>
    private Action<bool> m_caller_auth_callback;
    private Action<bool> m_caller_sync_callback;
    private Action<bool> m_caller_logout_callback;

    public static bool game_be_initialized = false;
    private static bool fb_initialized = false;
    private static game_be instance = null;

    /// <summary>
    /// Maps the game's achievement and leaderboard ids to platform ids. Both stay empty unless init
    /// finds Google Play or Game Center, and while empty every achievement and score call is logged
    /// and dropped.
    /// </summary>
    private static Dictionary<string, string> achievement_lookup = new Dictionary<string, string>();
    private static Dictionary<string, string> leaderboard_lookup = new Dictionary<string, string>();

    /// <summary>
    /// Names compared against SocialBackend.platform_name.
    /// </summary>
    public class social_platform
    {
        public static string gamecenter = "gamecenter";
        public static string googleplay = "googleplay";
        public static string facebook = "facebook";
        public static string gamecircle = "gamecircle";
        public static string native = "native";
        public static string unknown = "unknown";
    }

    /// <summary>
    /// Contents of a Facebook post; every field except link defaults to empty.
    /// </summary>
    public class timeline_data
    {
        public string link = "http://www.stacking-game.example";
        public string link_name = string.Empty;
        public string link_caption = string.Empty;
        public string link_description = string.Empty;
        public string picture_url = string.Empty;
        public string reference = string.Empty;
    }

    public backend_player backend_player
    {
        get { return m_be_player; }
    }

    private static timeline_data td_cache = null;

    /// <summary>
    /// Runs once; later calls only log. The instance is found in the scene or created on a new
    /// GameObject that survives scene loads. game_be_initialized is set before Facebook reports
    /// back, so fb_timeline can still be null after init returns.
    /// </summary>
    public static void init()
    {
        if (game_be_initialized)
        {
            Debug.Log("Someone tried to re-initialize game_be. Ignoring.");
            return;
        }

        if (instance == null)
        {
            instance = FindObjectOfType(typeof(game_be)) as game_be;

            if (instance == null)
            {
                GameObject game_be_object = new GameObject("game_be");
                instance = game_be_object.AddComponent<game_be>();
                DontDestroyOnLoad(game_be_object);
            }
        }
        
        backend_magician = new backend_magic();
        social_backend = new SocialBackend(social_platform.native);

        social_backend.initialize();

        if (social_backend.platform_name == social_platform.googleplay)
        {
            achievement_lookup = be_lookups.googleplay_achievements;
            leaderboard_lookup = be_lookups.googleplay_leaderboards;
        }
        else if (social_backend.platform_name == social_platform.gamecenter)
        {
            achievement_lookup = be_lookups.gamecenter_achievements;
            leaderboard_lookup = be_lookups.gamecenter_leaderboards;
        }

        // Facebook setup finishes asynchronously in fb_init_callback.
        FB.Init(new InitDelegate(fb_init_callback));

        game_be_initialized = true;
    }

    /// <summary>
    /// Stores both callbacks for this attempt. When already signed in, it bootstraps at once.
    /// Otherwise auth_callback fires from user_authenticated_callback, and the bootstrap (and with
    /// it sync_callback) follows on the next LateUpdate only if sign-in succeeded.
    /// </summary>
    public static void authenticate(Action<bool> auth_callback, Action<bool> sync_callback)
    {
        instance.m_caller_auth_callback = auth_callback;
        instance.m_caller_sync_callback = sync_callback;

        if (!authenticated())
        {
            social_backend.authenticate(user_authenticated_callback);
        }
        else
        {
            instance.bootstrap_backend_account();
        }
    }

    /// <summary>
    /// Decides whether the backend receives local progress or only the social player.
    /// </summary>
    private void bootstrap_backend_account()
    {
        load_local_player_data();

        instance.m_be_player = new backend_player();
        instance.m_be_player = social_backend.bootstrap_backend_player(instance.m_be_player);

        // Local progress is attached to the social identity in three cases: there is no stored
        // backend id, the social account matches the one recorded at the last logout, or no
        // previous account was recorded. Example: with a stored backend id, after logging out of
        // account A and signing in as B, the ids differ and both previous fields are set. So only
        // B's social player is sent, and A's local progress stays out of it.
        if (string.IsNullOrEmpty(instance.m_local_player.player_id) || 
            ((instance.m_be_player.social_id == game_manager.game_data_stored.previous_social_id && instance.m_be_player.social_platform == game_manager.game_data_stored.previous_social_platform) ||
            (game_manager.game_data_stored.previous_social_id == string.Empty || game_manager.game_data_stored.previous_social_platform == string.Empty)))
        {
            instance.m_local_player.full_name = instance.m_be_player.full_name;
            instance.m_local_player.social_id = instance.m_be_player.social_id;
            instance.m_local_player.social_platform = instance.m_be_player.social_platform;
            instance.m_local_player.friends = instance.m_be_player.friends;

            // Facebook friends are appended only when Facebook is signed in and is not itself the
            // primary platform.
            if (fb_timeline != null && is_fb_logged_in() && social_backend.platform_name != social_platform.facebook)
            {
                var fbfriends = fb_timeline.GetFriends();

                foreach (var fbf in fbfriends)
                {
                    backend_player f = new backend_player();
                    
                    f.full_name = fbf.userName;
                    f.social_id = fbf.id;
                    f.social_platform = social_platform.facebook;

                    instance.m_local_player.friends.Add(f);
                }
            }

            backend_magician.bootstrap_backend_player(instance.m_local_player, bootstrap_callback);
        }
        else
        {
            backend_magician.bootstrap_backend_player(instance.m_be_player, bootstrap_callback);
        }
    }

    /// <summary>
    /// A reply is valid only with a non-empty player_id. Then it replaces m_be_player and is
    /// written into the stored data before the sync callback gets true; otherwise the callback gets
    /// false.
    /// </summary>
    private static void bootstrap_callback(backend_player player)
    {
        if (player != null && !string.IsNullOrEmpty(player.player_id))
        {
            instance.m_be_player = player;
            merge_backend_data();

            if (instance.m_caller_sync_callback != null)
                instance.m_caller_sync_callback(true);
        }
        else
        {
            Debug.Log("Player is null. Nothing to do.");

            if (instance.m_caller_sync_callback != null)
                instance.m_caller_sync_callback(false);
        }
    }

    private static void get_player_callback(backend_player player)
    {
        if (player != null && !string.IsNullOrEmpty(player.player_id))
        {
            Debug.Log("Got player data. Merging.");

            instance.m_be_player = player;
            merge_backend_data();
        }
        else
        {
            Debug.Log("Player is null. Nothing to do.");
        }
    }

    /// <summary>
    /// Copies the backend player over the stored game data, so server values win for every field
    /// listed here.
    /// </summary>
    private static void merge_backend_data()
    {
        // The backend account id is saved only the first time; an existing one is not overwritten
        // here.
        if (string.IsNullOrEmpty(game_manager.game_data_stored.backend_account_id))
        {
            Debug.Log("Player ID saved: " + instance.m_be_player.player_id);
            game_manager.game_data_stored.backend_account_id = instance.m_be_player.player_id;
        }

        // The avatar is taken only when every part index is zero or higher. A negative index in
        // any part keeps the stored avatar.
        if (instance.m_be_player.avatar_block != null)
            if (instance.m_be_player.avatar_block.m_top_index >= 0 && instance.m_be_player.avatar_block.m_eyes_index >= 0 &&
                instance.m_be_player.avatar_block.m_mouth_index >= 0 && instance.m_be_player.avatar_block.m_bottom_index >= 0 &&
                instance.m_be_player.avatar_block.m_color_index >= 0)
            {
                game_manager.game_data_stored.avatar_block = instance.m_be_player.avatar_block; 
            }

        game_manager.game_data_stored.avatar_block_timestamp = 0;

        game_manager.game_data_stored.exp_set(instance.m_be_player.exp_points);
        game_manager.game_data_stored.number_of_gauges = instance.m_be_player.gauge_level;

        game_manager.game_data_stored.token_doubler_enabled = instance.m_be_player.token_doubler;
        game_manager.game_data_stored.no_ads_enabled = instance.m_be_player.ads_disabled;
        game_manager.game_data_stored.highest_height = instance.m_be_player.best_height;
        game_manager.game_data_stored.username = instance.m_be_player.full_name;

        game_manager.game_data_stored.purchased_themes_set(instance.m_be_player.themes_collected);
        game_manager.game_data_stored.collected_block_pieces = instance.m_be_player.collected_block_pieces.ToArray();
        game_manager.game_data_stored.unlocked_blocks = instance.m_be_player.unlocked_blocks.ToArray();

        game_manager.game_data_stored.level_up_powerup(constants.power_ups.REBOUND, true, instance.m_be_player.gel_rebound_level);
        game_manager.game_data_stored.level_up_powerup(constants.power_ups.RESTORE, true, instance.m_be_player.gel_restore_level);
        game_manager.game_data_stored.level_up_powerup(constants.power_ups.SLOW_DOWN, true, instance.m_be_player.gel_slowmo_level);
        game_manager.game_data_stored.level_up_powerup(constants.power_ups.STICKY, true, instance.m_be_player.gel_sticky_level);

        game_manager.game_data_stored.token_wallet_set(instance.m_be_player.tokens);
        game_manager.game_data_stored.powerup_set(constants.power_ups.HEAD_START, instance.m_be_player.powerup_head_start);
        game_manager.game_data_stored.powerup_set(constants.power_ups.REWIND, instance.m_be_player.powerup_time_rewind);

        // The differences went up as the local player's exp, token, head start and rewind counts,
        // and they restart at zero once server values are stored. Example: 40 tokens earned since
        // the last merge are sent as tokens = 40. The wallet is then set from the reply, and
        // be_token_difference becomes 0.
        game_manager.game_data_stored.be_exp_difference = 0;
        game_manager.game_data_stored.be_head_start_difference = 0;
        game_manager.game_data_stored.be_token_difference = 0;
        game_manager.game_data_stored.be_time_rewind_difference = 0;
    }

    /// <summary>
    /// Builds the outgoing player from stored data. Exp, tokens, head start and rewind carry only
    /// the differences since the last merge; the other fields carry current values.
    /// </summary>
    private static void load_local_player_data()
    {
        instance.m_local_player = new backend_player();

        instance.m_local_player.player_id = game_manager.game_data_stored.backend_account_id;
        instance.m_local_player.avatar_block = game_manager.game_data_stored.avatar_block;
        instance.m_local_player.avatar_level = game_manager.game_data_stored.avatar_level;
        instance.m_local_player.exp_points = game_manager.game_data_stored.be_exp_difference;
        instance.m_local_player.themes_collected = game_manager.game_data_stored.purchased_themes;

        instance.m_local_player.unlocked_blocks.AddRange(game_manager.game_data_stored.unlocked_blocks);
        instance.m_local_player.collected_block_pieces.AddRange(game_manager.game_data_stored.collected_block_pieces);
        
        instance.m_local_player.tokens = game_manager.game_data_stored.be_token_difference;
        instance.m_local_player.token_doubler = game_manager.game_data_stored.token_doubler_enabled;
        instance.m_local_player.ads_disabled = game_manager.game_data_stored.no_ads_enabled;
        instance.m_local_player.gauge_level = game_manager.game_data_stored.number_of_gauges;
        instance.m_local_player.best_height = game_manager.game_data_stored.highest_height;

        instance.m_local_player.powerup_head_start = game_manager.game_data_stored.be_head_start_difference;
        instance.m_local_player.powerup_time_rewind = game_manager.game_data_stored.be_time_rewind_difference;

        instance.m_local_player.gel_rebound_level = game_manager.game_data_stored.gel_power_level_bounce;
        instance.m_local_player.gel_restore_level = game_manager.game_data_stored.gel_power_level_restore;
        instance.m_local_player.gel_slowmo_level = game_manager.game_data_stored.gel_power_level_slowmo;
        instance.m_local_player.gel_sticky_level = game_manager.game_data_stored.gel_power_level_sticky;

        instance.m_local_player.avatar_block_timestamp = game_manager.game_data_stored.avatar_block_timestamp;

        // The Facebook id is added only when Facebook is logged in alongside a different primary
        // platform.
        if (fb_timeline != null && is_fb_logged_in() && social_backend.platform_name != social_platform.facebook)
        {
            instance.m_local_player.facebook_id = fb_timeline.GetUserId();
        }
    }

    /// <summary>
    /// Passes the result to the caller at once; the bootstrap waits for LateUpdate through the
    /// flag.
    /// </summary>
    private static void user_authenticated_callback(bool success)
    {
        instance.m_user_has_been_authenticated_hack = success;

        if (instance.m_caller_auth_callback != null)
            instance.m_caller_auth_callback(success);
    }

    /// <summary>
    /// Clears the flag before bootstrapping, so each successful sign-in triggers one bootstrap.
    /// </summary>
    private void LateUpdate()
    {
        if (m_user_has_been_authenticated_hack)
        {
            m_user_has_been_authenticated_hack = false;
            instance.bootstrap_backend_account();
        }
    }

	/// <summary>
	/// False until init has created the social backend.
	/// </summary>
	public static bool authenticated()
	{
		if (social_backend != null)
			return social_backend.authenticated;
		else 
			return false;
	}

    /// <summary>
    /// The callback gets false without a sync when the tutorial wallet is in use or when not
    /// authenticated; when not initialized it returns without calling the callback.
    /// </summary>
    public static void sync(Action<bool> callback = null)
    {
        if (game_manager.game_data_stored.m_use_tutorial_wallet)
        {
            if (callback != null)
                callback(false);
            return; 
        }

        if (!game_be_initialized)
        {
            Debug.Log("Trying to sync without initializing game_be. Ignoring.");
            return;
        }

        if (authenticated())
        {
            instance.m_caller_sync_callback = callback;
            instance.bootstrap_backend_account();
        }
        else if (callback != null)
        {
            callback(false);
        }
    }
    
    /// <summary>
    /// m_be_player must already be set. The current social account is recorded before syncing, so
    /// the next bootstrap can tell whether a different account signed in. Facebook is signed out
    /// first.
    /// </summary>
    public static void logout(Action<bool> callback)
    {
        game_manager.game_data_stored.previous_social_id = instance.m_be_player.social_id;
        game_manager.game_data_stored.previous_social_platform = instance.m_be_player.social_platform;

        if (fb_timeline != null && is_fb_initialized() && is_fb_logged_in())
        {
            fb_timeline.SignOut();
        }

        instance.m_caller_logout_callback = callback;
        // The platform logout waits for the sync callback. If sync returns without calling back
        // because game_be is not initialized, neither the logout nor the caller's callback runs.
        sync(logout_sync_callback);
    }

    /// <summary>
    /// Reports true to the caller whatever the sync result was.
    /// </summary>
    private static void logout_sync_callback(bool success)
    {
        social_backend.logout();

        if (instance.m_caller_logout_callback != null)
            instance.m_caller_logout_callback(true);
    }

    /// <summary>
    /// Null before the first bootstrap.
    /// </summary>
    public static string username()
    {
        if (instance.m_be_player != null)
            return instance.m_be_player.full_name;
        else
            return null;
    }

    /// <summary>
    /// Returns a new list, so callers can change it without altering the stored friends.
    /// </summary>
    public static List<backend_player> friends_list()
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return new List<backend_player>();
        }

        if (instance.m_be_player != null)
            return new List<backend_player>(instance.m_be_player.friends);
        else
            return new List<backend_player>();
    }

    public static void get_achievements(Action<IAchievementDescription[]> callback)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        social_backend.get_achievements_descriptions(callback);
    }

    /// <summary>
    /// Game ids are translated through the platform lookup. Unknown ids and unauthenticated calls
    /// are only logged, and the callback is not invoked.
    /// </summary>
    public static void achievement_unlocked(string achievement_id, Action<bool> callback = null)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        if (achievement_lookup.ContainsKey(achievement_id))
            social_backend.achievement_unlocked(achievement_lookup[achievement_id], callback);
        else
            Debug.Log("The achievement ID " + achievement_id + " does not exist in the lookup table. Ignoring.");
    }

    /// <summary>
    /// total_steps defaults to 0 and is passed last, after the callback, matching the platform
    /// method's argument order.
    /// </summary>
    public static void achievement_progress(string achievement_id, int steps, int total_steps = 0, Action<bool> callback = null)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        if (achievement_lookup.ContainsKey(achievement_id))
            social_backend.achievement_progress(achievement_lookup[achievement_id], steps, callback, total_steps);
        else
            Debug.Log("The achievement ID " + achievement_id + " does not exist in the lookup table. Ignoring.");
    }

    public static void get_scores(string leaderboard_id, Action<IScore[]> callback)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        if (leaderboard_lookup.ContainsKey(leaderboard_id))
            social_backend.get_scores(leaderboard_lookup[leaderboard_id], callback);
        else
            Debug.Log("The leaderboard ID " + leaderboard_id + " does not exist in the lookup table. Ignoring.");
    }

    public static void submit_score(int score, string leaderboard_id, Action<bool> callback)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        if (leaderboard_lookup.ContainsKey(leaderboard_id))
            social_backend.submit_score(score, leaderboard_lookup[leaderboard_id], callback);
        else
            Debug.Log("The leaderboard ID " + leaderboard_id + " does not exist in the lookup table. Ignoring.");
    }

    /// <summary>
    /// The sync starts right after the score submission, without waiting for the score callback.
    /// </summary>
    public static void submit_score_and_sync(int score, string leaderboard_id, Action<bool> score_callback = null, Action<bool> sync_callback = null)
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        submit_score(score, leaderboard_id, score_callback);
        sync(sync_callback);
    }

    public static void show_native_achievement_ui()
    {
        if (!authenticated())
        {
            Debug.Log("User not authenticated.");
            return;
        }

        social_backend.show_native_achievement_ui();
    }

    // FB Stuff

    public static void post_to_timeline(timeline_data td, Action<bool> callback)
    {
        // Proceeds when Facebook is initialized or the primary platform is Facebook itself. On
        // Facebook the post goes through the social platform's own instance; otherwise it goes
        // through the separate fb_timeline.
        if (!fb_initialized && social_backend != null && social_backend.platform_name != social_platform.facebook)
        {
            Debug.Log("Facebook has not been initialized; Unable to post to timeline. Ignoring.");
            return;
        }

        if (social_backend.platform_name == social_platform.facebook)
            ((facebook_social_platform)social_backend.social_platform).post_to_timeline(td, callback);
        else
            fb_timeline.post_to_timeline(td, callback);
    }

    /// <summary>
    /// Only from here on is fb_timeline available to the other Facebook calls.
    /// </summary>
    private static void fb_init_callback()
    {
        FB.PublishInstall(null);

        fb_initialized = true;
        fb_timeline = new facebook_social_platform();
    }

    /// <summary>
    /// Needs fb_init_callback to have run. The caller's callback is kept in a static field and
    /// handed to LoadFriends, so on success it reports the friend load, and on failed sign-in it
    /// gets false directly. A second call before the first finishes replaces it.
    /// </summary>
    public static void fb_authenticate(Action<bool> auth_callback, Action<bool> sync_callback = null)
    {
        s_fb_loadfriends_callback = auth_callback;
        fb_timeline.Authenticate(fb_timeline_load_friends_auth);
    }

    private static void fb_timeline_load_friends_auth(bool success)
    {
        if (success)
            fb_timeline.LoadFriends(null, s_fb_loadfriends_callback);
        else if (s_fb_loadfriends_callback != null)
            s_fb_loadfriends_callback(false);
    }

    public static void fb_timeline_load_friends(Action<bool> callback = null)
    {
        fb_timeline.LoadFriends(null, callback);
    }

    public static bool is_fb_initialized()
    {
        return fb_initialized;
    }

    public static bool is_fb_logged_in()
    {
        return FB.IsLoggedIn;
    }

    public static void fb_timeline_logout()
    {
        fb_timeline.SignOut();
    }
}
