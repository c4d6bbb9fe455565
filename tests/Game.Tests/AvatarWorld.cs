// Set-up of the profile, brickelpedia and brickel chooser/editor tests: the objects and menu prefabs
// those screens hold, named as the code finds them, with the components it gets.
using System.Collections.Generic;
using UnityEngine;
using W = GameWorld;

public static class AvatarWorld
{
    /// <summary>The Blocks scene with the block catalogues and the profile (15), brickelpedia (16) and select (17) prefabs.</summary>
    public static menu_manager blocks()
    {
        // These statics outlive a test. Clearing them keeps one test's remembered scroll position
        // out of the next.
        W.set_static(typeof(menu_sidescroller), "ms_backup_screen_position", Vector3.zero);
        W.set_static(typeof(menu_scroller), "ms_backup_screen_position", Vector3.zero);
        // Also static. Left true, the Blocks scene would start as if just back from the chooser.
        button_back_from_chooser.m_just_returned_from_chooser = false;
        return W.blocks_scene(p =>
        {
            block_managers();
            W.add<button_profile>(W.child(p[0], "button_profile"));
            W.add<button_brickelpedia>(W.child(p[0], "button_brickelpedia"));
            W.add<button_brickelz>(W.child(p[0], "button_brickelz"));
            profile(p[15]);
            brickelpedia(p[16]);
            select(p[17]);
        });
    }

    /// <summary>After button_brickelz: makes what the chooser scene holds, then runs its first frames.</summary>
    public static GameObject chooser()
    {
        // Waits until the chooser level is the loaded one, so the objects made next belong to it.
        EngineDriver.RunUntil(() => Application.loadedLevelName == "brickel_chooser", 5);
        GameObject screen = spawn(chooser_screen()).gameObject;
        // Seven slots: 0 is the editor, 5 the save question and 6 the erase question. The null
        // ones are filled with blank prefabs by scene.
        GameObject[] prefabs = new GameObject[7];
        prefabs[0] = editor();
        prefabs[5] = dialog("menu_brickel_save", false);
        prefabs[6] = dialog("menu_brickel_erase", true);
        scene(prefabs);
        return screen;
    }

    /// <summary>The block catalogues, the camera, the skrim and a menu_manager with these prefabs (blank ones elsewhere).</summary>
    public static menu_manager scene(GameObject[] prefabs)
    {
        block_managers();
        W.camera_and_skrim();
        GameObject[] list = new GameObject[22];
        // Null slots and ids past the given array get a blank prefab named menu_<id>, so all 22
        // ids are filled. With the chooser's 7 slots, ids 7 to 21 are blank.
        for (int i = 0; i < 22; i++) list[i] = i < prefabs.Length && prefabs[i] != null ? prefabs[i] : W.prefab("menu_" + i);
        return W.menu_manager_with(list);
    }

    /// <summary>
    /// GameObject.Find sees active objects only, so this throws when no active object is named
    /// menu_manager.
    /// </summary>
    public static menu_manager manager { get { return GameObject.Find("menu_manager").GetComponent<menu_manager>(); } }

    /// <summary>The live copy of a prefab of the Blocks scene's menu list.</summary>
    public static GameObject open(int id) { return GameObject.Find(W.menu_prefabs[id].name + "(Clone)"); }

    /// <summary>A live copy of a prefab, as a loaded scene holds it.</summary>
    public static Transform spawn(GameObject prefab) { return ((GameObject)Object.Instantiate(prefab)).transform; }

    /// <summary>Presses the button of root (or of its child at path), as a tap ends, and runs two frames.</summary>
    public static void press(GameObject root, string path = null)
    {
        (path == null ? root.transform : root.transform.FindChild(path)).GetComponent<button>().handle_press_event();
        // The handler above is called directly, not through a touch. A missing child at path or a
        // missing button component throws before these frames run.
        EngineDriver.RunFrames(2);
    }

    /// <summary>Marks a block unlocked with these pieces collected.</summary>
    public static void collect(constants.BLOCKS block, int pieces)
    {
        // Indexed by the enum's value, which must lie within both arrays. The piece count is
        // replaced, not added to.
        game_manager.game_data_stored.unlocked_blocks[(int)block] = true;
        game_manager.game_data_stored.collected_block_pieces[(int)block] = pieces;
    }

    /// <summary>A press, a drag to the second point over a few frames, and a release there.</summary>
    public static void drag(Vector3 from, Vector3 to, int frames = 3)
    {
        EngineDriver.PressMouse(from);
        EngineDriver.RunFrames(1);
        // Each step moves a fraction i / frames of the way. With 3 frames, x goes from 600 to 300
        // by 500, 400 and 300. Frames of 0 or less give a press and a release with no move. A drag
        // runs frames + 2 frames in all.
        for (int i = 1; i <= frames; i++)
        {
            EngineDriver.MoveMouse(Vector3.Lerp(from, to, (float)i / frames));
            EngineDriver.RunFrames(1);
        }
        EngineDriver.ReleaseMouse(to);
        EngineDriver.RunFrames(1);
    }

    static void block_managers()
    {
        foreach (string name in new[] { "block_manager", "block_manager_large" })
        {
            block_manager manager = new GameObject(name).AddComponent<block_manager>();
            // One entry per block up to constants.MAX_BRICKELZ. Resources.Load gives null for a
            // sprite it cannot find, so a missing sprite stays null and raises no error.
            manager.m_blocks = new block_manager.block_class[constants.MAX_BRICKELZ];
            for (int i = 0; i < manager.m_blocks.Length; i++)
                manager.m_blocks[i] = new block_manager.block_class { m_color = sprite("color", i), m_top = sprite("top", i), m_eyes = sprite("eyes", i), m_mouth = sprite("mouth", i), m_bottom = sprite("bottom", i) };
        }
    }

    static Sprite sprite(string part, int block) { return Resources.Load<Sprite>(part + "_" + block); }

    /// <summary>A block_script with its base renderer and part renderers.</summary>
    public static block_script block(GameObject go)
    {
        // The base renderer sits on go itself. Only the four parts get children.
        go.AddComponent<SpriteRenderer>();
        block_script script = go.AddComponent<block_script>();
        script.m_top = W.add<SpriteRenderer>(W.child(go, "top"));
        script.m_eyes = W.add<SpriteRenderer>(W.child(go, "eyes"));
        script.m_mouth = W.add<SpriteRenderer>(W.child(go, "mouth"));
        script.m_bottom = W.add<SpriteRenderer>(W.child(go, "bottom"));
        return script;
    }

    static void profile(GameObject p)
    {
        GameObject avatar = W.child(p, "avatar");
        block(avatar);
        W.add<avatar_block>(avatar);
        // Made here so the profile test can check that opening the profile removes it.
        W.child(avatar, "plain_block");
        GameObject window = W.child(p, "window");
        menu_profile_window_controller controller = W.add<menu_profile_window_controller>(window);
        scroller pages = W.add<scroller>(window);
        // Horizontal and inverted with a distance of -16. The profile test's drag and its expected
        // -8 depend on these values.
        pages.m_scroll_horizontally = pages.m_scroll_inverted = pages.m_use_enable_and_disable_with_touch_start_and_end = true;
        pages.m_scroll_distance = -16;
        pages.m_target_of_messages = window;
        pages.m_stop_message = "scrolling_stoped";
        controller.m_horizontal_scroller_script = pages;
        controller.m_achievement_scroller_script = W.add<scroller>(W.child(window, "achievements"));
        controller.m_leaderboard_scroller_script = W.add<scroller>(W.child(window, "leaderboard"));
        controller.m_dot_1 = W.add<SpriteRenderer>(W.child(p, "dots/dot_1"));
        controller.m_dot_2 = W.add<SpriteRenderer>(W.child(p, "dots/dot_2"));
        controller.m_dot_3 = W.add<SpriteRenderer>(W.child(p, "dots/dot_3"));
        controller.m_active_dot = W.add<SpriteRenderer>(W.child(p, "dots/active"));
    }

    static void brickelpedia(GameObject p)
    {
        W.add<TextMesh>(W.child(p, "discover_text"));
        GameObject list = W.child(p, "scroller");
        list.transform.localPosition = new Vector3(0, 1, 0);
        menu_sidescroller side = W.add<menu_sidescroller>(list);
        side.m_side_arrow = W.child(p, "side_arrow").transform;
        side.m_scrolling_distance = 1;
        // Only entry_0 is made. The brickelpedia test counts 61 active entries, so the rest are
        // made by the screen.
        GameObject entry = W.child(list, "entry_0");
        W.add<button_choose_block>(entry);
        W.child(entry, "question");
        W.child(entry, "black_overlay");
        W.add<ParticleSystem>(W.child(entry, "new_effect"));
        W.add<SpriteRenderer>(W.child(entry, "button_bg"));
        W.add<TextMesh>(W.child(entry, "discover_text"));
        W.child(entry, "discover_text/image_little_brickel");
        W.child(entry, "discover_text/discover_bar");
        block(W.child(entry, "block_1"));
    }

    static void select(GameObject p)
    {
        W.add<button_apply_block>(W.child(p, "button_apply"));
        W.add<button_unlock_block>(W.child(p, "purchase_button"));
        W.add<TextMesh>(W.child(p, "purchase_button/price"));
        block(W.child(p, "big_block"));
        W.add<TextMesh>(W.child(p, "description_box/text_name"));
        W.add<TextMesh>(W.child(p, "description_box/text_description"));
        W.child(p, "black_overlay");
        // The lost-block test expects location shown and customize hidden.
        foreach (string icon in new[] { "customize", "location", "time" })
            W.child(p, "hint_icon/" + icon);
    }

    static GameObject chooser_screen()
    {
        GameObject c = W.prefab("brickel_chooser");
        menu_brickel_chooser chooser = W.add<menu_brickel_chooser>(c);
        menu_scroller scroll = W.add<menu_scroller>(c);
        scroll.m_bottom_arrow = W.child(c, "arrow").transform;
        scroll.m_scrolling_distance = 1;
        chooser.m_brickelpedia = W.child(c, "blocks").transform;
        chooser.m_block_0 = W.child(c, "blocks/block_0");
        block(chooser.m_block_0);
        W.add<button_apply_block>(chooser.m_block_0);
        // This is a template and stays inactive, so the chooser test's count of 8 active blocks
        // leaves it out.
        chooser.m_block_0.SetActive(false);
        chooser.m_large_block = block(W.child(c, "large_block"));
        // A plain_block is made here as in the profile, for the code that finds it by name.
        W.child(c, "plain_block");
        chooser.m_customize_button = W.child(c, "button_customize");
        W.add<button_customize>(chooser.m_customize_button);
        W.add<button_back_from_chooser>(W.child(c, "button_back"));
        return c;
    }

    static GameObject editor()
    {
        GameObject e = W.prefab("menu_brickel_editor");
        menu_brickel_editor editor = W.add<menu_brickel_editor>(e);
        editor.m_large_block = block(W.child(e, "large_block"));
        editor.m_selection = W.child(e, "selection").transform;
        editor.m_scrolling_bits = W.child(e, "bits").transform;
        editor.m_scroll_bit_0 = W.child(e, "bits/bit_0");
        W.add<SpriteRenderer>(editor.m_scroll_bit_0);
        W.add<button_attach_piece>(editor.m_scroll_bit_0);
        // Inactive, so pieces() in the tests never lists it.
        editor.m_scroll_bit_0.SetActive(false);
        editor.m_scrolldot_highlight = W.child(e, "dots/highlight").transform;
        editor.m_scrolldots = new Transform[9];
        for (int i = 0; i < 9; i++) editor.m_scrolldots[i] = W.child(e, "dots/dot_" + i).transform;
        foreach (string tab in new[] { "color", "top", "eyes", "mouth", "bottom", "revert", "randomize" })
            message_button(e, "button_" + tab, "button_" + tab);
        W.add<button_brickel_save>(W.child(e, "button_save"));
        W.add<button_brickel_erase>(W.child(e, "button_erase"));
        return e;
    }

    /// <summary>The save (5) or erase (6) question: its script, a block, its texts, accept and back.</summary>
    static GameObject dialog(string name, bool erase)
    {
        GameObject d = W.prefab(name);
        if (erase) { W.add<menu_brickel_erase>(d); W.add<TextMesh>(W.child(d, "erase_title")); }
        else W.add<menu_brickel_save>(d);
        block(W.child(d, "block"));
        W.add<TextMesh>(W.child(d, "question_text"));
        // Here the message, accept_button, differs from the object name, button_accept.
        message_button(d, "button_accept", "accept_button");
        W.add<button_brickel_save_back>(W.child(d, "button_back"));
        return d;
    }

    /// <summary>A plain button that sends message to root, as set in the inspector.</summary>
    static void message_button(GameObject root, string path, string message)
    {
        button b = W.add<button>(W.child(root, path));
        b.m_message = message;
        b.m_target = root;
    }
}
