using UnityEngine;
using Xunit;
using G = GameplayWorld;
using L = LosingWorld;

public class LosingTests
{
    static game_data data { get { return game_manager.game_data_stored; } }

    static void lost_round(System.Action fill = null)
    {
        L.round(fill);
        G.run_until_playing();
        L.lose();
    }

    static bool results_up() { return EngineDriver.RunUntil(() => G.manager.m_current_state == constants.MENU_GAMEOVER_STATE, 600); }

    [Fact]
    public void a_lost_round_goes_on_after_a_stored_rewind_and_its_countdown_on_a_slower_sticky_row()
    {
        L.round(() => { data.powerup_purchased(constants.power_ups.REWIND); data.token_wallet = 1000; });
        G.run_until_playing();
        G.stack.current_move_timer = 9f;
        L.lose();

        L.tap_continue();
        Assert.Equal(0, PlayerPrefs.GetInt("rewind"));
        Assert.Equal(1000, data.token_wallet);
        G.run_until_playing();

        Assert.Equal(4, G.rows.Count);
        Assert.Equal(6, G.top_row.blocks.Count);
        Assert.True(G.top_row.m_row_is_sticky_wont_drop_blocks);
        Assert.Equal(2.7f, G.stack.current_move_timer, 3);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void without_stock_a_rewind_costs_its_tokens_and_only_one_is_offered_a_round()
    {
        lost_round(() => data.token_wallet = 2 * constants.REWIND_COST);
        L.tap_continue();
        Assert.Equal(constants.REWIND_COST, data.token_wallet);
        G.run_until_playing();

        L.lose();

        Assert.Equal(-999f, Object.FindObjectOfType<continue_message>().transform.position.x);
        Assert.True(results_up());
        Assert.Equal(constants.REWIND_COST, data.token_wallet);
    }

    [Fact]
    public void a_lost_round_goes_on_after_the_offered_video()
    {
        lost_round(() => { data.token_wallet = 0; VungleAd.TestMakeVideoAvailable(); });

        L.tap_continue(video: true);
        G.run_until_playing();

        Assert.Equal(4, G.rows.Count);
        Assert.False(VungleAd.Instance().IsVideoAvailable());
        Assert.False(VungleAdListener.m_second_chance);
        Assert.Empty(G.exceptions());
    }

    [Fact]
    public void without_a_video_its_prompt_is_only_a_dim_copy_that_takes_no_press()
    {
        lost_round(() => data.token_wallet = constants.REWIND_COST);
        continue_message_video video = Object.FindObjectOfType<continue_message_video>();
        Assert.Equal(0.5f, video.m_token_sprite.color.a);

        L.tap_continue(video: true);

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
            data.token_wallet = constants.REWIND_COST - 1;
            data.highest_height = 10;
        });
        EngineDriver.RunFrames(2);
        L.tap(L.head_start);
        G.run_until_playing();
        Transform camera = common_script_camera.instance.transform;
        float top = camera.position.y;

        L.lose();
        Assert.True(results_up());
        Assert.Equal(game_manager.game_states.LOST, game_manager.game_state);
        Assert.Equal(new float[] { 12, 25, 25 }, new float[] { data.average_height, data.total_rows_stacked, data.highest_height });
        Assert.True(camera.position.y < top - 10f);
        Assert.Equal(G.rows[0].find_middle_position_of_rows().y, camera.position.y, 3);
        Assert.Empty(G.exceptions());
    }
}
