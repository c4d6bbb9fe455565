/*
 * Tests backend sign-in, syncing, sign-out, score and achievement reports, Facebook, the
 * leaderboard and the profile against a local BackendServer. xUnit makes a new instance for every
 * test, so each test gets its own server, started in the constructor and stopped in Dispose. A
 * typical test builds the scene with SocialWorld.scene on the server's URL, places a button at
 * SocialWorld.low or centre and taps it. Backend replies come back over later frames, so results
 * are polled with SocialWorld.wait before game_data, dialog texts, Debug.log or the Social and FB
 * test hooks are checked. Timeout tests instead point the scene at a listener that accepts
 * connections and never answers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SocialTests : IDisposable
{
    /// <summary>
    /// One server per test instance, so no player stored by one test reaches another.
    /// </summary>
    readonly BackendServer m_server = new BackendServer();

    public SocialTests() { m_server.Start(); }

    public void Dispose() { m_server.Stop(); }

    static game_data data { get { return game_manager.game_data_stored; } }

    /// <summary>
    /// The live copy of menu prefab 21, found by its clone name; null while that menu is not open.
    /// </summary>
    static GameObject dialog() { return GameObject.Find(GameWorld.menu_prefabs[21].name + "(Clone)"); }

    /// <summary>
    /// Reads game_be's private static fb_timeline field through reflection.
    /// </summary>
    static facebook_social_platform fb_timeline() { return (facebook_social_platform)typeof(game_be).GetField("fb_timeline", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }

    /// <summary>
    /// Returns false while no dialog is open, so it can be polled with wait until the reply
    /// arrives.
    /// </summary>
    static bool dialog_says(string title) { return dialog() != null && SocialWorld.text(dialog(), 0) == title; }

    [Fact]
    public void the_social_button_signs_in_and_syncs_the_account()
    {
        menu_manager manager = SocialWorld.scene(m_server.Url);
        // 40 tokens are earned locally before signing in; after the sync the wallet still holds 40
        // and be_token_difference is back to 0.
        data.token_wallet += 40;
        SocialWorld.button<button_menu_social>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

        // The state changes at the tap, while the connected texts only appear after the backend
        // replies, hence the wait.
        Assert.Equal((int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG, manager.m_current_state);
        Assert.True(SocialWorld.wait(() => dialog_says(game_manager.locale.CONNECTED_TITLE)));
        Assert.Equal(game_manager.locale.CONNECTED_MESSAGE, SocialWorld.text(dialog(), 1));
        Assert.True(game_be.authenticated());
        Assert.False(string.IsNullOrEmpty(data.backend_account_id));
        Assert.Equal("Local Player", data.username);
        Assert.Equal(40, data.token_wallet);
        Assert.Equal(0, data.be_token_difference);
    }

    [Fact]
    public void the_social_button_signs_out_after_a_sync()
    {
        SocialWorld.scene(m_server.Url);
        SocialWorld.button<button_menu_social>(SocialWorld.low);
        SocialWorld.tap(SocialWorld.low);
        SocialWorld.wait(() => dialog_says(game_manager.locale.CONNECTED_TITLE));
        SocialWorld.tap(SocialWorld.centre);
        // 5 tokens earned after the first sync; signing out syncs them, leaving
        // be_token_difference at 0 and recording the previous social id and platform.
        data.token_wallet += 5;

        SocialWorld.tap(SocialWorld.low);

        Assert.True(SocialWorld.wait(() => dialog_says(game_manager.locale.LOGOUT_TITLE)));
        Assert.False(game_be.authenticated());
        Assert.Equal(0, data.be_token_difference);
        Assert.Equal("local-player", data.previous_social_id);
        Assert.Equal(game_be.social_platform.googleplay, data.previous_social_platform);
    }

    [Fact]
    public void a_purchase_syncs_the_account()
    {
        SocialWorld.scene(m_server.Url);
        // 3000 tokens cover the first gel level's 1000, leaving 2000.
        data.token_wallet = 3000;
        SocialWorld.sign_in();
        GameObject box = new GameObject("power_up_dialogue_box");
        power_up_dialogue_box box_script = box.AddComponent<power_up_dialogue_box>();
        // The box only needs m_shop_board here; the tap buys the level directly.
        box_script.m_shop_board = box.transform;
        SocialWorld.button<button_shop_acquire_or_level_powerups>(SocialWorld.centre, b =>
        {
            b.m_powerup_type = constants.power_ups.REBOUND;
            b.m_is_power_up_gell = true;
            b.m_text_cost = b.gameObject.AddComponent<TextMesh>();
            b.m_powerup_sprites = new System.Collections.Generic.List<SpriteRenderer>();
            b.m_confirmation_box_script = box_script;
        });

        SocialWorld.tap(SocialWorld.centre);

        Assert.Equal(1, data.gel_power_level_bounce);
        Assert.True(SocialWorld.wait(() => data.be_token_difference == 0));
        Assert.Equal(2000, data.token_wallet);
        // The level is checked again after the sync so that the backend's reply is shown not to
        // undo it.
        Assert.Equal(1, data.gel_power_level_bounce);
    }

    [Fact]
    public void the_social_button_signs_out_while_the_tutorial_wallet_is_in_use()
    {
        SocialWorld.scene(m_server.Url);
        SocialWorld.sign_in();
        // The flag is set after sign-in, just before the sign-out tap.
        data.m_use_tutorial_wallet = true;
        SocialWorld.button<button_menu_social>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

        Assert.True(SocialWorld.wait(() => dialog_says(game_manager.locale.LOGOUT_TITLE)));
        Assert.False(game_be.authenticated());
    }

    [Fact]
    public void the_timeout_of_a_finished_request_leaves_the_next_request_alone()
    {
        SocialWorld.scene(m_server.Url);
        SocialWorld.sign_in();
        // Taken here as the moment the sign-in request's timeout falls due, 7 seconds after it.
        float first_timeout = Time.realtimeSinceStartup + 7f;
        EngineDriver.RunFrames(60);
        data.token_wallet += 5;
        // Another client keeps the backend busy with a post whose body comes late, so the sync waits.
        using (TcpClient busy = new TcpClient("127.0.0.1", m_server.Port))
        {
            // A raw POST whose header announces a 2-byte body while the body is held back, so the
            // server stays busy with it; the sleep gives it time to accept the connection.
            byte[] head = Encoding.ASCII.GetBytes("POST /players/ HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Length: 2\r\n\r\n");
            busy.GetStream().Write(head, 0, head.Length);
            Thread.Sleep(100);
            game_be.sync();
            // Frames run until past that timeout, while the queued sync still waits, at most 600
            // frames.
            EngineDriver.RunUntil(() => Time.realtimeSinceStartup > first_timeout + 0.1f, 600);
            // Sending the 2-byte body frees the server, which then answers the waiting sync.
            busy.GetStream().Write(Encoding.ASCII.GetBytes("{}"), 0, 2);

            Assert.True(SocialWorld.wait(() => data.be_token_difference == 0));
        }
        // Had the finished sign-in request's timeout acted on the sync, this message would be in
        // the log.
        Assert.DoesNotContain("Sever has timed out.", Debug.log);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void the_score_at_game_over_is_reported_and_synced_only_when_signed_in(bool signed_in)
    {
        SocialWorld.scene(m_server.Url);
        if (signed_in) SocialWorld.sign_in();
        data.token_wallet += 7;
        data.current_height = 42;
        // Cleared so the log check below sees only what this submit writes.
        Debug.log.Clear();

        game_be.submit_score_and_sync(data.current_height, "lb_high_score");

        // Signed out, the difference never returns to 0, so this wait runs out its 200 frames and
        // its result is not checked.
        SocialWorld.wait(() => data.be_token_difference == 0, 200);
        long reported = 0;
        // Reads back the leaderboard mapped for "lb_high_score"; reported stays 0 when no score
        // was stored.
        Social.LoadScores(be_lookups.googleplay_leaderboards["lb_high_score"], s => reported = s.Length > 0 ? s[0].value : 0);
        Assert.Equal(signed_in ? 42 : 0, reported);
        Assert.Equal(signed_in ? 0 : 7, data.be_token_difference);
        Assert.Equal(signed_in, Debug.log.Exists(l => l.Contains("Processing next request.")));
    }

    [Theory]
    [InlineData("local-player", 99)]
    [InlineData("", 99)]
    [InlineData("someone-else", 0)]
    public void the_local_progress_is_sent_only_to_the_account_it_was_made_on(string previous_id, int best_height)
    {
        SocialWorld.scene(m_server.Url);
        data.backend_account_id = "id-1";
        data.previous_social_id = previous_id;
        data.previous_social_platform = game_be.social_platform.googleplay;
        data.highest_height = 99;

        SocialWorld.sign_in();

        Assert.Equal(best_height, data.highest_height);
        Assert.Equal("id-1", data.backend_account_id);
    }

    [Fact]
    public void a_reply_without_a_player_gives_the_error_dialog()
    {
        // The posts go to an unknown path, which the backend answers with an error object, not a player.
        SocialWorld.scene(m_server.Url + "unknown?");
        SocialWorld.button<button_menu_social>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

        // Up to 300 frames for the error reply to arrive.
        Assert.True(SocialWorld.wait(() => dialog_says(game_manager.locale.CONNECTING_ERROR_TITLE), 300));
        Assert.Equal(game_manager.locale.CONNECTING_ERROR_GENERIC, SocialWorld.text(dialog(), 1));
        Assert.Contains("Error: Failed to convert JSON into backend_player.", Debug.log);
        Assert.Equal("", data.backend_account_id);
    }

    /// <summary>
    /// Runs a test on the Blocks scene with a backend that accepts the connection and never answers
    /// (nothing listening would fail at once), the social button tapped; the listener stops after.
    /// </summary>
    static void on_a_silent_backend_after_the_social_button(Action<menu_manager> run)
    {
        // Port 0 lets the system pick a free port; the finally block stops the listener even when
        // an assertion inside run fails.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            menu_manager manager = SocialWorld.scene("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            SocialWorld.button<button_menu_social>(SocialWorld.low);
            SocialWorld.tap(SocialWorld.low);
            run(manager);
        }
        finally { silent.Stop(); }
    }

    [Fact]
    public void a_request_without_an_answer_times_out_into_the_error_dialog()
    {
        on_a_silent_backend_after_the_social_button(manager =>
        {
            // After 400 frames the dialog still reads CONNECTING_TITLE, and after 30 more it shows
            // the error, so the timeout falls between the two checks.
            EngineDriver.RunFrames(400);
            Assert.Equal(game_manager.locale.CONNECTING_TITLE, SocialWorld.text(dialog(), 0));

            EngineDriver.RunFrames(30);

            Assert.Equal(game_manager.locale.CONNECTING_ERROR_TITLE, SocialWorld.text(dialog(), 0));
            Assert.Equal(game_manager.locale.CONNECTING_ERROR_GENERIC, SocialWorld.text(dialog(), 1));
            Assert.Equal("", data.backend_account_id);
        });
    }

    [Fact]
    public void the_back_key_leaves_the_waiting_dialog_and_its_timeout_passes_quietly()
    {
        on_a_silent_backend_after_the_social_button(manager =>
        {
            // Escape right after the tap leaves the dialog, and 430 frames run past the point
            // where the timeout fired in the test above.
            EngineDriver.PressKey(KeyCode.Escape);
            EngineDriver.RunFrames(430);

            Assert.Null(dialog());
            Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
            Assert.Empty(GameplayWorld.exceptions());
        });
    }

    [Fact]
    public void the_facebook_button_connects_and_disconnects()
    {
        SocialWorld.scene(m_server.Url);
        // A test friend is added before the tap, so the friend list read afterwards holds exactly
        // that one entry.
        FB.TestAddFriend("fb-ann", "Ann");
        SocialWorld.button<button_menu_facebook>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

        Assert.True(dialog_says(game_manager.locale.CONNECTED_TITLE));
        facebook_social_platform fb = fb_timeline();
        Assert.Equal("Local User", fb.GetUserDisplayName());
        Assert.Equal("Ann", Assert.Single(fb.GetFriends()).userName);
        SocialWorld.tap(SocialWorld.centre);
        SocialWorld.tap(SocialWorld.low);
        Assert.True(dialog_says(game_manager.locale.LOGOUT_TITLE));
        Assert.False(game_be.is_fb_logged_in());
    }

    [Fact]
    public void facebook_sign_in_on_a_session_already_open_reads_the_profile()
    {
        SocialWorld.scene(m_server.Url);
        // The session is opened first, so fb_authenticate finds it already logged in and calls
        // back before it returns, as the check right after it needs.
        FB.Login("user_friends", null);
        bool signed_in = false;

        game_be.fb_authenticate(ok => signed_in = ok);

        Assert.True(signed_in);
        facebook_social_platform fb = fb_timeline();
        Assert.Equal("Local User", fb.GetUserDisplayName());
        Assert.Equal("local-user", fb.GetUserId());
    }

    [Theory]
    [InlineData(30, 30, true)]
    [InlineData(29, 30, false)]
    public void the_results_button_posts_the_round_or_the_new_best_to_facebook_and_reports_its_achievement(int height, int best, bool new_best)
    {
        SocialWorld.scene(m_server.Url);
        SocialWorld.sign_in();
        data.current_height = height;
        data.highest_height = best;
        SocialWorld.button<button_menu_facebook_results>(SocialWorld.centre);

        SocialWorld.tap(SocialWorld.centre);

        FB.TestFeedPost post = Assert.Single(FB.TestFeedPosts);
        Assert.Equal(game_manager.locale.FB_LINK_URL, post.Link);
        Assert.Equal(game_manager.locale.FB_LINK_NAME, post.LinkName);
        Assert.Equal(game_manager.locale.FB_LINK_CAPTION, post.LinkCaption);
        Assert.Equal(game_manager.locale.FB_LINK_IMAGE, post.Picture);
        Assert.Equal(new_best ? string.Format(game_manager.locale.FB_LEVEL_RESULT_HIGHSCORE_DESC, best)
            : string.Format(game_manager.locale.FB_LEVEL_RESULT_POST_DESC, height), post.LinkDescription);
        IAchievement[] reported = null;
        Social.LoadAchievements(a => reported = a);
        // The Facebook post also reports an achievement at 100 percent.
        Assert.Contains(reported, a => a.id == "<gp-achievement-id-social-butterfly>" && a.percentCompleted == 100.0);
    }

    [Fact]
    public void achievements_are_reported_to_the_platform_under_its_ids()
    {
        SocialWorld.scene(m_server.Url);
        SocialWorld.sign_in();

        game_be.achievement_unlocked(constants.ACH_4_EYES);
        // An unlock is reported at 100 percent, while progress of 1 in 10 is reported as one
        // increment step.
        game_be.achievement_progress("ach_fashionista", 1, 10);

        IAchievement[] reported = null;
        Social.LoadAchievements(a => reported = a);
        Assert.Contains(reported, a => a.id == "<gp-achievement-id-4-eyes>" && a.percentCompleted == 100.0);
        Assert.Equal(1, GooglePlayGames.PlayGamesPlatform.TestGetIncrementSteps("<gp-achievement-id-fashionista>"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void the_achievements_button_shows_the_platform_achievements_only_when_signed_in(bool signed_in)
    {
        SocialWorld.scene(m_server.Url);
        if (signed_in) SocialWorld.sign_in();
        SocialWorld.button<button_native_achievements_ui>(SocialWorld.centre);

        SocialWorld.tap(SocialWorld.centre);

        // The achievements UI is asked for only when signed in, which the log line shows.
        Assert.Equal(signed_in, Debug.log.Exists(l => l.Contains("ShowAchievementsUI")));
    }

    [Fact]
    public void the_game_circle_button_starts_the_client_on_an_amazon_device()
    {
        // The device model is set only for this block, so that the game sees a device of that
        // model.
        SocialWorld.with_env("UNITY_DEVICE_MODEL", "Amazon KFTT", () =>
        {
            SocialWorld.scene(m_server.Url);
            SocialWorld.button<button_menu_game_cirlce>(SocialWorld.centre);

            SocialWorld.tap(SocialWorld.centre);
        });

        // The client starts up and its not-ready handler runs, but the achievements overlay is not
        // shown.
        Assert.Contains("AGC @@@@ STARTING UP ~~", Debug.log);
        Assert.Contains(Debug.log, l => l.StartsWith("AGC @@@@ serviceNotReadyHandler"));
        Assert.DoesNotContain("AGC @@@@ ShowAchievementsOverlay ~~", Debug.log);
    }

    [Fact]
    public void the_leaderboard_button_opens_the_leaderboard()
    {
        menu_manager manager = SocialWorld.scene(m_server.Url);
        SocialWorld.button<button_leaderboard>(SocialWorld.centre);

        SocialWorld.tap(SocialWorld.centre);

        Assert.Equal((int)constants.MENU_STATES.LEADERBOARD, manager.m_current_state);
        Assert.NotNull(GameObject.Find(GameWorld.menu_prefabs[9].name + "(Clone)"));
    }

    [Fact]
    public void the_profile_lists_the_friends_by_best_height_padded_with_named_players()
    {
        // A player linked to the test friend is stored before the scene is built, with best height
        // 90 and an avatar whose eye index 4 is checked below.
        SocialWorld.store_player(m_server, "{\"social_id\":\"fb-ann\",\"social_platform\":\"facebook\",\"full_name\":\"Ann\",\"best_height\":90," +
            "\"collected_block_pieces\":[70,0,1],\"avatar_block\":{\"color\":1,\"mouth\":2,\"top\":3,\"eye\":4,\"bottom\":5}}");
        SocialWorld.scene(m_server.Url);
        FB.TestAddFriend("fb-ann", "Ann");
        // Facebook is authenticated first, so the sign-in that follows can find the stored friend.
        game_be.fb_authenticate(null);
        SocialWorld.sign_in();
        SocialWorld.button<button_profile>(SocialWorld.centre);

        SocialWorld.tap(SocialWorld.centre);

        // Child 0 of the profile panel is the top entry, the friend with height 90.
        Transform panel = GameObject.Find(GameWorld.menu_prefabs[15].name + "(Clone)").transform.FindChild("panel");
        GameObject ann = panel.GetChild(0).gameObject;
        Assert.Equal("Ann", SocialWorld.text(ann, 1));
        Assert.Equal("90 Height", SocialWorld.text(ann, 2));
        Assert.Equal(4, ann.transform.GetChild(3).GetComponent<block_script>().m_block_class.m_eyes_index);
        Assert.Equal("2/3 Unlocked", SocialWorld.text(ann, 4));
        List<string> names = new List<string>();
        // Rows 1 to 9 are each compared with the row before, so heights never rise down the list,
        // and their names are collected for the padded-player check.
        for (int i = 1; i < 10; i++)
        {
            names.Add(SocialWorld.text(panel.GetChild(i).gameObject, 1));
            Assert.True(int.Parse(SocialWorld.text(panel.GetChild(i - 1).gameObject, 2).Split(' ')[0]) >= int.Parse(SocialWorld.text(panel.GetChild(i).gameObject, 2).Split(' ')[0]));
        }
        names.Sort();
        Assert.Equal(new[] { "Amanda Waller", "Bill C.", "Bruce Banner", "Foo Bar", "Kid A.", "Miguel O'Hara", "Neo", "Oculus", "Stars" }, names);
    }
}
