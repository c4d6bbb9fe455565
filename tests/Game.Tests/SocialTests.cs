using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SocialTests : IDisposable
{
    readonly BackendServer m_server = new BackendServer();

    public SocialTests() { m_server.Start(); }

    public void Dispose() { m_server.Stop(); }

    static game_data data { get { return game_manager.game_data_stored; } }

    static GameObject dialog() { return GameObject.Find("menu_SOCIAL_BACKEND_DIALOG(Clone)"); }

    static bool dialog_says(string title) { return dialog() != null && SocialWorld.text(dialog(), 0) == title; }

    [Fact]
    public void the_social_button_signs_in_and_syncs_the_account()
    {
        menu_manager manager = SocialWorld.scene(m_server.Url);
        data.token_wallet += 40;
        SocialWorld.button<button_menu_social>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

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
        data.token_wallet = 3000;
        SocialWorld.sign_in();
        GameObject box = new GameObject("power_up_dialogue_box");
        power_up_dialogue_box box_script = box.AddComponent<power_up_dialogue_box>();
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
        Assert.Equal(1, data.gel_power_level_bounce);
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
        Debug.log.Clear();

        game_be.submit_score_and_sync(data.current_height, "lb_high_score");

        SocialWorld.wait(() => data.be_token_difference == 0, 200);
        long reported = 0;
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
        SocialWorld.scene(m_server.Url + "unknown?");
        SocialWorld.button<button_menu_social>(SocialWorld.low);

        SocialWorld.tap(SocialWorld.low);

        Assert.True(SocialWorld.wait(() => dialog_says(game_manager.locale.CONNECTING_ERROR_TITLE), 300));
        Assert.Equal(game_manager.locale.CONNECTING_ERROR_GENERIC, SocialWorld.text(dialog(), 1));
        Assert.Contains("Error: Failed to convert JSON into backend_player.", Debug.log);
        Assert.Equal("", data.backend_account_id);
    }

    [Fact]
    public void a_request_without_an_answer_times_out_into_the_error_dialog()
    {
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            SocialWorld.scene("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            SocialWorld.button<button_menu_social>(SocialWorld.low);
            SocialWorld.tap(SocialWorld.low);
            EngineDriver.RunFrames(400);
            Assert.Equal(game_manager.locale.CONNECTING_TITLE, SocialWorld.text(dialog(), 0));

            EngineDriver.RunFrames(30);

            Assert.Equal(game_manager.locale.CONNECTING_ERROR_TITLE, SocialWorld.text(dialog(), 0));
            Assert.Equal(game_manager.locale.CONNECTING_ERROR_GENERIC, SocialWorld.text(dialog(), 1));
            Assert.Equal("", data.backend_account_id);
        }
        finally { silent.Stop(); }
    }
}
