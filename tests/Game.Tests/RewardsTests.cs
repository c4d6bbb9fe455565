/*
 * Tests for the rewarder and everything it pays during and after a round: the gel gauge,
 * perfect-row effects, height banners, discovery zones that collect brickel pieces, results
 * payouts and unlock popups, clean-up when leaving, and the rules for which gel is offered and how
 * strong it is. Rounds are started through RewardsWorld.play with a theme and an optional setup
 * applied to the game data first, then driven with GameplayWorld taps and EngineDriver frames.
 * Tests that replace global state, such as the potency table, the backend URL or the TZ variable,
 * put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using W = RewardsWorld;
using Gel = constants.power_ups;
using Graphic = achievement_text_script.text_graphics;
using Theme = constants.THEMES;

public class RewardsTests
{
    static game_data data { get { return game_manager.game_data_stored; } }
    /// <summary>
    /// The stack of the round most recently started by RewardsWorld.play.
    /// </summary>
    static stack_manager stack { get { return GameplayWorld.stack; } }

    /// <summary>Lets the results screen start, count and renew the missions until its hud is back.</summary>
    static bool results_shown()
    {
        // Two frames let end_game bring up the results; they then count and renew missions, which
        // can take up to 900 frames before the hud reappears.
        EngineDriver.RunFrames(2);
        return EngineDriver.RunUntil(() => UnityEngine.Object.FindObjectOfType<level_results_display>().m_hud.activeSelf, 900);
    }

    // Job 1: the gauge fills and gives the gel on offer.
    [Fact]
    public void a_full_gauge_gives_the_offered_gel_offers_another_and_empties()
    {
        // Three gauges; tapping at -0.7 places the row off-centre, cutting the row length from 6
        // to 5 and leaving something for RESTORE to give back.
        W.play(Theme.FALL, () => data.number_of_gauges = 3);
        GameplayWorld.tap_at(-0.7f);
        Assert.Equal(5, stack.current_row_length);
        rewarder.instance.set_random_power_up(Gel.RESTORE);

        // A full gauge applies the offered RESTORE, bringing the row back to 6 and the top row to
        // 6 blocks.
        W.fill_gauge();

        Assert.Equal(6, stack.current_row_length);
        Assert.Equal(6, GameplayWorld.top_row.blocks.Count);
        Assert.True(W.part<ParticleSystem>("m_p_ring_replenish_ps").isPlaying);
        Assert.Equal(new[] { (int)Graphic.RESTORE }, W.shown_graphics());
        // Once the gel is given, a different gel is offered, and the third gauge circle's parts
        // are all turned off because the gauge is empty again.
        Assert.NotEqual(Gel.RESTORE, rewarder.instance.next_random_powerup);
        Assert.All(GameObject.Find("power_up_circle_3").GetComponent<hud_power_up_circle>().m_circle_object_parts, p => Assert.False(p.enabled));
        Assert.Empty(GameplayWorld.exceptions());
    }

    // Job 2: a perfect row.
    [Fact]
    public void a_perfect_row_sparkles_on_the_row_and_shows_the_perfect_banner()
    {
        W.play(Theme.FALL);

        GameplayWorld.tap_at(0f);

        // The placed row is second from the end of the rows list; the sparkle goes to its middle,
        // at z = 30.
        Vector3 middle = GameplayWorld.rows[GameplayWorld.rows.Count - 2].find_middle_position_of_rows();
        ParticleSystem sparkle = W.part<ParticleSystem>("m_p_perfect_place");
        Assert.True(sparkle.isPlaying);
        Assert.True(new Vector3(middle.x, middle.y, 30f) == sparkle.transform.position);
        Assert.True(W.banner_text.gameObject.activeSelf);
        Assert.Equal(new[] { (int)Graphic.PERFECT }, W.shown_graphics());
        // A perfect row shows the banner with only the PERFECT graphic and empty text.
        Assert.Equal("", W.banner_text.GetComponent<TextMesh>().text);
    }

    // Job 3: height banners.
    [Fact]
    public void banners_are_placed_six_rows_ahead_of_the_stack_and_reward_when_reached()
    {
        // With a best of 18, only the 10 m banner exists at the start; the best-height banner
        // appears only after the stack has climbed 12 rows, six rows ahead of 18.
        W.play(Theme.FALL, () => data.highest_height = 18);
        Assert.Equal(new[] { "10m " }, W.banners());

        W.climb(10);
        ParticleSystem line = W.part<ParticleSystem>("m_high_height_score_ps");
        Assert.True(line.isPlaying);
        // After 10 rows the height line sits at 0.64 × 12.5 = 8 units.
        Assert.Equal(0.64f * 12.5f, line.transform.position.y, 3);
        Assert.Equal(new[] { (int)Graphic.GREAT }, W.shown_graphics());
        W.climb(1);
        Assert.Equal(new[] { "10m " }, W.banners());
        W.climb(1);

        Assert.Equal(new[] { "10m ", "18m " + game_manager.locale.HIGHSCORE_TEXT }, W.banners());
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Fact]
    public void a_null_banner_list_is_replaced_by_the_placeholder_banners()
    {
        W.play(Theme.FALL);

        rewarder.instance.banner_properties_list = null;

        // Assigning null makes the property fill in 25 placeholder banners at 10, 20, …, 250.
        Assert.Equal(Enumerable.Range(1, 25).Select(i => 10 * i), rewarder.instance.banner_properties_list.Select(b => b.high_height));
    }

    [Fact]
    public void friends_best_heights_from_the_backend_are_named_banners()
    {
        BackendServer server = new BackendServer();
        server.Start();
        try
        {
            // The backend stores friend Ann with a best of 14 and an avatar whose eye index is 4.
            SocialWorld.store_player(server, "{\"social_id\":\"fb-ann\",\"social_platform\":\"facebook\",\"full_name\":\"Ann\",\"best_height\":14," +
                "\"avatar_block\":{\"color\":1,\"mouth\":2,\"top\":3,\"eye\":4,\"bottom\":5}}");
            // The round starts with GAME_BACKEND_URL pointing at the local server, with Ann added
            // as a Facebook friend and the player signed in, so her height is loaded into the
            // banners.
            SocialWorld.with_env("GAME_BACKEND_URL", server.Url, () => W.play(Theme.FALL, () =>
            {
                FB.TestAddFriend("fb-ann", "Ann");
                game_be.fb_authenticate(null);
                SocialWorld.sign_in();
            }));

            // Eight rows, six below Ann's 14, bring her banner into place alongside the 10 m one.
            W.climb(8);

            Assert.Equal(new[] { "10m ", "14m Ann" }, W.banners());
            banner_info_render ann = W.all<banner_info_render>().First(b => b.m_player_user_text.text == "Ann");
            Assert.Equal(4, ann.m_sprite_render.m_block_class.m_eyes_index);
        }
        finally { server.Stop(); }
    }

    // Job 4: discovery zones.
    [Fact]
    public void a_row_in_a_zone_collects_its_blocks_for_that_brickel_and_saves()
    {
        W.play(Theme.FALL);
        Assert.Contains("Descovery_zone_FALL_GIRL", W.zones());
        // With the height at 14, the next row lands in FALL_GIRL's zone, which collects 6 pieces
        // for brickel 1.
        data.current_height = 14;

        GameplayWorld.tap_at(0.1f);

        Assert.Equal(6, data.collected_block_pieces[1]);
        Assert.True(data.unlocked_blocks[1] && data.newly_discovered_blocks[1]);
        Assert.Equal(6, PlayerPrefs.GetInt("block_piece_1"));
        // Pieces marking the brickel discovered and saved to PlayerPrefs are not yet a full
        // unlock, so the unlocked list stays empty.
        Assert.Empty(game_manager.instance.m_blocks_just_unlocked);
    }

    [Fact]
    public void the_pieces_needed_unlock_the_brickel_with_its_reward()
    {
        // Starting from 88, a row's 6 pieces would make 94, but the count stops at 90 and unlocks
        // brickel 1.
        W.play(Theme.FALL, () => data.collected_block_pieces[1] = 88);
        data.current_height = 14;

        GameplayWorld.tap_at(0.1f);

        Assert.Equal(90, data.collected_block_pieces[1]);
        Assert.Equal(new List<int> { 1 }, game_manager.instance.m_blocks_just_unlocked);
        Assert.Equal(new[] { (int)Graphic.UNLOCKED, (int)Graphic.BRICKEL }, W.shown_graphics());
        Assert.True(W.part<ParticleSystem>("m_unlock_block_ps").isPlaying);
        Assert.DoesNotContain(1, W.zone_blocks());
        EngineDriver.RunFrames(1);
        // The unlocked brickel leaves the zone blocks at once, while its zone object is gone only
        // after one more frame.
        Assert.DoesNotContain("Descovery_zone_FALL_GIRL", W.zones());
    }

    [Fact]
    public void a_brickel_unlocked_in_the_first_tutorial_steps_shows_the_discovered_text_alone()
    {
        W.play(Theme.FALL, () => data.collected_block_pieces[1] = 88);
        // The graphics list is cut to NUM entries; with a tutorial tapper present, the unlock
        // shows the discovered-block text alone with no graphics, and nothing throws.
        W.banner_text.m_text_graphics = W.banner_text.m_text_graphics.Take((int)Graphic.NUM).ToArray();
        GameObject tap = new GameObject("tutorial_tap");
        tap.AddComponent<SpriteRenderer>();
        tap.AddComponent<tutorial_tapper>();
        data.current_height = 14;

        GameplayWorld.tap_at(0.1f);

        Assert.Empty(GameplayWorld.exceptions());
        Assert.Equal(game_manager.locale.BANNER_TEXT_DISCOVERED_BLOCK, W.banner_text.GetComponent<TextMesh>().text);
        Assert.Empty(W.shown_graphics());
    }

    [Theory]
    [InlineData(14, 0)]
    [InlineData(15, 6)]
    [InlineData(19, 6)]
    [InlineData(20, 0)]
    public void only_a_row_between_the_zone_heights_collects(int height, int pieces)
    {
        W.play(Theme.FALL);
        // Setting the height one lower places the tapped row at the given height: rows 15 and 19
        // collect 6 pieces, while 14 and 20 collect none.
        data.current_height = height - 1;

        GameplayWorld.tap_at(0.1f);

        Assert.Equal(pieces, data.collected_block_pieces[1]);
        Assert.Equal(pieces > 0, data.newly_discovered_blocks[1]);
    }

    [Theory]
    [InlineData(Theme.FALL, 54, new[] { 0, 1 }, new[] { 2, 3, 32, 34 })]
    [InlineData(Theme.SUMMER, 3, new[] { 2, 3, 34 }, new[] { 0, 1, 32 })]
    public void the_zones_follow_the_theme_and_the_outfit_worn(Theme theme, int outfit, int[] zoned, int[] not_zoned)
    {
        // All five avatar parts are set to the same outfit index, which adds or removes zones
        // along with the theme.
        W.play(theme, () => data.avatar_block = new block_manager.block_class(outfit, outfit, outfit, outfit, outfit));

        Assert.All(zoned, b => Assert.Contains(b, W.zone_blocks()));
        Assert.All(not_zoned, b => Assert.DoesNotContain(b, W.zone_blocks()));
    }

    // BABY's row (-2) gets a mystery zone when its outfit is worn: the rolled heights go on a copy,
    // kept when an unlock reloads the zones, and the table keeps its -2.
    [Fact]
    public void a_mystery_zone_keeps_its_row_through_a_reload_and_leaves_the_table_as_it_was()
    {
        int baby = (int)constants.BLOCKS.BABY;
        // Outfit 3 is worn and brickel 1 is two pieces short, so the tap both unlocks it and
        // reloads the zones.
        W.play(Theme.FALL, () => { data.avatar_block = new block_manager.block_class(3, 3, 3, 3, 3); data.collected_block_pieces[1] = 88; });
        // Picks the BABY row out of the unlocker's working copy of the table; its row entry there
        // has been rolled.
        int[] mystery = game_manager.blocker_unlocker_script.m_block_unlock_prerequisites.Single(r => r[0] == baby);
        data.current_height = 14;

        GameplayWorld.tap_at(0.1f);

        Assert.Equal(new List<int> { 1 }, game_manager.instance.m_blocks_just_unlocked);
        Assert.Contains(mystery, game_manager.blocker_unlocker_script.m_block_unlock_prerequisites);
        Assert.True(mystery[1] >= 30);
        // The rolled row, at least 30, survives the reload in the working copy, while the constant
        // table still holds -2.
        Assert.Equal(-2, constants.BLOCK_UNLOCK_PREREQUISITES[baby][1]);
    }

    // A forced unlock reads the block's own table row, whatever zones the round holds.
    [Fact]
    public void a_forced_unlock_completes_its_own_brickel()
    {
        int meg = (int)constants.BLOCKS.MEG;
        W.play(Theme.FALL);

        // Forcing MEG sets its pieces to the count in column 11 of its own table row and lists it
        // as just unlocked.
        game_manager.blocker_unlocker_script.force_unlock_block(constants.BLOCKS.MEG);

        Assert.Equal(constants.BLOCK_UNLOCK_PREREQUISITES[meg][11], data.collected_block_pieces[meg]);
        Assert.Equal(new List<int> { meg }, game_manager.instance.m_blocks_just_unlocked);
    }

    // MEG's hours cross midnight, 23:00 to 05:00: it has a zone at 23:xx and at 04:xx, none at 12:xx.
    [Theory]
    [InlineData(23, true)]
    [InlineData(4, true)]
    [InlineData(12, false)]
    public void a_time_of_day_brickel_has_a_zone_only_within_its_hours(int hour, bool meg_zone)
    {
        // The game reads the local clock: a time zone puts its hour at the one asked for.
        int offset = (hour - DateTime.UtcNow.Hour + 36) % 24 - 12;
        try
        {
            // Etc/GMT names use the inverted sign, so a positive offset needs "-". For example, at
            // 10 UTC with hour 23: (23 - 10 + 36) % 24 - 12 = -11, giving Etc/GMT+11, which is
            // UTC-11, and 10 - 11 wraps to 23.
            SocialWorld.with_env("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset), () =>
            {
                // The cache is cleared so DateTime.Now picks up the new TZ; the finally block
                // clears it again so later tests see the real zone.
                TimeZoneInfo.ClearCachedData();
                W.play(Theme.FALL);
                DateTime now = DateTime.Now;
                // Seconds since midnight, compared with columns 4 and 5 of each brickel's row.
                int seconds = now.Hour * 3600 + now.Minute * 60;

                Assert.Equal(hour, now.Hour);
                Assert.Equal(meg_zone, W.zone_blocks().Contains((int)constants.BLOCKS.MEG));
                // The others' hours lie within one day.
                foreach (int b in new[] { 35, 44, 45, 46, 47, 48 })
                {
                    int[] row = constants.BLOCK_UNLOCK_PREREQUISITES[b];
                    Assert.Equal(row[4] <= seconds && seconds <= row[5], W.zone_blocks().Contains(b));
                }
            });
        }
        finally { TimeZoneInfo.ClearCachedData(); }
    }

    // Job 5: round results.
    [Fact]
    public void a_lost_round_pays_its_height_and_missions_renews_them_and_shows_the_results()
    {
        // Three gauges, with the gauge filled by RESTORE and two rows climbed before the round is
        // lost.
        menu_manager manager = W.play(Theme.FALL, () => data.number_of_gauges = 3);
        MissionsWorld.set_missions(mission_manager.mission_ids.M_4, mission_manager.mission_ids.M_3, mission_manager.mission_ids.M_11);
        rewarder.instance.set_random_power_up(Gel.RESTORE);
        W.fill_gauge();
        W.climb(2);

        W.lose(manager);

        Assert.Equal(constants.MENU_GAMEOVER_STATE, manager.m_current_state);
        Assert.True(results_shown());
        level_results_display results = UnityEngine.Object.FindObjectOfType<level_results_display>();
        // 7 + 5 reads as the final height 5 × 1.4 plus the 5 an easy mission pays. The easy slot
        // is renewed afterwards while M_3 keeps the medium slot.
        Assert.Equal(7 + 5, data.token_wallet);
        Assert.Equal("5", results.m_final_height_value.text);
        Assert.Equal("Earned " + (7 + 5), results.m_current_woolong_text.text);
        Assert.False(MissionsWorld.missions.active_mission_list[0].is_completed);
        Assert.Equal(mission_manager.mission_ids.M_3, MissionsWorld.missions.active_mission_list[1].id);
    }

    [Fact]
    public void the_results_progress_bar_counts_up_every_level_gained()
    {
        GameWorld.boot();
        // Starting from 20 experience, the bar counts up until it disables itself, landing on
        // level 6.
        data.exp_set(20);
        data.avatar_add_exp(0, true);
        GameObject bar = new GameObject("progress_bar");
        bar.transform.position = new Vector3(-3, 0, 0);
        menu_results_progress_bar progress = bar.AddComponent<menu_results_progress_bar>();
        progress.progress_bar_obj = bar;
        progress.text_level_counter = GameWorld.child(bar, "level");
        TextMesh level = progress.text_level_counter.AddComponent<TextMesh>();

        Assert.True(EngineDriver.RunUntil(() => !progress.enabled, 900));
        Assert.Equal(" 6", level.text);
    }

    [Theory]
    [InlineData(23, false, new int[0], 32)]
    [InlineData(23, true, new int[0], 64)]
    [InlineData(4, false, new[] { 0 }, 5 + 5)]
    [InlineData(4, true, new[] { 1, 2 }, 10 + 10 + 50)]
    public void the_results_pay_height_times_1_4_doubled_by_the_doubler_and_5_10_50_per_mission(int height, bool doubler, int[] completed, int paid)
    {
        MissionsWorld.scene(p => MissionsWorld.results(p[11]));
        MissionsWorld.set_missions(mission_manager.mission_ids.M_4, mission_manager.mission_ids.M_3, mission_manager.mission_ids.M_11);
        foreach (int tier in completed) MissionsWorld.missions.force_complete_mission((mission_manager.mission_tier)tier);
        data.current_height = height;
        data.token_doubler_enabled = doubler;
        data.token_wallet = 0;
        GameWorld.set_static(typeof(game_manager), "m_game_state", game_manager.game_states.PLAYING);

        game_manager.instance.end_game();
        Assert.True(results_shown());
        Assert.Equal(paid, data.token_wallet);
    }

    // Job 6: unlocked popups.
    [Fact]
    public void a_round_that_unlocked_two_brickels_shows_one_popup_each_then_the_results()
    {
        // Summer theme, with brickel 3 one piece short of its 30; rows at 10 and 36 unlock
        // brickels 2 and 3.
        menu_manager manager = W.play(Theme.SUMMER, () => data.collected_block_pieces[3] = 29);
        data.current_height = 10;
        GameplayWorld.tap_at(0.1f);
        data.current_height = 36;
        GameplayWorld.tap_at(-0.1f);

        W.lose(manager);

        // Each popup shows its brickel in turn; pressing OK moves to the next popup, then to the
        // game-over menu.
        foreach (int block in new[] { 2, 3 })
        {
            Assert.Equal(constants.MENU_UNLOCKED_STATE, manager.m_current_state);
            GameObject popup = GameObject.Find(GameWorld.menu_prefabs[20].name + "(Clone)");
            Assert.Equal(block, popup.GetComponentInChildren<block_script>().m_block_class.m_color_index);
            MenuWorld.tap(popup.transform.FindChild("button_unlocked_ok").gameObject);
        }
        Assert.Equal(constants.MENU_GAMEOVER_STATE, manager.m_current_state);
        Assert.Null(GameObject.Find(GameWorld.menu_prefabs[20].name + "(Clone)"));
    }

    // Job 7: clean-up.
    [Fact]
    public void leaving_a_round_for_the_main_menu_removes_its_banners_and_zones()
    {
        menu_manager manager = W.play(Theme.FALL);
        Assert.NotEmpty(W.banners());
        Assert.NotEmpty(W.zones());
        // Escape opens the menu that holds button_menu_main; two frames let it appear.
        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(2);

        MenuWorld.tap("button_menu_main");

        Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
        Assert.Empty(W.banners());
        Assert.Empty(W.zones());
        Assert.Empty(W.zone_blocks());
    }

    // The gel rules.
    [Theory]
    [InlineData(1, 6, false, 2.0f, new[] { Gel.STICKY })]
    [InlineData(0, 6, false, 2.0f, new[] { Gel.REBOUND, Gel.STICKY })]
    [InlineData(1, 5, false, 2.0f, new[] { Gel.RESTORE, Gel.STICKY })]
    [InlineData(1, 6, false, 2.2f, new[] { Gel.SLOW_DOWN, Gel.STICKY })]
    [InlineData(1, 6, true, 2.2f, new[] { Gel.STICKY })]
    [InlineData(0, 5, true, 2.4f, new[] { Gel.REBOUND, Gel.RESTORE, Gel.SLOW_DOWN, Gel.STICKY })]
    public void a_gel_is_offered_only_where_it_would_help_and_sticky_always(int bounces, int length, bool b_build, float speed, Gel[] offered)
    {
        W.play(Theme.FALL);
        data.b_build = b_build;
        stack.number_of_bounces_for_rows = bounces;
        stack.current_row_length = length;
        stack.current_move_timer = speed;

        HashSet<Gel> seen = new HashSet<Gel>();
        for (int i = 0; i < 300; i++)
        {
            rewarder.instance.set_random_power_up();
            seen.Add(rewarder.instance.next_random_powerup);
        }

        Assert.Equal(offered, seen.OrderBy(g => g));
    }

    [Theory]
    [InlineData(Gel.REBOUND, 2, false)]
    [InlineData(Gel.RESTORE, 1, false)]
    [InlineData(Gel.RESTORE, 3, true)]
    [InlineData(Gel.SLOW_DOWN, 0, false)]
    [InlineData(Gel.SLOW_DOWN, 3, true)]
    [InlineData(Gel.STICKY, 1, false)]
    [InlineData(Gel.STICKY, 2, true)]
    public void a_gel_works_with_the_potency_of_its_level_from_the_table_of_the_build(Gel gel, int level, bool b_build)
    {
        int[,] b_table = constants_2.power_up_level_potency;
        // A cloned b table with one entry lowered by 1 lets the assertions tell which table
        // supplied the potency; the original is restored in finally.
        constants_2.power_up_level_potency = (int[,])b_table.Clone();
        constants_2.power_up_level_potency[(int)gel, level] -= 1;
        try
        {
            W.play(Theme.FALL, () =>
            {
                data.number_of_gauges = 3;
                data.b_build = b_build;
                data.level_up_powerup(gel, true, level);
            });
            int potency = (b_build ? constants_2.power_up_level_potency : constants.power_up_level_potency)[(int)gel, level];
            // The off-centre tap shortens the row before the gel is set and the taps that follow
            // fill the gauge.
            GameplayWorld.tap_at(-2.6f);
            rewarder.instance.set_random_power_up(gel);
            GameplayWorld.tap_at(0f);
            GameplayWorld.tap_at(0f);
            // The timer is set to 8 just before the gel applies, so slow-down's effect can be
            // measured from a known value.
            stack.current_move_timer = 8f;

            GameplayWorld.tap_at(0f);

            switch (gel)
            {
                case Gel.REBOUND: Assert.Equal(potency, stack.number_of_bounces_for_rows); break;
                case Gel.RESTORE: Assert.Equal(Math.Min(2 + potency, 6), stack.current_row_length); break;
                // Slow-down takes 0.15 per potency point from 8, and the expected value adds back
                // 0.1 within the build or 0.15 outside it.
                case Gel.SLOW_DOWN: Assert.Equal(8f - 0.15f * potency + (b_build ? 0.1f : 0.15f), stack.current_move_timer, 3); break;
                case Gel.STICKY: Assert.Equal(potency, GameplayWorld.top_row.child_rows.Count); break;
            }
        }
        finally
        {
            constants_2.power_up_level_potency = b_table;
        }
    }
}
