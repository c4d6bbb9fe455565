using UnityEngine;
using Xunit;

public class GameplayTests
{
    static game_data data { get { return game_manager.game_data_stored; } }

    [Fact]
    public void pushing_gameplay_counts_down_and_starts_a_round_with_one_row_moving()
    {
        GameplayWorld.start_round(() => data.current_streak = 4);
        Assert.Same(common_script_camera.instance.transform, GameObject.Find("hud").transform.parent);
        Assert.Null(GameObject.Find("stack").transform.parent);

        GameplayWorld.run_until_playing();

        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, GameplayWorld.manager.m_current_state);
        Assert.Equal(game_manager.game_states.PLAYING, game_manager.game_state);
        Assert.Equal(0, data.current_streak + data.current_height + data.current_perfects);
        Assert.Equal(4, GameplayWorld.rows.Count);
        float x = GameplayWorld.top_row.transform.position.x;
        EngineDriver.RunFrames(1);
        Assert.True(GameplayWorld.top_row.transform.position.x > x);
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Fact]
    public void taps_drop_rows_perfect_forgiven_and_overhanging()
    {
        GameplayWorld.start_round();
        GameplayWorld.run_until_playing();
        SpriteRenderer gauge_point = GameObject.Find("power_up_circle_" + data.number_of_gauges).transform.FindChild("part_0").renderer as SpriteRenderer;

        GameplayWorld.tap_when(-0.03f, 0.03f);
        Assert.Equal(1, data.current_perfects);
        Assert.True(gauge_point.enabled);
        GameplayWorld.tap_when(0.1f, 0.3f);
        Assert.Equal(2, data.current_streak);
        Assert.Equal(1, data.current_perfects);
        GameplayWorld.tap_when(-0.95f, -0.75f);

        Assert.Equal(5, GameplayWorld.rows[GameplayWorld.rows.Count - 2].blocks.Count);
        Assert.Equal(5, GameplayWorld.stack.current_row_length);
        Assert.Equal(1f, data.total_blocks_lost);
        Assert.Equal(2, data.highest_streak);
        Assert.Equal(1, data.average_streak);
        Assert.Equal(0, data.current_streak);
        Assert.Equal(3, data.current_height);
        Assert.Equal("3", GameObject.Find("score").GetComponent<TextMesh>().text);
        Assert.Equal(2.6f, GameplayWorld.stack.current_move_timer, 3);
        Assert.Equal(5, GameplayWorld.top_row.blocks.Count);
        float x = GameplayWorld.top_row.transform.position.x;
        EngineDriver.RunFrames(1);
        Assert.True(GameplayWorld.top_row.transform.position.x < x);
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Theory]
    [InlineData(-0.03f, 6, 1)]
    [InlineData(0.03f, 6, 1)]
    [InlineData(-0.04f, 6, 0)]
    [InlineData(0.04f, 6, 0)]
    [InlineData(-0.35f, 6, 0)]
    [InlineData(0.35f, 6, 0)]
    [InlineData(-0.37f, 5, 0)]
    [InlineData(0.37f, 5, 0)]
    public void a_row_within_0_035_is_perfect_and_within_0_36_keeps_its_blocks(float at, int kept, int perfects)
    {
        GameplayWorld.start_round();
        GameplayWorld.run_until_playing();

        GameplayWorld.tap_at(at);

        Assert.Equal(kept, GameplayWorld.rows[GameplayWorld.rows.Count - 2].blocks.Count);
        Assert.Equal(perfects, data.current_perfects);
        Assert.Equal(kept == 6 ? 1 : 0, data.current_streak);
        Assert.Equal(1, data.current_height);
    }

    [Fact]
    public void a_longer_row_is_kept_at_six_and_trimmed_on_one_side_only()
    {
        GameplayWorld.start_round();
        GameplayWorld.run_until_playing();
        GameplayWorld.tap_at(-1.9f);
        row_script below = GameplayWorld.rows[GameplayWorld.rows.Count - 2];
        Assert.Equal(3, below.blocks.Count);

        GameplayWorld.stack.current_row_length = 9;
        Assert.Equal(6, GameplayWorld.stack.current_row_length);
        Assert.Equal(6, GameplayWorld.top_row.blocks.Count);
        GameplayWorld.tap_at(-0.96f);

        row_script placed = GameplayWorld.rows[GameplayWorld.rows.Count - 2];
        Assert.Equal(5, placed.blocks.Count);
        Assert.Equal(5, GameplayWorld.stack.current_row_length);
        Assert.True(placed.blocks[4].transform.position.x > below.blocks[2].transform.position.x + 0.36f);
        Assert.Equal(4f, data.total_blocks_lost);
    }

    [Theory]
    [InlineData(false, 1.5f, 2.0f)]
    [InlineData(false, 11f, 10.2f)]
    [InlineData(false, 5f, 5f)]
    [InlineData(true, 2.2f, 2.3f)]
    [InlineData(true, 10f, 9.4f)]
    public void the_row_speed_is_kept_within_its_build_range(bool b_build, float speed, float kept)
    {
        GameplayWorld.start_round();
        data.b_build = b_build;

        GameplayWorld.stack.current_move_timer = speed;

        Assert.Equal(kept, GameplayWorld.stack.current_move_timer);
    }

    [Fact]
    public void a_row_slides_to_the_wall_and_reports_the_hit_as_a_loss()
    {
        GameplayWorld.start_round(() => data.token_wallet = constants.REWIND_COST);
        GameplayWorld.run_until_playing();
        continue_message message = Object.FindObjectOfType<continue_message>();

        Assert.True(EngineDriver.RunUntil(() => !GameplayWorld.top_row.enabled, 600));

        Assert.True(GameplayWorld.top_row.transform.position.x >= 3.2f);
        Assert.True(message.enabled);
        Assert.Equal(-1.4f, message.transform.position.x, 3);
        Assert.False((bool)GameWorld.get_field(GameplayWorld.stack, "m_is_listening_for_input"));
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Fact]
    public void a_row_with_bounces_turns_at_the_walls()
    {
        GameplayWorld.start_round();
        GameplayWorld.run_until_playing();
        GameplayWorld.stack.number_of_bounces_for_rows = 1;
        GameplayWorld.tap_at(0f);
        row_script row = GameplayWorld.top_row;

        Assert.True(EngineDriver.RunUntil(() => row.hit_wall, 600));
        float min = row.transform.position.x, max = min;
        for (int i = 0; i < 300; i++)
        {
            EngineDriver.RunFrames(1);
            min = Mathf.Min(min, row.transform.position.x);
            max = Mathf.Max(max, row.transform.position.x);
        }

        Assert.True(row.enabled);
        Assert.InRange(min, -3.9f, -3.8f);
        Assert.InRange(max, -0.05f, 0.05f);
        Assert.Equal(-999f, Object.FindObjectOfType<continue_message>().transform.position.x);
        GameplayWorld.tap_at(0f);
        Assert.Equal(0, GameplayWorld.stack.number_of_bounces_for_rows);
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Fact]
    public void the_camera_follows_from_five_rows_up_and_the_hud_reads_height_best_and_next_zone()
    {
        GameplayWorld.start_round(() =>
        {
            data.highest_height = 12;
            data.current_theme = (int)constants.THEMES.SUMMER;
        });
        GameplayWorld.run_until_playing();
        Transform camera = common_script_camera.instance.transform;

        for (int i = 0; i < 4; i++) GameplayWorld.tap_when(-0.03f, 0.03f);
        EngineDriver.RunFrames(61);
        Assert.Equal(0f, camera.position.y);
        GameplayWorld.tap_when(-0.03f, 0.03f);
        Vector3 middle = GameplayWorld.rows[GameplayWorld.rows.Count - 2].find_middle_position_of_rows();
        EngineDriver.RunFrames(61);

        Assert.Equal(middle.y - 3.52f, camera.position.y, 3);
        Assert.Equal(middle.x - 3.84f, camera.position.x, 3);
        Assert.Equal("5", GameObject.Find("score").GetComponent<TextMesh>().text);
        Assert.Equal("BEST: 12", GameObject.Find("high_score").GetComponent<TextMesh>().text);
        Assert.Equal("-6 M", GameObject.Find("height_text").GetComponent<TextMesh>().text);
        Assert.Empty(GameplayWorld.exceptions());
    }

    [Fact]
    public void there_is_no_large_part_past_the_last_block()
    {
        GameplayWorld.start_round();
        block_manager blocks = GameObject.Find("block_manager").GetComponent<block_manager>();

        Assert.Null(blocks.load_large_block_part(blocks.m_blocks.Length, constants.BLOCK_PARTS.COLOR));
        Assert.NotNull(blocks.load_large_block_part(blocks.m_blocks.Length - 1, constants.BLOCK_PARTS.COLOR));
    }
}
