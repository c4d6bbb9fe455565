using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void init_boots_the_game_and_saves_its_data()
    {
        GameWorld.boot();

        game_data data = game_manager.game_data_stored;
        Assert.True(data.b_build);
        Assert.Equal(1, PlayerPrefs.GetInt("b_build"));
        Assert.True(data.unlocked_blocks[54]);
        Assert.Equal(UnibillState.SUCCESS, game_manager.iap_manager_script.m_iap_system_state);
        Assert.True(game_be.game_be_initialized);
        Assert.Equal("Blocks", Application.loadedLevelName);
        Assert.NotNull(HoneyTracks.Tracking.GetInstance());
        Assert.NotNull(GameObject.Find("game_manager").GetComponent<mission_manager>());
    }

    [Fact]
    public void the_blocks_scene_opens_the_main_menu()
    {
        menu_manager manager = GameWorld.blocks_scene();

        Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
        Assert.NotNull(GameObject.Find("menu_main_menu(Clone)"));
    }
}
