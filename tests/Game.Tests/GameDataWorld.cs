// Set-up of the saved game data tests: a second launch reading PlayerPrefs back from their file.
using System.Linq;
using UnityEngine;

public static class GameDataWorld
{
    /// <summary>
    /// Launches again as the start does, with PlayerPrefs forgotten in memory so they are read from
    /// the file; clear_saved_data is init's inspector flag; placed_manager puts a game_manager in the scene.
    /// </summary>
    public static game_data relaunch(bool clear_saved_data = false, bool placed_manager = false)
    {
        GameWorld.reset();
        PlayerPrefs.Reload();
        if (placed_manager) new GameObject("game_manager").AddComponent<game_manager>();
        new GameObject("audio_manager").AddComponent<audio_manager>();
        init boot_script = new GameObject("init").AddComponent<init>();
        boot_script.m_ab_chooser = false;
        boot_script.m_clear_saved_data = clear_saved_data;
        EngineDriver.RunUntil(() => Application.loadedLevelName == "Blocks", 600);
        return game_manager.game_data_stored;
    }

    /// <summary>The HUD's token display, started, with the Play Games user signed in for the achiever.</summary>
    public static TextMesh token_display()
    {
        Social.localUser.Authenticate(success => { });
        GameObject display = new GameObject("token_text");
        display.AddComponent<token_text>().m_token_text = display.AddComponent<TextMesh>();
        EngineDriver.RunFrames(1);
        return display.GetComponent<TextMesh>();
    }

    /// <summary>The 12-hour reminders scheduled since the last launch.</summary>
    public static int reminders_scheduled()
    {
        return Debug.log.Count(l => l.StartsWith("PushNotificationsAndroid: local notification in 43200 s"));
    }

    public static int tokens_spent_reported()
    {
        return GooglePlayGames.PlayGamesPlatform.TestGetIncrementSteps(be_lookups.googleplay_achievements["ach_scrooge_mcbrick"]);
    }
}
