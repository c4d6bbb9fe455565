/*
 * Tests for the mission manager, achievements, daily gift and statistics screen, run against
 * scenes built by MissionsWorld and driven frame by frame through EngineDriver. Most tests rebuild
 * the scene first, so the mission list, the stored game data and the achiever read through
 * game_manager's statics are fresh. Missions are placed into the easy, medium and hard slots, fed
 * progress, and checked for completion, pay and renewal. Achievement results are read back from
 * the Social and Play Games test hooks.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Ids = mission_manager.mission_ids;
using Tier = mission_manager.mission_tier;
using W = MissionsWorld;

public class MissionsTests
{
    /// <summary>
    /// Read through the property on every use so each test sees the game data of the scene it just
    /// booted.
    /// </summary>
    static game_data data { get { return game_manager.game_data_stored; } }
    /// <summary>
    /// Index 0, 1 and 2 are the easy, medium and hard slots, matching the tier cast in the checks
    /// below.
    /// </summary>
    static mission[] list { get { return W.missions.active_mission_list; } }

    /// <summary>
    /// Checks the three slots hold different ids from M_1 to M_13, each with its slot's tier and
    /// the locale text for that id at that tier.
    /// </summary>
    static void assert_three_distinct_with_texts()
    {
        Assert.Equal(3, list.Select(m => m.id).Distinct().Count());
        for (int i = 0; i < 3; i++)
        {
            Assert.InRange((int)list[i].id, (int)Ids.M_1, (int)Ids.M_13);
            Assert.Equal((Tier)i, list[i].tier);
            Assert.Equal(game_manager.locale.MISSION_DESCRIPTION[list[i].id][i], list[i].description);
        }
    }

    // ---- Missions ----

    [Fact]
    public void the_start_rolls_three_distinct_missions_with_their_texts()
    {
        // A full boot followed by one frame is enough for the first three missions to be rolled.
        GameWorld.boot();
        EngineDriver.RunFrames(1);

        assert_three_distinct_with_texts();
    }

    [Fact]
    public void reaching_the_threshold_completes_the_mission_and_rewards_it()
    {
        W.scene();
        // M_1 goes in the hard slot (index 2), so its threshold is 100.
        W.set_missions(Ids.M_2, Ids.M_3, Ids.M_1);

        // 99 stays one short; the call without an amount then adds one more, reaching 100.
        W.missions.update_mission_objectives(Ids.M_1, 99);
        Assert.False(list[2].is_completed);
        W.missions.update_mission_objectives(Ids.M_1);

        Assert.True(list[2].is_completed);
        // A completed mission is no longer replaceable until its reward has been collected, as the
        // payout test further down shows.
        Assert.False(list[2].can_be_replaced);
        Assert.Contains(Debug.log, l => l.EndsWith("Completed mission : M_1 : H"));
    }

    [Theory]
    [InlineData(Tier.E, 20)]
    [InlineData(Tier.M, 50)]
    [InlineData(Tier.H, 100)]
    public void the_threshold_follows_the_tier(Tier slot, int threshold)
    {
        // Each case places M_1 in one slot and fills the other two with different missions, so ids
        // stay distinct.
        W.scene();
        Ids[] slots = { Ids.M_2, Ids.M_3, Ids.M_4 };
        slots[(int)slot] = Ids.M_1;
        W.set_missions(slots);

        // One below the threshold: 19, 49 or 99 leaves the mission open and the next single step
        // completes it.
        W.missions.update_mission_objectives(Ids.M_1, threshold - 1);
        Assert.False(list[(int)slot].is_completed);
        W.missions.update_mission_objectives(Ids.M_1);
        Assert.True(list[(int)slot].is_completed);
    }

    [Fact]
    public void progress_set_to_a_value_replaces_what_was_added()
    {
        W.scene();
        // M_8 in the easy slot needs two steps here: add 1, reset to 0 with the third argument,
        // add 1 (not done), add 1 (done).
        W.set_missions(Ids.M_8, Ids.M_2, Ids.M_3);

        W.missions.update_mission_objectives(Ids.M_8);
        // Passing true sets the progress to the given value instead of adding it; without this
        // reset, the next call would already complete the mission.
        W.missions.update_mission_objectives(Ids.M_8, 0, true);
        W.missions.update_mission_objectives(Ids.M_8);
        Assert.False(list[0].is_completed);
        W.missions.update_mission_objectives(Ids.M_8);
        Assert.True(list[0].is_completed);
    }

    [Fact]
    public void completed_missions_pay_once_and_only_then_make_way()
    {
        // M_2 at medium and M_3 at hard complete with 3 and 5, while M_1 stays open.
        W.scene();
        W.set_missions(Ids.M_1, Ids.M_2, Ids.M_3);
        W.missions.update_mission_objectives(Ids.M_2, 3);
        W.missions.update_mission_objectives(Ids.M_3, 5);

        // Before the reward is collected, the completed missions remain in place.
        W.missions.assign_new_mission();
        Assert.Equal(new[] { Ids.M_1, Ids.M_2, Ids.M_3 }, list.Select(m => m.id));
        // 60 is 10 for the medium mission plus 50 for the hard one; collecting a second time pays
        // 0 because the reward is only paid once.
        Assert.Equal(60, W.missions.get_mission_completed_reward_token_amount());
        Assert.Equal(0, W.missions.get_mission_completed_reward_token_amount());

        // After payout, only the completed slots are re-rolled; the open M_1 keeps its easy slot.
        W.missions.assign_new_mission();
        Assert.Equal(Ids.M_1, list[0].id);
        Assert.False(list[1].is_completed || list[2].is_completed);
        assert_three_distinct_with_texts();
    }

    [Fact]
    public void no_mission_is_rolled_twice_in_the_three_slots()
    {
        W.scene();
        // Forty rounds of re-rolling all three slots give repeated chances for a duplicate to
        // appear.
        for (int round = 0; round < 40; round++)
        {
            foreach (Tier t in new[] { Tier.E, Tier.M, Tier.H }) W.missions.force_complete_mission(t);
            // The reward is collected before renewal because unpaid completed missions are not
            // replaced.
            W.missions.get_mission_completed_reward_token_amount();
            W.missions.assign_new_mission();
            assert_three_distinct_with_texts();
        }
    }

    [Theory]
    [InlineData(1, true, 500)]
    [InlineData(2, false, 250)]
    public void the_results_screen_completes_the_tutorial_missions_pays_and_renews_them(int set, bool b_build, int bonus)
    {
        // The prefab at index 11 receives the level results display, which end_game brings up.
        W.scene(p => W.results(p[11]));
        data.b_build = b_build;
        // Set 1 is paired with b_build true and a 500 bonus; set 2 with b_build false and a 250
        // bonus.
        if (set == 1) W.missions.assign_new_mission_tutorial_1(); else W.missions.assign_new_mission_tutorial_2();
        int wallet = data.token_wallet;
        // end_game only acts from the PLAYING state, so that private static is set directly.
        GameWorld.set_static(typeof(game_manager), "m_game_state", game_manager.game_states.PLAYING);

        game_manager.instance.end_game();
        // Two frames are enough for the tutorial missions to be completed and their bonus added
        // before the results screen counts.
        EngineDriver.RunFrames(2);
        Assert.All(list, m => Assert.True(m.is_completed));
        Assert.Equal(wallet + bonus, data.token_wallet);

        level_results_display results = UnityEngine.Object.FindObjectOfType<level_results_display>();
        Assert.True(EngineDriver.RunUntil(() => results.m_hud.activeSelf, 900));
        // The further 65 is the 5 + 10 + 50 paid for three completed missions, after which the
        // missions are renewed into normal ones.
        Assert.Equal(wallet + bonus + 65, data.token_wallet);
        assert_three_distinct_with_texts();
        // The third results row shows the renewed hard mission's text.
        Assert.Equal(list[2].description, results.m_missinos[2].FindChild("mission_3").GetComponent<mission_displayer>().text.text);
    }

    [Fact]
    public void progress_on_a_tutorial_mission_counts_and_leaves_it_to_the_results_screen()
    {
        W.scene();
        W.missions.assign_new_mission_tutorial_1();

        // Progress on a tutorial mission is stored, but completion is left to end_game.
        W.missions.update_mission_objectives(Ids.T_1, 100);

        Assert.Equal(100, list[0].objective_value);
        Assert.False(list[0].is_completed);
    }

    [Fact]
    public void the_results_screen_is_reported_under_its_own_name()
    {
        W.scene(p => W.results(p[11]));
        GameWorld.set_static(typeof(game_manager), "m_game_state", game_manager.game_states.PLAYING);

        game_manager.instance.end_game();

        // The results screen is logged as LEVEL_RESULTS=MAIN_MENU with amount 1.
        Assert.Contains(Debug.log, l => l.EndsWith("FeatureUsage Loaded Menu LEVEL_RESULTS=MAIN_MENU amount 1"));
    }

    [Fact]
    public void the_challenges_button_shows_each_mission_and_ticks_the_completed_one()
    {
        menu_manager manager = W.scene(p =>
        {
            // The button sits at the centre, where tap(0, 0) lands.
            W.button<button_menu_missions>(p[0], "button_challenges", 0f, 0f);
            // The displayers are created with auto-tick on, so each one sets its own check box
            // from its mission's state.
            for (int i = 0; i < 3; i++) W.displayer(p[10], "mission_" + (i + 1), i, true);
        });
        // Only the medium mission is completed, so exactly one check box should be enabled.
        W.missions.force_complete_mission(Tier.M);

        W.tap(0f, 0f);

        Assert.Equal(constants.MENU_MISSIONS_STATE, manager.m_current_state);
        // The displayers are found under the clone of menu prefab 10, which the button opened.
        mission_displayer[] shown = GameObject.Find(GameWorld.menu_prefabs[10].name + "(Clone)").GetComponentsInChildren<mission_displayer>();
        Assert.Equal(3, shown.Length);
        foreach (mission_displayer d in shown)
        {
            Assert.Equal(list[(int)d.m_mission_difficulty].description, d.text.text);
            Assert.Equal(d.m_mission_difficulty == Tier.M, d.m_check_box.enabled);
        }
    }

    // ---- Achievements ----

    [Fact]
    public void rows_stacked_unlock_and_advance_achievements_on_the_signed_in_platform()
    {
        GameWorld.boot();
        // Authenticating with nulls signs in on the test platform; without it nothing is reported,
        // as the next test shows.
        game_be.authenticate(null, null);

        for (int i = 0; i < 100; i++)
        {
            game_manager.achiever.in_game_row_counter(1);
            game_manager.achiever.total_row_counter(1);
        }

        // A hundred single rows unlock ach_standing_tall outright and add 100 steps to each of the
        // two incremental achievements.
        Assert.Equal(100.0, W.achievement("ach_standing_tall"));
        Assert.Equal(100, W.steps("ach_world_trade_center"));
        Assert.Equal(100, W.steps("ach_out_of_orbit"));
    }

    [Fact]
    public void when_not_signed_in_nothing_is_reported()
    {
        GameWorld.boot();
        // The same calls made while signed out leave the unlock unreported (-1) and the step
        // counts at 0.
        for (int i = 0; i < 100; i++) game_manager.achiever.in_game_row_counter(1);
        game_manager.achiever.total_row_counter(100);
        game_manager.achiever.customize_avatar();

        Assert.Equal(-1, W.achievement("ach_standing_tall"));
        Assert.Equal(0, W.steps("ach_world_trade_center"));
        Assert.Equal(0, W.steps("ach_fashionista"));
    }

    [Fact]
    public void a_perfect_streak_unlocks_at_five_in_a_row_and_a_miss_restarts_it()
    {
        GameWorld.boot();
        game_be.authenticate(null, null);
        achiever a = game_manager.achiever;

        // Four perfects and then a miss: the miss resets the streak, so four more perfects still
        // fall one short and the fifth unlocks it.
        for (int i = 0; i < 4; i++) a.in_game_perfect_streak(true);
        a.in_game_perfect_streak(false);
        for (int i = 0; i < 4; i++) a.in_game_perfect_streak(true);
        Assert.Equal(-1, W.achievement("ach_staright_a_student"));
        a.in_game_perfect_streak(true);
        Assert.Equal(100.0, W.achievement("ach_staright_a_student"));
    }

    [Fact]
    public void only_a_run_over_with_no_rows_unlocks_really()
    {
        GameWorld.boot();
        game_be.authenticate(null, null);
        achiever a = game_manager.achiever;

        // A run that ends after one row doesn't count; after the counters reset, a zero-row call
        // that doesn't end the run is not enough either, and only the ending call with no rows
        // unlocks it.
        a.in_game_row_counter(1);
        a.in_game_row_counter(0, true);
        a.in_game_reset_counters();
        a.in_game_row_counter(0);
        Assert.Equal(-1, W.achievement("ach_really"));
        a.in_game_row_counter(0, true);
        Assert.Equal(100.0, W.achievement("ach_really"));
    }

    [Fact]
    public void all_four_gels_in_one_run_unlock_rainbow_and_a_new_run_starts_over()
    {
        GameWorld.boot();
        game_be.authenticate(null, null);
        achiever a = game_manager.achiever;

        // These three gels come before the reset and are forgotten, so the second run has to
        // collect its own full set.
        a.in_game_gel_collector(constants.power_ups.REBOUND);
        a.in_game_gel_collector(constants.power_ups.RESTORE);
        a.in_game_gel_collector(constants.power_ups.SLOW_DOWN);
        a.in_game_reset_counters();
        a.in_game_gel_collector(constants.power_ups.STICKY);
        a.in_game_gel_collector(constants.power_ups.HEAD_START);
        Assert.Equal(-1, W.achievement("ach_rainbow_colors"));
        a.in_game_gel_collector(constants.power_ups.REBOUND);
        a.in_game_gel_collector(constants.power_ups.RESTORE);
        a.in_game_gel_collector(constants.power_ups.SLOW_DOWN);
        Assert.Equal(100.0, W.achievement("ach_rainbow_colors"));
    }

    [Fact]
    public void tokens_spent_and_avatar_changes_count_as_progress()
    {
        GameWorld.boot();
        game_be.authenticate(null, null);
        // The wallet goes 100 to 70 to 90: the 30 spent counts, while the 20 gained back does not,
        // giving 30 steps.
        data.token_wallet = 100;
        data.token_wallet = 70;
        data.token_wallet = 90;
        game_manager.achiever.customize_avatar();
        game_manager.achiever.customize_avatar();

        Assert.Equal(30, W.steps("ach_scrooge_mcbrick"));
        Assert.Equal(2, W.steps("ach_fashionista"));
    }

    [Fact]
    public void collected_sets_of_blocks_unlock_their_achievements()
    {
        GameWorld.boot();
        game_be.authenticate(null, null);
        // Nine of girl_power's bricks; adding brick 35 completes the set.
        W.collect(1, 3, 5, 7, 9, 14, 17, 21, 25);
        game_manager.achiever.brickelz_set_collected();
        Assert.Equal(-1, W.achievement("acd_girl_power"));

        W.collect(35);
        game_manager.achiever.brickelz_set_collected();
        Assert.Equal(100.0, W.achievement("acd_girl_power"));
        Assert.Equal(-1, W.achievement("acd_welcom_to_jungle"));

        // Bricks 0 to 60 complete every set, unlocking jungle and master together.
        W.collect(Enumerable.Range(0, 61).ToArray());
        game_manager.achiever.brickelz_set_collected();
        Assert.Equal(100.0, W.achievement("acd_welcom_to_jungle"));
        Assert.Equal(100.0, W.achievement("acd_brickel_master"));
    }

    // ---- Daily gift ----

    static daily_gift_challenge open_gift(out menu_manager manager)
    {
        // Opens a blocks scene whose prefab 19 holds the 16-box gift, then adds the checker that
        // decides whether to show it; two frames let it switch menus.
        manager = W.scene(p => W.gift(p[19]));
        new GameObject("daily_gift_checker").AddComponent<daily_gift_checker>();
        EngineDriver.RunFrames(2);
        return UnityEngine.Object.FindObjectOfType<daily_gift_challenge>();
    }

    [Fact]
    public void the_daily_gift_pays_every_good_box_opened_and_is_dated_today()
    {
        menu_manager manager;
        daily_gift_challenge gift = open_gift(out manager);
        Assert.Equal((int)constants.MENU_STATES.DAILY_GIFT, manager.m_current_state);
        int wallet = data.token_wallet;

        for (int i = 0; i < 16; i++)
            if (!gift.m_mystry_boxes[i].m_is_bad_apple) W.tap_box(i);
        // Seventy frames let the opened boxes pay out and the final message appear.
        EngineDriver.RunFrames(70);

        // Seven boxes of 1, three of 5, two of 10 and one of 100 are 13 good boxes; with the 3 bad
        // ones that makes 16. Together they pay 142, the figure in the message.
        Assert.Equal(wallet + 7 * 1 + 3 * 5 + 2 * 10 + 100, data.token_wallet);
        Assert.Equal(DateTime.Today.ToString(), data.daily_gift_last_used_date);
        Assert.Equal("WOW,\nYOU'VE EARNED:\n142\nTOKENS!!!", gift.m_text_script.text);
        Assert.True(gift.m_close_button.gameObject.activeSelf);
    }

    [Fact]
    public void a_bad_box_after_a_good_one_ends_the_round()
    {
        menu_manager manager;
        daily_gift_challenge gift = open_gift(out manager);
        int wallet = data.token_wallet;
        int good = gift.m_mystry_boxes.FindIndex(b => !b.m_is_bad_apple);
        int bad = gift.m_mystry_boxes.FindIndex(b => b.m_is_bad_apple);
        // The second good box is searched for after the first, so it is a different box.
        int other = gift.m_mystry_boxes.FindIndex(good + 1, b => !b.m_is_bad_apple);

        W.tap_box(good);
        W.tap_box(bad);
        // The third tap, coming after the round has ended, adds nothing: only the first good box's
        // worth reaches the wallet.
        W.tap_box(other);
        EngineDriver.RunFrames(70);

        Assert.Equal(wallet + gift.m_mystry_boxes[good].m_worth, data.token_wallet);
        Assert.True(gift.m_close_button.gameObject.activeSelf);
    }

    [Fact]
    public void a_bad_box_as_first_pick_is_turned_good_and_another_turns_bad()
    {
        menu_manager manager;
        daily_gift_challenge gift = open_gift(out manager);
        int bad = gift.m_mystry_boxes.FindIndex(b => b.m_is_bad_apple);

        // Tapping a bad box first turns it good with a positive worth and moves the bad mark to
        // another box, keeping three bad boxes.
        W.tap_box(bad);

        Assert.False(gift.m_mystry_boxes[bad].m_is_bad_apple);
        Assert.Equal(3, gift.m_mystry_boxes.Count(b => b.m_is_bad_apple));
        Assert.True(gift.m_mystry_boxes[bad].m_worth > 0);
        // The round continues, so the close button stays hidden.
        Assert.False(gift.m_close_button.gameObject.activeSelf);
    }

    [Fact]
    public void the_gift_is_not_offered_again_the_same_day()
    {
        menu_manager manager = W.scene(p => W.gift(p[19]));
        // A date matching today's string makes the checker skip the gift and stay in the main
        // menu.
        data.daily_gift_last_used_date = DateTime.Today.ToString();

        new GameObject("daily_gift_checker").AddComponent<daily_gift_checker>();
        EngineDriver.RunFrames(2);

        Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
    }

    // ---- Statistics ----

    [Fact]
    public void the_statistics_button_shows_each_statistic_under_its_label()
    {
        menu_manager manager = W.scene(p =>
        {
            W.button<button_statistics>(p[0], "button_statistics", 0f, 0f);
            for (int i = 0; i < 4; i++)
            {
                // Each reader's index selects its statistic; the children are placed under menu
                // prefab 7, which the statistics button opens.
                statistics_reader reader = GameWorld.child(p[7], "statistic_" + i).AddComponent<statistics_reader>();
                reader.m_which_statistic = i;
                reader.statistic_text = reader.gameObject.AddComponent<TextMesh>();
            }
        });
        // The test expects a stored average of 24 to show as 12 and 6 as 3, while the two totals
        // show unchanged.
        data.average_height = 24;
        data.average_streak = 6;
        data.total_rows_stacked = 30;
        data.total_blocks_lost = 4;

        W.tap(0f, 0f);

        Assert.Equal((int)constants.MENU_STATES.STATISTICS, manager.m_current_state);
        // Reader 2 shows blocks lost under the label Total Blocks Dropped, and reader 3 shows rows
        // stacked.
        Assert.Equal(new[] { "Average Height : 12", "Average Streak : 3", "Total Blocks Dropped : 4", "Total Rows Stacked : 30" },
            GameObject.Find(GameWorld.menu_prefabs[7].name + "(Clone)").GetComponentsInChildren<statistics_reader>().Select(r => r.statistic_text.text));
    }
}
