// Set-up of the menu tests: the Blocks scene with buttons in its menu prefabs, and taps through button_manager.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class MenuWorld
{
    /// <summary>A button of type T on a child of parent (a scene object when parent is null), with its collider and text.</summary>
    public static T button<T>(GameObject parent, string name, float x = 0, float y = 0) where T : button, new()
    {
        return (T)button(typeof(T), parent, name, x, y);
    }

    public static button button(Type type, GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject go = parent == null ? new GameObject(name) : GameWorld.child(parent, name);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.tag = "button";
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        button script = (button)go.AddComponent(type);
        script.m_button_text = GameWorld.child(go, "text").AddComponent<TextMesh>();
        return script;
    }

    /// <summary>Taps the middle of an object (moved off by dx pixels on release; held runs while pressed) and lets the button animate.</summary>
    public static void tap(GameObject go, float dx = 0, Action held = null)
    {
        Vector3 cam = common_script_camera.instance.transform.position;
        Vector3 at = new Vector3((go.transform.position.x - cam.x) * 100, (go.transform.position.y - cam.y) * 100, 0);
        int logged = Debug.log.Count;
        EngineDriver.PressMouse(at);
        EngineDriver.RunFrames(1);
        if (held != null) held();
        EngineDriver.ReleaseMouse(at + new Vector3(dx, 0, 0));
        EngineDriver.RunFrames(6);
        string error = Debug.log.Skip(logged).FirstOrDefault(line => line.StartsWith("Exception"));
        if (error != null) throw new InvalidOperationException(error);
    }

    public static void tap(string name) { tap(GameObject.Find(name)); }

    /// <summary>A quick menu and a button at world (1, 3, z) whose message toggles it.</summary>
    public static quick_menu_controller quick_menu(string name, float z)
    {
        GameObject go = new GameObject(name);
        quick_menu_controller menu = go.AddComponent<quick_menu_controller>();
        menu.m_quick_menu_arrow = GameWorld.child(go, "arrow").AddComponent<SpriteRenderer>();
        button toggle = button<button>(null, "button_" + name);
        toggle.transform.position = new Vector3(1, 3, z);
        toggle.m_target = go;
        toggle.m_message = "toggle_menu";
        EngineDriver.RunFrames(1);
        return menu;
    }

    /// <summary>
    /// The Blocks scene with the menus of this area: the main menu (settings, tutorial), settings
    /// (build_info, credits, about, language, more games, back), credits (scrolling text, back), about
    /// (close, main menu) and the tutorial (comic, how to play, dialogue box; the tapper if tapper).
    /// </summary>
    public static menu_manager scene(bool tapper = false, Action<GameObject[]> fill = null)
    {
        return GameWorld.blocks_scene(prefabs =>
        {
            GameWorld.set_static(typeof(game_manager), "m_game_state", game_manager.game_states.INVALID);
            GameObject camera = GameObject.Find("camera");
            GameWorld.child(camera, "game_over_trigger").AddComponent<BoxCollider2D>();
            camera.AddComponent<camera_controller>().m_bg_color = camera.AddComponent<SpriteRenderer>();

            button<button_settings>(prefabs[0], "button_settings", -2);
            button<button_tutorial>(prefabs[0], "button_tutorial", 2);

            GameWorld.child(prefabs[3], "build_info").AddComponent<TextMesh>().text = "1.0";
            button<button_credits>(prefabs[3], "button_credits", -3);
            button<button_about>(prefabs[3], "button_about", -1.5f);
            button<button_language>(prefabs[3], "button_language", 0);
            button<button_more_games>(prefabs[3], "button_more_games", 1.5f);
            button<button_back>(prefabs[3], "button_back", 3);

            GameWorld.add<credit_script>(GameWorld.child(prefabs[5], "credits_text")).gameObject.AddComponent<TextMesh>();
            button<button_back>(prefabs[5], "button_back", 3);

            button<button_menu_close>(prefabs[6], "button_menu_close", -2);
            button<button_menu_main>(prefabs[6], "button_menu_main", 2);

            tutorial(prefabs[4], tapper);

            GameObject assets = new GameObject("rewarder_assets");
            foreach (string part in new[] { "confetti", "height_line_pass", "ring_slowmo_2", "ring_replenish", "fireworks_blue", "ring_sticky", "perfect_placement" })
                GameWorld.child(assets, part).AddComponent<ParticleSystem>();
            GameWorld.child(assets, "achievement_text").AddComponent<TextMesh>().gameObject.AddComponent<achievement_text_script>();
            GameWorld.child(assets, "gell_bounce").AddComponent<gell_bounce_controller>();
            GameWorld.child(assets, "banner_place_holder/banner_reward_text").AddComponent<TextMesh>();
            GameWorld.child(assets, "banner_place_holder/player_name_text").AddComponent<TextMesh>();
            if (fill != null) fill(prefabs);
        });
    }

    /// <summary>The tutorial prefab: the pieces menu_tutorial_state spreads out, the comic, how to play, the dialogue box.</summary>
    public static void tutorial(GameObject prefab, bool tapper)
    {
        foreach (string part in new[] { "hud/hud_sprite", "stack", "count_down_animation", "continue_message", "continue_message_video" })
            GameWorld.child(prefab, part);
        GameObject box = GameWorld.child(prefab, "tutorial_dialogue_box");
        box.AddComponent<SpriteRenderer>();
        tutorial_dialogue_box dialogue = box.AddComponent<tutorial_dialogue_box>();
        GameObject text = GameWorld.child(box, "tutorial_text");
        text.AddComponent<MeshRenderer>();
        dialogue.m_text_mesh = text.AddComponent<TextMesh>();
        dialogue.m_little_guy_sprite = GameWorld.child(box, "little_guy").AddComponent<SpriteRenderer>();

        how_to_play pages = button<how_to_play>(prefab, "how_to_play", 0, 5.12f);
        foreach (string page in new[] { "page_1", "page_2", "page_3", "m_back_button" })
            typeof(how_to_play).GetField(page).SetValue(pages, GameWorld.child(pages.gameObject, page));
        pages.gameObject.SetActive(false);

        button_commic_next comic = button<button_commic_next>(prefab, "button_comic", 0, 5.12f);
        foreach (FieldInfo field in typeof(button_commic_next).GetFields())
            if (field.FieldType == typeof(GameObject) && field.Name != "m_target")
            {
                GameObject part = field.Name == "how_to_play" ? pages.gameObject : GameWorld.child(prefab, field.Name);
                if (field.Name.StartsWith("object")) part.SetActive(false);
                field.SetValue(comic, part);
            }

        if (!tapper) return;
        GameObject tap = GameWorld.child(prefab, "tutorial_tap");
        tap.tag = "tutorial_tap";
        tap.AddComponent<SpriteRenderer>();
        tap.AddComponent<tutorial_tapper>();
    }
}
