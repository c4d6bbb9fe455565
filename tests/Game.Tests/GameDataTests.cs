using System.Linq;
using UnityEngine;
using Xunit;
using P = constants.power_ups;

public class GameDataTests
{
    static game_data booted()
    {
        GameWorld.boot();
        return game_manager.game_data_stored;
    }

    [Fact]
    public void save_writes_the_file_and_the_next_launch_loads_it_back()
    {
        game_data data = booted();
        data.token_wallet = 250;
        data.highest_height = 40; data.highest_streak = 7;
        data.average_height = 30; data.average_streak = 8;
        data.total_rows_stacked = 12; data.total_blocks_lost = 3;
        data.number_of_gauges = 4;
        data.avatar_block = new block_manager.block_class(1, 2, 3, 4, 5);
        data.powerup_purchased(P.HEAD_START, 2); data.powerup_purchased(P.REWIND, 3);
        data.level_up_powerup(P.REBOUND); data.level_up_powerup(P.RESTORE, true, 2);
        data.level_up_powerup(P.SLOW_DOWN, true, 3); data.level_up_powerup(P.STICKY, true, 1);
        data.purchase_theme(constants.THEMES.BEACH); data.current_theme = (int)constants.THEMES.BEACH;
        data.unlocked_blocks[3] = true; data.collected_block_pieces[3] = 2; data.newly_discovered_blocks[4] = true;
        data.avatar_add_exp(7);
        data.b_build = false; data.first_run = false; data.is_frist_run = true; data.m_has_seen_perfect = true;
        data.username = "stacker"; data.daily_gift_last_used_date = "1/2/2026"; data.backend_account_id = "p1";
        data.avatar_block_timestamp = 1234; data.token_doubler_enabled = true; data.no_ads_enabled = true;
        data.save();

        Assert.Equal(42, PlayerPrefs.GetInt("block_3"));
        game_data loaded = GameDataWorld.relaunch();

        Assert.Equal(new object[] { 250, 40, 7, 15, 4, 12f, 3f, 4, 2, 3, 2, 7 }, new object[] { loaded.token_wallet,
            loaded.highest_height, loaded.highest_streak, loaded.average_height, loaded.average_streak, loaded.total_rows_stacked,
            loaded.total_blocks_lost, loaded.number_of_gauges, loaded.amount_of_head_start, loaded.amount_of_time_rewind,
            loaded.avatar_level, loaded.avatar_exp });
        block_manager.block_class avatar = loaded.avatar_block;
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { avatar.m_color_index, avatar.m_top_index, avatar.m_eyes_index, avatar.m_mouth_index, avatar.m_bottom_index });
        Assert.Equal(new[] { 0, 1, 2, 3, 1, 0, 0 }, loaded.powerup_levels);
        Assert.Contains((int)constants.THEMES.BEACH, loaded.purchased_themes);
        Assert.Equal((int)constants.THEMES.BEACH, loaded.current_theme);
        Assert.True(loaded.unlocked_blocks[3] && loaded.newly_discovered_blocks[4] && loaded.m_has_seen_perfect);
        Assert.False(loaded.unlocked_blocks[2] || loaded.newly_discovered_blocks[3] || loaded.m_has_seen_powerup);
        Assert.Equal(2, loaded.collected_block_pieces[3]);
        Assert.False(loaded.b_build || loaded.first_run);
        Assert.True(loaded.is_frist_run);
        Assert.Equal(new object[] { "stacker", "1/2/2026", "p1", 1234, true, true, 250, 2, 3, 7 }, new object[] { loaded.username,
            loaded.daily_gift_last_used_date, loaded.backend_account_id, loaded.avatar_block_timestamp, loaded.token_doubler_enabled,
            loaded.no_ads_enabled, loaded.be_token_difference, loaded.be_head_start_difference, loaded.be_time_rewind_difference, loaded.be_exp_difference });
    }

    [Fact]
    public void a_game_manager_placed_in_the_scene_is_inited_and_kept_across_the_load()
    {
        game_data data = GameDataWorld.relaunch(placed_manager: true);

        Assert.NotNull(data);
        Assert.True(game_manager.instance != null && game_manager.mission_manager_script != null);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(game_manager)));
    }

    [Fact]
    public void the_reminders_are_scheduled_at_the_first_game_start_only()
    {
        booted();
        game_manager.instance.start_game();
        Assert.Equal(1, GameDataWorld.reminders_scheduled());
        game_manager.instance.OnApplicationPause(true);

        GameDataWorld.relaunch();
        game_manager.instance.start_game();

        Assert.Equal(0, GameDataWorld.reminders_scheduled());
    }

    [Fact]
    public void a_backend_sync_sets_the_experience_to_the_account_total()
    {
        BackendServer server = new BackendServer();
        server.Start();
        try
        {
            SocialWorld.scene(server.Url);
            game_manager.game_data_stored.avatar_add_exp(7);

            SocialWorld.sign_in();

            Assert.Equal(new[] { 7, 2, 0 }, new[] { game_manager.game_data_stored.avatar_exp, game_manager.game_data_stored.avatar_level, game_manager.game_data_stored.be_exp_difference });
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void a_wrong_avatar_checksum_resets_the_avatar()
    {
        game_data data = booted();
        data.avatar_block = new block_manager.block_class(1, 2, 3, 4, 5);
        data.save();
        PlayerPrefs.SetInt("avatar_base", 99);
        PlayerPrefs.Save();

        block_manager.block_class avatar = GameDataWorld.relaunch().avatar_block;

        Assert.Equal(new[] { -1, -1, -1, -1, -1 }, new[] { avatar.m_color_index, avatar.m_top_index, avatar.m_eyes_index, avatar.m_mouth_index, avatar.m_bottom_index });
    }

    [Fact]
    public void clearing_saved_data_starts_over_from_the_defaults()
    {
        game_data data = booted();
        data.token_wallet = 500; data.number_of_gauges = 3; data.total_blocks_lost = 4;
        data.purchase_theme(constants.THEMES.ARCTIC); data.unlocked_blocks[3] = true;
        data.save();

        game_data fresh = GameDataWorld.relaunch(clear_saved_data: true);

        Assert.Equal(new object[] { 0, 5, 0f }, new object[] { fresh.token_wallet, fresh.number_of_gauges, fresh.total_blocks_lost });
        Assert.Equal(new[] { fresh.current_theme }, fresh.purchased_themes);
        Assert.Contains("**** SEASON = " + (constants.THEMES)fresh.current_theme, Debug.log);
        Assert.Equal(new[] { 53, 54, 55, 56, 57, 58, 59, 60 }, Enumerable.Range(0, 61).Where(i => fresh.unlocked_blocks[i]));
        Assert.Equal(54, fresh.avatar_block.m_color_index);
        PlayerPrefs.Reload();
        Assert.Equal(new[] { 0, 5, 42, 1 }, new[] { PlayerPrefs.GetInt("tokens"), PlayerPrefs.GetInt("number_of_gauges"), PlayerPrefs.GetInt("block_54"), PlayerPrefs.GetInt("b_build") });
    }

    [Fact]
    public void spending_tokens_records_the_difference_and_the_spend_and_shows_the_wallet()
    {
        game_data data = booted();
        TextMesh shown = GameDataWorld.token_display();

        data.token_wallet = 100;
        data.token_wallet -= 30;

        Assert.Equal(new[] { 70, 70, 30 }, new[] { data.token_wallet, data.be_token_difference, GameDataWorld.tokens_spent_reported() });
        Assert.Equal("70", shown.text);
    }

    [Fact]
    public void the_wallet_never_goes_below_zero()
    {
        game_data data = booted();
        GameDataWorld.token_display();
        data.token_wallet = 20;

        data.token_wallet -= 50;

        Assert.Equal(new[] { 0, 0, 20 }, new[] { data.token_wallet, data.be_token_difference, GameDataWorld.tokens_spent_reported() });
        Assert.Contains("Warning: Trying to set the token wallet to less then zero (0).", Debug.log);
    }

    [Fact]
    public void the_tutorial_wallet_records_nothing()
    {
        game_data data = booted();
        TextMesh shown = GameDataWorld.token_display();
        data.m_use_tutorial_wallet = true;

        data.token_wallet = 100;
        data.token_wallet -= 30;

        Assert.Equal(new[] { 70, 0, 0 }, new[] { data.token_wallet, data.be_token_difference, GameDataWorld.tokens_spent_reported() });
        Assert.Equal("70", shown.text);
    }

    [Fact]
    public void power_ups_bought_used_and_levelled_are_saved_under_their_keys()
    {
        game_data data = booted();

        data.powerup_purchased(P.HEAD_START, 3); data.powerup_used(P.HEAD_START);
        data.powerup_purchased(P.REWIND, 2); data.powerup_used(P.REWIND, 2);
        data.level_up_powerup(P.REBOUND); data.level_up_powerup(P.RESTORE); data.level_up_powerup(P.RESTORE);
        data.level_up_powerup(P.SLOW_DOWN, true, 3); data.level_up_powerup(P.STICKY, true, 1);
        data.save();

        PlayerPrefs.Reload();
        Assert.Equal(new[] { 2, 0, 1, 2, 3, 1 }, new[] { "head_start", "rewind", "bounce_level", "extend_level", "slowed_level", "sticky_level" }.Select(key => PlayerPrefs.GetInt(key)));
        Assert.Equal(new[] { 2, 0 }, new[] { data.be_head_start_difference, data.be_time_rewind_difference });
    }

    [Fact]
    public void only_head_start_and_rewind_stock_is_tracked_for_the_backend()
    {
        game_data data = booted();

        data.powerup_purchased(P.STICKY, 4); data.powerup_used(P.STICKY);

        Assert.Equal(3, data.availible_powerups[(int)P.STICKY]);
        Assert.Equal(new[] { 0, 0 }, new[] { data.be_head_start_difference, data.be_time_rewind_difference });
    }

    [Theory]
    [InlineData(2, false, 1, 3)]
    [InlineData(3, false, 1, 3)]
    [InlineData(0, true, 5, 3)]
    public void a_power_up_level_stops_at_three(int start, bool set_level, int value, int expected)
    {
        game_data data = booted();
        data.level_up_powerup(P.REBOUND, true, start);

        data.level_up_powerup(P.REBOUND, set_level, value);

        Assert.Equal(expected, data.gel_power_level_bounce);
    }

    [Fact]
    public void a_purchased_theme_is_owned_once()
    {
        game_data data = booted();
        int owned = data.purchased_themes.Count;

        data.purchase_theme(constants.THEMES.HALLOWEEN);
        data.purchase_theme(constants.THEMES.HALLOWEEN);

        Assert.True(data.is_theme_owned(constants.THEMES.HALLOWEEN));
        Assert.False(data.is_theme_owned(constants.THEMES.CHRISTMAS));
        Assert.Equal(owned + 1, data.purchased_themes.Count);
    }

    [Fact]
    public void experience_levels_the_avatar_up_by_the_table()
    {
        game_data data = booted();

        data.avatar_add_exp(7);

        Assert.Equal(new[] { 2, 7, 7 }, new[] { data.avatar_level, data.avatar_exp, data.be_exp_difference });
    }

    [Theory]
    [InlineData(0, 3, 0, 3)]
    [InlineData(0, 4, 1, 4)]
    [InlineData(0, 500, 20, 500)]
    [InlineData(20, 5, 20, 0)]
    [InlineData(25, 0, 20, 0)]
    public void experience_passes_a_level_only_above_its_need_and_stops_at_the_table_end(int level, int exp, int expected_level, int expected_exp)
    {
        game_data data = booted();
        data.avatar_add_exp(level, true);

        data.avatar_add_exp(exp);

        Assert.Equal(new[] { expected_level, expected_exp }, new[] { data.avatar_level, data.avatar_exp });
    }
}
