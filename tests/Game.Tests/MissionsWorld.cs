// Set-up of the missions, achievements, daily gift and statistics tests: the blank scene objects
// and menu prefab children those scripts look up, with the inspector fields they read.
using System;
using UnityEngine;
using Tier = mission_manager.mission_tier;
using Ids = mission_manager.mission_ids;

public static class MissionsWorld
{
    public static mission_manager missions { get { return game_manager.mission_manager_script; } }

    /// <summary>The Blocks scene (GameWorld.blocks_scene) with its rewarder object.</summary>
    public static menu_manager scene(Action<GameObject[]> fill = null)
    {
        menu_manager manager = GameWorld.blocks_scene(fill);
        new GameObject("rewarder").AddComponent<rewarder>();
        return manager;
    }

    /// <summary>Puts these missions in the easy, medium and hard slots, texts from the locale.</summary>
    public static void set_missions(params Ids[] slots)
    {
        for (int i = 0; i < 3; i++)
            missions.active_mission_list[i] = new mission(slots[i], (Tier)i, game_manager.locale.MISSION_DESCRIPTION[slots[i]][i]);
    }

    public static TextMesh text(GameObject parent, string name)
    {
        return GameWorld.child(parent, name).AddComponent<TextMesh>();
    }

    /// <summary>A button of type T at (x, y) units from the parent's centre, with its label.</summary>
    public static T button<T>(GameObject parent, string name, float x, float y) where T : button, new()
    {
        return MenuWorld.button<T>(parent, name, x, y);
    }

    /// <summary>Taps (x, y) units from the view's centre, where the menus sit, and lets the button act.</summary>
    public static void tap(float x, float y)
    {
        EngineDriver.Click(new Vector3((x + 3.84f) * 100f, (y + 5.12f) * 100f, 0f));
        EngineDriver.RunFrames(5);
    }

    public static mission_displayer displayer(GameObject parent, string name, int slot, bool auto_tick)
    {
        GameObject go = GameWorld.child(parent, name);
        mission_displayer shown = go.AddComponent<mission_displayer>();
        shown.m_mission_difficulty = (Tier)slot;
        shown.m_auto_set_check_mark = auto_tick;
        shown.text = text(go, "text");
        shown.m_text_worth = text(go, "worth");
        shown.m_check_box = GameWorld.child(go, "check_box").AddComponent<SpriteRenderer>();
        shown.m_check_box.enabled = false;
        return shown;
    }

    /// <summary>The level results prefab: three sliding mission rows "mission_1..3", texts, hud and buttons.</summary>
    public static void results(GameObject prefab)
    {
        level_results_display results = prefab.AddComponent<level_results_display>();
        results.m_missinos = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            results.m_missinos[i] = GameWorld.child(prefab, "row_" + i).transform;
            displayer(results.m_missinos[i].gameObject, "mission_" + (i + 1), i, false);
        }
        results.m_final_height_text = text(prefab, "final_height_text");
        results.m_final_height_value = text(prefab, "final_height_value");
        results.m_current_woolong_text = text(prefab, "woolong_text");
        results.m_high_score_text = text(prefab, "high_score_text");
        results.m_high_score_value = text(prefab, "high_score_value");
        results.m_hud = GameWorld.child(prefab, "hud");
        results.m_lower_buttons = GameWorld.child(prefab, "lower_buttons");
    }

    /// <summary>The daily gift prefab: 16 boxes token_star_0..15 in a 4 x 4 grid calling button_i, sprites, message, close button.</summary>
    public static void gift(GameObject prefab)
    {
        daily_gift_challenge gift = prefab.AddComponent<daily_gift_challenge>();
        for (int i = 0; i < 6; i++) gift.m_sprites.Add(new Sprite());
        gift.ps_good = GameWorld.child(prefab, "ps_good").AddComponent<ParticleSystem>();
        gift.ps_bad = GameWorld.child(prefab, "ps_bad").AddComponent<ParticleSystem>();
        gift.m_text_script = text(prefab, "message");
        gift.m_close_button = button<button>(prefab, "button_close", 0f, -3f);
        for (int i = 0; i < 16; i++)
        {
            button box = button<button>(prefab, "token_star_" + i, i % 4 - 1.5f, i / 4 - 1.5f);
            box.gameObject.AddComponent<SpriteRenderer>();
            box.m_message = "button_" + i;
            box.m_target = prefab;
        }
    }

    public static void tap_box(int i)
    {
        tap(i % 4 - 1.5f, i / 4 - 1.5f);
    }

    /// <summary>The percent reported for a game achievement key (-1: never reported).</summary>
    public static double achievement(string key)
    {
        double found = -1;
        Social.LoadAchievements(list => { foreach (var a in list) if (a.id == be_lookups.googleplay_achievements[key]) found = a.percentCompleted; });
        return found;
    }

    public static int steps(string key)
    {
        return GooglePlayGames.PlayGamesPlatform.TestGetIncrementSteps(be_lookups.googleplay_achievements[key]);
    }

    /// <summary>Collects all pieces of these bricks, as the unlocker counts them.</summary>
    public static void collect(params int[] bricks)
    {
        foreach (int b in bricks)
            game_manager.game_data_stored.collected_block_pieces[b] = constants.BLOCK_UNLOCK_PREREQUISITES[b][11];
    }
}
