/*
 * Drives rounds of the stacking game to a loss and checks what follows: a continue paid by a
 * stored rewind, by tokens or by a video, the results and unlocked-block screens, pause and
 * resume, restart, the head start and the sound toggle. Each test passes LosingWorld.round a
 * callback that sets game_data, waits with GameplayWorld.run_until_playing until the stack takes
 * taps, then acts through taps, key presses and EngineDriver frame runs. Results are read from
 * shared state such as game_manager.game_data_stored, PlayerPrefs, Time.timeScale, the menu
 * manager's current state and the ad and Play Games test hooks.
 */
using UnityEngine;
using Xunit;
using G = GameplayWorld;
using L = LosingWorld;

public class LosingTests
{
    /// <summary>
    /// The stored game data that the set-up callbacks change and the assertions read back.
    /// </summary>
    static game_data data { get { return game_manager.game_data_stored; } }
    /// <summary>
    /// Reads how many increment steps the Play Games test hook has recorded for one achievement id;
    /// the rewind test expects exactly one step per rewind taken.
    /// </summary>
    static int rewinds_used { get { return GooglePlayGames.PlayGamesPlatform.TestGetIncrementSteps("<gp-achievement-id-guardian-angel>"); } }

    /// <summary>
    /// Shared opening for tests that need nothing before the loss: set up with fill, wait until
    /// taps count, then lose, which leaves the continue prompts to act on.
    /// </summary>
    static void lost_round(System.Action fill = null)
    {
        L.round(fill);
        G.run_until_playing();
        L.lose();
    }

    /// <summary>
    /// Waits at most 600 frames for the menu manager to reach the game-over state; false means the
    /// results never came up.
    /// </summary>
    static bool results_up() { return EngineDriver.RunUntil(() => G.manager.m_current_state == constants.MENU_GAMEOVER_STATE, 600); }

    [Fact]
    public void a_lost_round_goes_on_after_a_stored_rewind_and_its_countdown_on_a_slower_sticky_row()
    {
        // One stored rewind plus 1000 tokens, so the test can tell that the stored rewind is used
        // and the wallet stays untouched.
        L.round(() => { data.powerup_purchased(constants.power_ups.REWIND); data.token_wallet = 1000; });
        G.run_until_playing();
        // A known move timer of 9 seconds makes the change after the rewind measurable: it must
        // come back as 2.7, which is 9 × 0.3.
        G.stack.current_move_timer = 9f;
        L.lose();

        L.tap_continue();
        Assert.Equal(0, PlayerPrefs.GetInt("rewind"));
        Assert.Equal(1000, data.token_wallet);
        G.run_until_playing();

        // Four rows are the three base rows plus one new moving row, so the lost row was replaced
        // by a six-block sticky row.
        Assert.Equal(4, G.rows.Count);
        Assert.Equal(6, G.top_row.blocks.Count);
        Assert.True(G.top_row.m_row_is_sticky_wont_drop_blocks);
        Assert.Equal(2.7f, G.stack.current_move_timer, 3);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void without_stock_a_rewind_costs_its_tokens_and_only_one_is_offered_a_round()
    {
        // Enough tokens for exactly two rewinds; after paying one, REWIND_COST remains, so a
        // second rewind would still be affordable and its absence shows the one-per-round limit.
        lost_round(() => data.token_wallet = 2 * constants.REWIND_COST);
        L.tap_continue();
        Assert.Equal(constants.REWIND_COST, data.token_wallet);
        G.run_until_playing();

        L.lose();

        // After the second loss the rewind prompt sits at x = -999, so it is not shown; the
        // results follow and the wallet still holds REWIND_COST.
        Assert.Equal(-999f, Object.FindObjectOfType<continue_message>().transform.position.x);
        Assert.True(results_up());
        Assert.Equal(constants.REWIND_COST, data.token_wallet);
    }

    [Fact]
    public void a_taken_rewind_counts_once_toward_its_achievement_and_the_game_over_after_it_only_submits_the_score()
    {
        // A local backend server that the round reaches through GAME_BACKEND_URL; it is stopped in
        // the finally block even when an assertion fails.
        BackendServer server = new BackendServer();
        server.Start();
        try
        {
            SocialWorld.with_env("GAME_BACKEND_URL", server.Url, () => L.round(() => data.token_wallet = constants.REWIND_COST));
            SocialWorld.sign_in();
            G.run_until_playing();
            L.lose();

            L.tap_continue();
            Assert.Equal(1, rewinds_used);
            G.run_until_playing();
            // One near-aligned placement after the rewind, so the score submitted at game over
            // should read back as 1.
            G.tap_when(-0.03f, 0.03f);
            L.lose();

            Assert.True(results_up());
            // Still 1 after the second game over, so the step is counted when the rewind is taken
            // and not again at the end.
            Assert.Equal(1, rewinds_used);
            long score = 0;
            Social.LoadScores(be_lookups.googleplay_leaderboards["lb_high_score"], s => score = s[0].value);
            Assert.Equal(1, score);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void a_lost_round_goes_on_after_the_offered_video_and_a_tap_during_its_countdown()
    {
        // No tokens and a video made available, so the video prompt is the only way to continue.
        lost_round(() => { data.token_wallet = 0; VungleAd.TestMakeVideoAvailable(); });

        L.tap_continue(video: true);
        // Two frames into the countdown that follows the video, a tap arrives; the round must
        // still reach a six-block top row in the gameplay state.
        EngineDriver.RunFrames(2);
        G.tap();

        Assert.True(EngineDriver.RunUntil(() => G.top_row.blocks.Count == 6, 600));
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.Equal(4, G.rows.Count);
        Assert.True(G.top_row.m_row_is_sticky_wont_drop_blocks);
        Assert.False(VungleAd.Instance().IsVideoAvailable());
        Assert.False(VungleAdListener.m_second_chance);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void after_a_video_continue_a_later_rewind_prompt_still_waits_its_three_seconds()
    {
        // The 150 frames before pressing the video prompt let its waiting time run out; the second
        // loss then has both a rewind's tokens and a fresh video.
        lost_round(() => { data.token_wallet = 0; VungleAd.TestMakeVideoAvailable(); });
        EngineDriver.RunFrames(150);
        L.tap_continue(video: true);
        G.run_until_playing();
        data.token_wallet = constants.REWIND_COST;
        VungleAd.TestMakeVideoAvailable();

        L.lose();
        // Sixty frames after the second loss both prompts are still enabled and the state is still
        // gameplay; the results only come later.
        EngineDriver.RunFrames(60);

        Assert.True(Object.FindObjectOfType<continue_message>().enabled);
        Assert.True(Object.FindObjectOfType<continue_message_video>().enabled);
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.True(results_up());
    }

    [Fact]
    public void a_rewind_after_losing_a_sticky_gel_row_removes_only_that_row_and_its_child_rows()
    {
        L.round(() => data.powerup_purchased(constants.power_ups.REWIND));
        G.run_until_playing();
        // Choosing STICKY and filling the gauge makes the top row carry child rows when it is
        // lost.
        rewarder.instance.set_random_power_up(constants.power_ups.STICKY);
        RewardsWorld.fill_gauge();
        Assert.NotEmpty(G.top_row.child_rows);
        int rows = G.rows.Count;
        // The row placed before the loss, kept to check it is the same object afterwards.
        row_script placed = G.rows[rows - 2];

        L.lose();
        L.tap_continue();
        G.run_until_playing();

        Assert.Equal(rows, G.rows.Count);
        Assert.Same(placed, G.rows[rows - 2]);
        // A Unity object converts to false once destroyed, so this shows the placed row survived
        // the rewind.
        Assert.True(placed);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void without_a_video_its_prompt_is_only_a_dim_copy_that_takes_no_press()
    {
        lost_round(() => data.token_wallet = constants.REWIND_COST);
        continue_message_video video = Object.FindObjectOfType<continue_message_video>();
        // With tokens but no video, the video prompt's token sprite is drawn at half alpha.
        Assert.Equal(0.5f, video.m_token_sprite.color.a);

        L.tap_continue(video: true);

        // The press on the dim prompt plays no video, sets no second chance and leaves the rewind
        // prompt enabled.
        Assert.DoesNotContain("VungleAd: playing a video", Debug.log);
        Assert.False(VungleAdListener.m_second_chance);
        Assert.True(Object.FindObjectOfType<continue_message>().enabled);
    }

    [Fact]
    public void a_round_lost_with_nothing_to_continue_ends_records_its_height_and_pans_the_camera_down()
    {
        L.round(() =>
        {
            data.powerup_purchased(constants.power_ups.HEAD_START);
            // One token short of a rewind, so nothing can continue; the stored head start lifts
            // the round above the recorded highest height of 10.
            data.token_wallet = constants.REWIND_COST - 1;
            data.highest_height = 10;
        });
        EngineDriver.RunFrames(2);
        L.tap(L.head_start);
        G.run_until_playing();
        Transform camera = common_script_camera.instance.transform;
        // Camera height at the top of the stack while playing, to compare with where it ends.
        float top = camera.position.y;

        L.lose();
        Assert.True(results_up());
        Assert.Equal(game_manager.game_states.LOST, game_manager.game_state);
        // The head start's 25 rows give a total of 25 and raise the highest height from 10 to 25.
        Assert.Equal(new float[] { 12, 25, 25 }, new float[] { data.average_height, data.total_rows_stacked, data.highest_height });
        Assert.True(camera.position.y < top - 10f);
        // The camera ends more than 10 units lower, centred on the middle of the rows as the first
        // row computes it.
        Assert.Equal(G.rows[0].find_middle_position_of_rows().y, camera.position.y, 3);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void a_round_that_unlocked_blocks_ends_on_the_unlocked_popup_and_the_back_key_leaves_the_results()
    {
        lost_round(() => data.token_wallet = 0);
        Assert.True(results_up());
        // Escape on the results returns to the main menu and removes the stack, so the next round
        // is built from scratch.
        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(2);
        Assert.Equal(constants.MENU_MAIN_MENU_STATE, G.manager.m_current_state);
        Assert.Null(GameObject.Find("stack"));

        L.round(() => data.token_wallet = 0);
        G.run_until_playing();
        // Block 7 is marked as just unlocked; the loss must then open the unlocked state and empty
        // the list.
        game_manager.instance.m_blocks_just_unlocked.Add(7);
        L.lose();

        Assert.True(EngineDriver.RunUntil(() => G.manager.m_current_state == constants.MENU_UNLOCKED_STATE, 600));
        Assert.Equal(game_manager.game_states.LOST, game_manager.game_state);
        Assert.Empty(game_manager.instance.m_blocks_just_unlocked);
    }

    [Fact]
    public void the_pause_button_stops_the_round_and_a_second_press_resumes_it()
    {
        L.round();
        G.run_until_playing();

        L.tap(L.pause);
        // The top row's x right after pausing; five frames later it must be unchanged, with time
        // scale 0 and the stack disabled.
        float x = G.top_row.transform.position.x;
        EngineDriver.RunFrames(5);
        Assert.Equal(constants.MENU_PAUSE_STATE, G.manager.m_current_state);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(G.stack.enabled);
        Assert.Equal(x, G.top_row.transform.position.x);

        L.tap(L.pause);
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(G.stack.enabled);
        // After the second press the row has moved again.
        Assert.NotEqual(x, G.top_row.transform.position.x);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void the_back_key_pauses_the_round_and_resumes_it()
    {
        L.round();
        G.run_until_playing();

        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(1);
        Assert.Equal(constants.MENU_PAUSE_STATE, G.manager.m_current_state);
        Assert.Equal(0f, Time.timeScale);

        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(1);
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(G.stack.enabled);
    }

    [Fact]
    public void a_press_on_the_head_start_while_paused_is_ignored_and_the_buttons_still_answer()
    {
        L.round(() => data.token_wallet = 1000);
        EngineDriver.RunFrames(2);
        // Paused two frames in, during the countdown.
        L.tap(L.pause);

        L.tap(L.head_start);
        L.tap(L.pause);

        // The head start press while paused spends no tokens and adds no rows: only the three base
        // rows remain.
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.Equal(1000, data.token_wallet);
        Assert.Equal(3, G.rows.Count);
    }

    // The engine may send a resume with no pause before it (at start): the prompts stay where they are.
    [Fact]
    public void a_resume_with_no_pause_before_it_moves_neither_the_head_start_nor_the_continue_prompt()
    {
        L.round(() => data.token_wallet = 1000);
        EngineDriver.RunFrames(2);
        Transform head = GameObject.Find("button_head_start").transform, prompt = Object.FindObjectOfType<continue_message>().transform;
        Transform video = Object.FindObjectOfType<continue_message_video>().transform;
        Vector3 head_at = head.position, prompt_at = prompt.position, video_at = video.position;

        // Each object gets OnApplicationPause(false) with no earlier pause(true); none of the
        // three may move.
        head.gameObject.SendMessage("OnApplicationPause", false);
        prompt.gameObject.SendMessage("OnApplicationPause", false);
        video.gameObject.SendMessage("OnApplicationPause", false);

        Assert.Equal(head_at, head.position);
        Assert.Equal(prompt_at, prompt.position);
        Assert.Equal(video_at, video.position);
    }

    [Fact]
    public void restart_from_the_pause_menu_starts_a_fresh_round()
    {
        L.round();
        G.run_until_playing();
        // Two near-aligned placements give the round height and rows that the restart must clear.
        G.tap_when(-0.03f, 0.03f);
        G.tap_when(-0.03f, 0.03f);
        L.tap(L.pause);

        L.tap(L.restart);
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, G.manager.m_current_state);
        Assert.Equal(1f, Time.timeScale);
        G.run_until_playing();

        Assert.Equal(0, data.current_height);
        Assert.Equal(4, G.rows.Count);
        // Counting objects tagged "row" shows no old rows were left behind: 4 is the three bases
        // plus the moving row.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("row").Length);
        Assert.Null(GameObject.Find("menu_PAUSE(Clone)"));
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void a_head_start_before_the_countdown_ends_stacks_25_rows_on_a_stored_one()
    {
        L.round(() => { data.powerup_purchased(constants.power_ups.HEAD_START); data.token_wallet = 1000; });
        EngineDriver.RunFrames(2);

        // Pressed two frames in, before the countdown ends.
        L.tap(L.head_start);
        G.run_until_playing();

        Assert.Equal(25, data.current_height);
        // 29 rows are the three bases, the 25 head-start rows and the moving row.
        Assert.Equal(29, G.rows.Count);
        // The stored head start is spent, leaving the PlayerPrefs count at 0 and the tokens
        // untouched.
        Assert.Equal(0, PlayerPrefs.GetInt("head_start"));
        Assert.Equal(1000, data.token_wallet);
        Assert.Empty(G.exceptions());
    }

    [Theory]
    [InlineData(250, 0, 25, 1f)]
    [InlineData(249, 249, 0, 0.5f)]
    public void without_stock_a_head_start_costs_its_tokens_and_with_fewer_the_button_is_dim_and_idle(int tokens, int left, int height, float alpha)
    {
        L.round(() => data.token_wallet = tokens);
        EngineDriver.RunFrames(2);
        SpriteRenderer token = GameObject.Find("button_head_start").transform.FindChild("token").GetComponent<SpriteRenderer>();

        L.tap(L.head_start);

        Assert.Equal(alpha, token.color.a);
        Assert.True(token.enabled);
        G.run_until_playing();
        Assert.Equal(left, data.token_wallet);
        Assert.Equal(height, data.current_height);
    }

    [Fact]
    public void a_head_start_is_taken_once_a_round_and_not_after_the_countdown()
    {
        L.round(() => data.powerup_purchased(constants.power_ups.HEAD_START, 2));
        EngineDriver.RunFrames(2);
        L.tap(L.head_start);
        // Calling setup_head_start_rows a second time leaves the height at 25 and one head start
        // in stock, so a round takes it only once.
        G.stack.setup_head_start_rows();
        Assert.Equal(25, data.current_height);
        Assert.Equal(1, data.amount_of_head_start);

        L.round(() => data.powerup_purchased(constants.power_ups.HEAD_START));
        G.run_until_playing();
        // Pressed after the countdown, the head start adds no height.
        L.tap(L.head_start);
        Assert.Equal(0, data.current_height);
        Assert.Equal(1, data.amount_of_head_start);
    }

    [Fact]
    public void the_sound_button_mutes_and_unmutes_and_swaps_its_sprite()
    {
        // Sound state is global, so it is set to on and unpaused first to give the toggle a known
        // start.
        game_manager.sound_on = true;
        AudioListener.pause = false;
        L.round();
        G.run_until_playing();
        L.tap(L.pause);
        button_ingame_toggle_audio button = Object.FindObjectOfType<button_ingame_toggle_audio>();
        SpriteRenderer sprite = button.GetComponent<SpriteRenderer>();

        L.tap(L.sound);
        Assert.False(game_manager.sound_on);
        Assert.True(AudioListener.pause);
        // The sprite is compared by reference with the button's own off and on sprites.
        Assert.Same(button.off_button, sprite.sprite);

        L.tap(L.sound);
        Assert.True(game_manager.sound_on);
        Assert.False(AudioListener.pause);
        Assert.Same(button.on_button, sprite.sprite);
    }
}
