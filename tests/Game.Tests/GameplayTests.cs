using UnityEngine;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void pushing_gameplay_counts_down_and_starts_a_round_with_one_row_moving()
    {
        GameplayWorld.start_round(() => game_manager.game_data_stored.current_streak = 4);
        Assert.Same(common_script_camera.instance.transform, GameObject.Find("hud").transform.parent);
        Assert.Null(GameObject.Find("stack").transform.parent);

        GameplayWorld.run_until_playing();

        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, GameplayWorld.manager.m_current_state);
        Assert.Equal(game_manager.game_states.PLAYING, game_manager.game_state);
        Assert.Equal(0, game_manager.game_data_stored.current_streak + game_manager.game_data_stored.current_height + game_manager.game_data_stored.current_perfects);
        Assert.Equal(4, GameplayWorld.rows.Count);
        float x = GameplayWorld.top_row.transform.position.x;
        EngineDriver.RunFrames(1);
        Assert.True(GameplayWorld.top_row.transform.position.x > x);
        Assert.Empty(GameplayWorld.exceptions());
    }
}
