// Set-up of the rewards tests: a round (GameplayWorld) whose scene also holds the results [11],
// unlocked [20] and pause [2] menus, the pause button, and steps that climb, fill the gauge and lose.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RewardsWorld
{
    static game_data data { get { return game_manager.game_data_stored; } }

    /// <summary>A round in the given theme started and playing; fill runs before the first frame, as in start_round.</summary>
    public static menu_manager play(constants.THEMES theme, Action fill = null)
    {
        menu_manager manager = GameplayWorld.start_round(() =>
        {
            GameObject[] p = GameWorld.menu_prefabs;
            MissionsWorld.results(p[11]);
            GameplayWorld.block(p[20], "block");
            MenuWorld.button<button_unlocked_ok>(p[20], "button_unlocked_ok", 0f, -2f);
            MenuWorld.button<button_menu_main>(p[2], "button_menu_main");
            MenuWorld.button<button_ingame_pause>(GameWorld.child(p[1], "hud"), "button_pause");
            data.current_theme = (int)theme;
            if (fill != null) fill();
        });
        GameplayWorld.run_until_playing();
        return manager;
    }

    /// <summary>Places n rows kept whole but not perfect (0.1 off, alternately either side).</summary>
    public static void climb(int n)
    {
        for (int i = 0; i < n; i++) GameplayWorld.tap_at(data.current_height % 2 == 0 ? 0.1f : -0.1f);
    }

    /// <summary>Places perfect rows until the gauge of the round fills.</summary>
    public static void fill_gauge()
    {
        for (int i = 0; i < data.number_of_gauges; i++) GameplayWorld.tap_at(0f);
    }

    /// <summary>Lets the row slide to the wall with no tokens for a continue, until the menu after the round is on top.</summary>
    public static void lose(menu_manager manager)
    {
        data.token_wallet = 0;
        if (!EngineDriver.RunUntil(() => manager.m_current_state != constants.MENU_MAIN_GAMEPLAY, 1800))
            throw new InvalidOperationException("the round did not end");
    }

    public static IEnumerable<T> all<T>() { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>(); }

    /// <summary>The banners placed on the stack (copies of banner_place_holder), lowest first: "height name".</summary>
    public static List<string> banners()
    {
        return all<banner_info_render>().Where(b => b.name.EndsWith("(Clone)"))
            .OrderBy(b => b.transform.position.y).Select(b => b.m_player_hieght_banner_text.text + " " + b.m_player_user_text.text).ToList();
    }

    /// <summary>The names of the discovery zones on the stack.</summary>
    public static List<string> zones()
    {
        return all<discovery_zone>().Select(z => z.name).Where(n => n.StartsWith("Descovery_zone_")).ToList();
    }

    /// <summary>The block ids of the zones this round.</summary>
    public static List<int> zone_blocks()
    {
        return game_manager.blocker_unlocker_script.m_block_unlock_prerequisites.Select(r => r[0]).ToList();
    }

    /// <summary>A part of the rewarder's (its assets, some moved under the camera).</summary>
    public static T part<T>(string field) { return (T)GameWorld.get_field(rewarder.instance, field); }

    public static achievement_text_script banner_text { get { return part<achievement_text_script>("m_achievement_text_script"); } }

    /// <summary>The graphics the achievement banner shows.</summary>
    public static List<int> shown_graphics()
    {
        GameObject[] g = banner_text.m_text_graphics;
        return Enumerable.Range(0, g.Length).Where(i => g[i].GetComponent<SpriteRenderer>().enabled).ToList();
    }
}
