/*
 * Tests the Blocks scene's menus from start to finish. Each test builds a fresh world through
 * MenuWorld, TutorialWorld, LosingWorld or GameWorld, drives time with EngineDriver, and reads the
 * results back from scene objects, text meshes and fields. Taps go through real mouse press and
 * release frames, so the checks cover how buttons are found and animated, not just the messages
 * they send. Menu states are checked by number: 0 is the main menu, 3 settings, 4 the tutorial, 5
 * credits and 6 about, as the pushes below pair them. The small static helpers read the skrim, the
 * stack depth and text, and press the back key.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// GameObject.Find returns only active objects, so this throws if the skrim is missing or
    /// inactive instead of returning false.
    /// </summary>
    static bool skrim_on() { return GameObject.Find("skrim").GetComponent<SpriteRenderer>().enabled; }
    /// <summary>
    /// m_state_stack is private and is read by reflection; a stack holding only the main menu has a
    /// depth of 1.
    /// </summary>
    static int depth(menu_manager manager) { return ((IList)GameWorld.get_field(manager, "m_state_stack")).Count; }
    static string text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// Runs one frame after the key press so that the Update polling of the menu sees Escape while
    /// it is down.
    /// </summary>
    static void back() { EngineDriver.PressKey(KeyCode.Escape); EngineDriver.RunFrames(1); }

    // 1. The menu stack
    [Fact]
    public void settings_pushed_over_the_main_menu_shows_the_skrim_and_pops_back()
    {
        menu_manager manager = MenuWorld.scene();
        // The number passed in becomes m_current_state. The main menu's clone is gone while
        // settings sits on top, and the clone comes back after the pop.
        manager.push_new_state(new menu_settings_state(), 3);
        EngineDriver.RunFrames(1);
        Assert.Equal(3, manager.m_current_state);
        Assert.True(skrim_on());
        Assert.Null(GameObject.Find("menu_main_menu(Clone)"));

        manager.pop_state();
        EngineDriver.RunFrames(1);
        Assert.Equal(0, manager.m_current_state);
        Assert.False(skrim_on());
        Assert.NotNull(GameObject.Find("menu_main_menu(Clone)"));
        Assert.Null(GameObject.Find("menu_SETTINGS(Clone)"));
    }

    /// <summary>
    /// Traced rows: first run without auto tutorial gives 0; first run with auto tutorial gives 4;
    /// auto tutorial without first run still gives 0; coming back from the chooser gives 15 with
    /// the skrim on.
    /// </summary>
    [Theory]
    [InlineData(false, true, false, 0, false)]
    [InlineData(false, true, true, 4, false)]
    [InlineData(false, false, true, 0, false)]
    [InlineData(true, true, true, 15, true)]
    public void start_opens_the_main_menu_the_first_run_tutorial_or_the_profile_after_the_chooser(bool from_chooser, bool first_run, bool auto_tutorial, int state, bool skrim)
    {
        // fill runs while the scene is built, so these flags are set before menu_manager picks its
        // first state.
        menu_manager manager = MenuWorld.scene(fill: _ =>
        {
            button_back_from_chooser.m_just_returned_from_chooser = from_chooser;
            game_manager.game_data_stored.first_run = first_run;
            game_manager.game_data_stored.m_auto_tutorial = auto_tutorial;
        });
        Assert.Equal(state, manager.m_current_state);
        Assert.Equal(skrim, skrim_on());
        // Every row ends with the chooser flag false, so start consumes the flag whatever it was.
        Assert.False(button_back_from_chooser.m_just_returned_from_chooser);
    }

    [Fact]
    public void the_same_state_is_never_pushed_twice_and_the_bottom_state_is_never_popped()
    {
        menu_manager manager = MenuWorld.scene();
        GameObject main = GameObject.Find("menu_main_menu(Clone)");
        // The bottom state is kept, and Unity's overloaded != also tells us the main menu object
        // was not destroyed.
        manager.pop_state();
        EngineDriver.RunFrames(1);
        Assert.Equal(0, manager.m_current_state);
        Assert.True(main != null);

        // The second push of the same number is dropped, so the stack holds only the main menu and
        // settings.
        manager.push_new_state(new menu_settings_state(), 3);
        manager.push_new_state(new menu_settings_state(), 3);
        Assert.Equal(2, depth(manager));
    }

    [Fact]
    public void popping_a_lone_tutorial_puts_a_main_menu_in_its_place()
    {
        // With auto tutorial set, the stack starts with just state 4. The pop puts a main menu in
        // its place, so the depth stays at 1.
        menu_manager manager = MenuWorld.scene(fill: _ => game_manager.game_data_stored.m_auto_tutorial = true);
        Assert.Equal(4, manager.m_current_state);
        manager.pop_state();
        EngineDriver.RunFrames(1);
        Assert.Equal(0, manager.m_current_state);
        Assert.Equal(1, depth(manager));
        Assert.Null(GameObject.Find("menu_HOW_TO_PLAY(Clone)"));
    }

    [Fact]
    public void the_skrim_stays_off_over_credits_and_pushes_reset_the_camera()
    {
        menu_manager manager = MenuWorld.scene();
        Transform camera = common_script_camera.instance.transform;
        // The skrim is parented to the camera, so it follows the camera wherever a menu moves it.
        Assert.Equal(camera, GameObject.Find("skrim").transform.parent);
        camera.position = new Vector3(1, 2, -10);
        manager.push_new_state(new menu_about_state(), 6);
        Assert.True(skrim_on());
        Assert.Equal(constants.CAMERA_DEFAULT_POSITION, camera.position);
        // Credits turns the skrim off even though it is pushed over about, which turned the skrim
        // on.
        manager.push_new_state(new menu_credits_state(), 5);
        Assert.False(skrim_on());

        manager.push_new_state(new menu_settings_state(), 3);
        camera.position = new Vector3(1, 2, -10);
        // Pushing the main menu onto a deep stack (main, about, credits, settings) collapses the
        // stack to depth 1, switches the skrim off and resets the moved camera.
        manager.push_new_state(new main_menu_state(), 0);
        Assert.Equal(0, manager.m_current_state);
        Assert.Equal(1, depth(manager));
        Assert.False(skrim_on());
        Assert.Equal(constants.CAMERA_DEFAULT_POSITION, camera.position);
    }

    // 2. Tapping a button
    [Fact]
    public void a_tap_on_a_button_animates_it_and_sends_its_message_to_its_target()
    {
        MenuWorld.scene();
        quick_menu_controller menu = MenuWorld.quick_menu("quick_menu", 0);
        Transform button = GameObject.Find("button_quick_menu").transform;
        // (484, 300) is the button at world (1, 3) in screen pixels. With the camera at x -3.84
        // and y 0 (as the camera test below shows), (1 + 3.84) * 100 = 484 and (3 - 0) * 100 =
        // 300.
        Vector3 at = new Vector3(484, 300, 0);
        EngineDriver.PressMouse(at);
        EngineDriver.RunFrames(4);
        // While the button is held it grows to a scale of 1.1. After release it returns to 1, and
        // the toggled quick menu has slid to its open y of 6.69.
        Assert.Equal(1.1f, button.localScale.x, 3);
        EngineDriver.ReleaseMouse(at);
        EngineDriver.RunFrames(4);
        Assert.Equal(1f, button.localScale.x, 3);
        Assert.Equal(6.69f, menu.transform.localPosition.y, 3);
    }

    /// <summary>
    /// The release lands moved pixels along x from the press. 23 still fires and 24 does not, so
    /// the cut-off lies between them.
    /// </summary>
    [Theory]
    [InlineData(23, true)]
    [InlineData(24, false)]
    public void a_release_within_24_pixels_fires_the_button_and_a_farther_one_lets_it_go(float moved, bool fires)
    {
        MenuWorld.scene();
        quick_menu_controller menu = MenuWorld.quick_menu("quick_menu", 0);
        MenuWorld.tap(GameObject.Find("button_quick_menu"), moved);
        Assert.Equal(fires ? 6.69f : 0f, menu.transform.localPosition.y, 3);
        Assert.Equal(1f, GameObject.Find("button_quick_menu").transform.localScale.x, 3);
    }

    [Fact]
    public void the_nearest_button_takes_the_press_and_a_press_on_nothing_does_nothing()
    {
        MenuWorld.scene();
        // Both buttons sit at world (1, 3), one at z 0 and one at z -1. The z -1 button takes the
        // press and the z 0 one is left alone.
        quick_menu_controller far = MenuWorld.quick_menu("far", 0);
        quick_menu_controller near = MenuWorld.quick_menu("near", -1);
        MenuWorld.tap(GameObject.Find("button_far"));
        Assert.Equal(0f, far.transform.localPosition.y, 3);
        Assert.Equal(6.69f, near.transform.localPosition.y, 3);

        // (700, 50) is world (3.16, 0.5), where no button stands. The click changes nothing, and
        // the next tap on the same spot still reaches the near button, which closes it.
        EngineDriver.Click(new Vector3(700, 50, 0));
        EngineDriver.RunFrames(4);
        Assert.Equal(6.69f, near.transform.localPosition.y, 3);
        MenuWorld.tap(GameObject.Find("button_near"));
        Assert.Equal(0f, near.transform.localPosition.y, 3);
    }

    [Fact]
    public void a_button_leaving_the_list_between_press_and_release_neither_fires_another_nor_stops_later_taps()
    {
        MenuWorld.scene();
        quick_menu_controller pressed = MenuWorld.quick_menu("pressed", 0);
        quick_menu_controller last = MenuWorld.quick_menu("last", 0);
        // Moves the second toggle to (-1, 3) so that each tap hits only one of the two buttons.
        GameObject.Find("button_last").transform.position = new Vector3(-1, 3, 0);
        // Builds an action that unsubscribes the named button while a press is held, so the button
        // list changes between press and release.
        Action leave(string name) { return () => GameObject.Find(name).GetComponent<button>().unsubscribe(); }

        // Unsubscribing settings mid-press does not stop the pressed button from firing, and it
        // does not fire the other one. In the next round, tapping pressed again closes its menu,
        // which shows taps still work after tutorial leaves the list.
        MenuWorld.tap(GameObject.Find("button_pressed"), 0, leave("button_settings"));
        Assert.Equal(6.69f, pressed.transform.localPosition.y, 3);
        Assert.Equal(0f, last.transform.localPosition.y, 3);

        MenuWorld.tap(GameObject.Find("button_last"), 0, leave("button_tutorial"));
        MenuWorld.tap(GameObject.Find("button_pressed"));
        Assert.Equal(6.69f, last.transform.localPosition.y, 3);
        Assert.Equal(0f, pressed.transform.localPosition.y, 3);
    }

    // 3. The back key
    [Fact]
    public void the_back_key_on_the_main_menu_quits()
    {
        MenuWorld.scene();
        // Escape on the main menu ends the application, which the driver reports through HasQuit.
        back();
        Assert.True(EngineDriver.HasQuit);
    }

    [Fact]
    public void the_back_key_pops_settings_and_how_to_play_and_is_ignored_on_credits()
    {
        menu_manager manager = MenuWorld.scene();
        MenuWorld.tap("button_settings");
        back();
        Assert.Equal(0, manager.m_current_state);
        MenuWorld.tap("button_tutorial");
        back();
        Assert.Equal(0, manager.m_current_state);
        // Credits ignores back: the state stays at 5 and the application does not quit.
        manager.push_new_state(new menu_credits_state(), 5);
        back();
        Assert.Equal(5, manager.m_current_state);
        Assert.False(EngineDriver.HasQuit);
    }

    [Fact]
    public void the_back_key_is_ignored_while_a_tutorial_tap_is_shown()
    {
        // The first argument adds the tutorial_tap object. While its tap is shown on state 4,
        // Escape leaves the state unchanged.
        menu_manager manager = MenuWorld.scene(true, _ => game_manager.game_data_stored.m_auto_tutorial = true);
        back();
        Assert.Equal(4, manager.m_current_state);
    }

    // 4. Settings, credits, about
    [Theory]
    [InlineData(true, "1.0b")]
    [InlineData(false, "1.0a")]
    public void settings_show_the_build_letter_and_back_returns(bool b_build, string build_info)
    {
        menu_manager manager = MenuWorld.scene();
        // The flag is set after MenuWorld.scene has written "1.0", so settings appends "b" or "a"
        // to that text when it opens.
        game_manager.game_data_stored.b_build = b_build;
        MenuWorld.tap("button_settings");
        Assert.Equal(3, manager.m_current_state);
        Assert.Equal(build_info, text("build_info"));
        MenuWorld.tap("button_back");
        Assert.Equal(0, manager.m_current_state);
    }

    [Fact]
    public void credits_scroll_up_and_go_back_by_themselves()
    {
        menu_manager manager = MenuWorld.scene();
        MenuWorld.tap("button_settings");
        MenuWorld.tap("button_credits");
        Assert.Equal(5, manager.m_current_state);
        Transform credits = GameObject.Find("credits_text").transform;
        // The credits text begins with the first CREDITS entry followed by a blank line.
        Assert.StartsWith(game_manager.locale.CREDITS[0] + "\n\n", text("credits_text"));
        float y = credits.position.y;
        EngineDriver.RunFrames(10);
        Assert.True(credits.position.y > y);
        // After scrolling, credits pops back to settings by itself within the bound of 3000 given
        // to RunUntil.
        Assert.True(EngineDriver.RunUntil(() => manager.m_current_state == 3, 3000));
    }

    [Fact]
    public void about_closes_back_to_settings_and_its_main_menu_button_returns_to_the_main_menu()
    {
        menu_manager manager = MenuWorld.scene();
        MenuWorld.tap("button_settings");
        MenuWorld.tap("button_about");
        Assert.Equal(6, manager.m_current_state);
        MenuWorld.tap("button_menu_close");
        Assert.Equal(3, manager.m_current_state);
        MenuWorld.tap("button_about");
        MenuWorld.tap("button_menu_main");
        Assert.Equal(0, manager.m_current_state);
        // The about menu's main menu button collapses the stack to the main menu alone, with depth
        // 1.
        Assert.Equal(1, depth(manager));
    }

    [Fact]
    public void the_language_and_more_games_buttons_only_log()
    {
        menu_manager manager = MenuWorld.scene();
        MenuWorld.tap("button_settings");
        MenuWorld.tap("button_language");
        MenuWorld.tap("button_more_games");
        Assert.Equal(3, manager.m_current_state);
        Assert.Equal(2, depth(manager));
        // Debug.log is the driver's captured log list. These two buttons only write their lines
        // and leave the stack at settings.
        Assert.Contains(Debug.log, line => line.Contains("LANGUAGE BUTTON HAS BEEN PRESSED"));
        Assert.Contains(Debug.log, line => line.Contains("MORE GAMES BUTTON HAS BEEN PRESSED"));
    }

    // 5. How to play
    [Fact]
    public void how_to_play_turns_its_pages_and_returns_to_the_main_menu()
    {
        menu_manager manager = MenuWorld.scene();
        MenuWorld.tap("button_tutorial");
        Assert.Equal(4, manager.m_current_state);
        // Opened from the main menu, the tutorial sets m_use_tutorial_wallet and skips the comic.
        // Its button is gone and no button_commic_next stays in button_manager's private static
        // subscription list, which is read here by reflection.
        Assert.True(game_manager.game_data_stored.m_use_tutorial_wallet);
        Assert.Null(GameObject.Find("button_comic"));
        IList buttons = (IList)typeof(button_manager).GetField("ms_button_subscription_list", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.DoesNotContain(buttons.Cast<button>(), b => b is button_commic_next);
        Assert.True(skrim_on());
        // Exactly one page is shown before each tap. The third tap on how_to_play returns to the
        // main menu and removes the pages.
        foreach (string page in new[] { "page_1", "page_2", "page_3" })
        {
            Assert.Single(new[] { "page_1", "page_2", "page_3" }, p => GameObject.Find(p) != null);
            Assert.NotNull(GameObject.Find(page));
            MenuWorld.tap("how_to_play");
        }
        Assert.Equal(0, manager.m_current_state);
        Assert.Null(GameObject.Find("how_to_play"));
    }

    // 6. The first-run tutorial
    /// <summary>Runs until the tapper shows the given step's text and checks the tapper and dialogue box are on (the box off at 4 and 5).</summary>
    static void shown(int step)
    {
        // Waits at most 900 for the tapper's text to equal TUTORIAL_TEXT[step]. Then it checks the
        // tapper's state and renderer, and that the dialogue box is hidden only on steps 4 and 5.
        Assert.True(EngineDriver.RunUntil(() => text("tutorial_text") == game_manager.locale.TUTORIAL_TEXT[step], 900));
        Assert.Equal(step, TutorialWorld.tapper.current_state);
        Assert.True(TutorialWorld.tapper.renderer.enabled);
        Assert.Equal(step != 4 && step != 5, GameObject.Find("tutorial_dialogue_box").renderer.enabled);
    }

    [Fact]
    public void the_first_run_tutorial_shows_the_comic_then_guides_ten_steps_and_ends_the_first_run()
    {
        // TutorialWorld.scene opens state 4 on comic_1. The first comic tap shows comic_2, and the
        // second removes the comic button and turns on object_to_enable_6.
        menu_manager manager = TutorialWorld.scene();
        game_data data = game_manager.game_data_stored;
        Assert.Equal(4, manager.m_current_state);
        Assert.NotNull(GameObject.Find("comic_1"));
        MenuWorld.tap("button_comic");
        Assert.Null(GameObject.Find("comic_1"));
        Assert.NotNull(GameObject.Find("comic_2"));
        Assert.Null(GameObject.Find("count_down_animation"));
        MenuWorld.tap("button_comic");
        Assert.Null(GameObject.Find("button_comic"));
        Assert.NotNull(GameObject.Find("object_to_enable_6"));

        // 0, 1: the countdown the comic turned on starts the round; the stack halts its first two rows for a tap.
        tutorial_tapper tapper = TutorialWorld.tapper;
        // For each step the top row stays put for 3 frames until the tap places it. The tapper
        // then moves one step on, and the round holds 5 rows after the first tap and 6 after the
        // second.
        for (int step = 0; step < 2; step++)
        {
            shown(step);
            float x = GameplayWorld.top_row.transform.position.x;
            EngineDriver.RunFrames(3);
            Assert.Equal(x, GameplayWorld.top_row.transform.position.x);
            GameplayWorld.tap();
            EngineDriver.RunFrames(1);
            Assert.Equal(step + 1, tapper.current_state);
            Assert.Equal(5 + step, GameplayWorld.rows.Count);
        }

        // 2 to 5 (brickelpedia, block, apply, back) are asked for by their buttons' Start (the test below); here plain targets in the top band stand in.
        for (int step = 2; step < 6; step++)
        {
            // The target sends "hide" to the tapper when tapped, which moves the tapper to the
            // next step and hides the box.
            button target = MenuWorld.button<button>(null, "target_" + step, -2f, 9.7f);
            target.m_target = tapper.gameObject;
            target.m_message = "hide";
            EngineDriver.RunFrames(1);
            tapper.init_button_tap(target.gameObject);
            shown(step);
            MenuWorld.tap(target.gameObject);
            Assert.Equal(step + 1, tapper.current_state);
            Assert.False(GameObject.Find("tutorial_dialogue_box").renderer.enabled);
            // Destroyed so that the next step's target, at the same spot, is the only button
            // there.
            UnityEngine.Object.Destroy(target.gameObject);
        }

        // 6: restart leaves the tutorial state for a round of the play prefab, whose head start (7) holds the countdown.
        // (Its own empty Update stops the press animation, so a restart pressed in play time fires unanimated.)
        MenuWorld.button<button_ingame_restart>(null, "button_restart", -2f, 9.7f).m_animate_this_button = false;
        shown(6);
        MenuWorld.tap("button_restart");
        // The restart leaves state 4 for round state 1, with exactly one continue_message_video
        // component in the scene.
        Assert.Equal(1, manager.m_current_state);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(continue_message_video)));
        shown(7);
        // The countdown waits for the tutorial. The head start tap moves the tapper to step 8 and
        // raises current_height to 25.
        Assert.True(UnityEngine.Object.FindObjectOfType<gameplay_countdown>().is_waiting_for_tutorial);
        LosingWorld.tap(LosingWorld.head_start);
        Assert.Equal(8, tapper.current_state);
        Assert.Equal(25, data.current_height);

        // 8: with a second brickel found (as in the first round), a loss offers the continue, which waits for its tap.
        int found = Array.IndexOf(data.unlocked_blocks, false);
        data.unlocked_blocks[found] = true;
        data.collected_block_pieces[found] = constants.BLOCK_UNLOCK_PREREQUISITES[found][11];
        GameplayWorld.run_until_playing();
        LosingWorld.lose();
        shown(8);
        LosingWorld.tap_continue();
        Assert.Equal(9, tapper.current_state);

        // 9: the next loss ends the round; the results' main menu button ends the first run.
        GameplayWorld.run_until_playing();
        LosingWorld.lose();
        shown(9);
        // The second loss reaches the game over state and clears first_run before any button is
        // pressed. The results' main menu button then removes the tapper, and no exception was
        // logged during the run.
        Assert.Equal(constants.MENU_GAMEOVER_STATE, manager.m_current_state);
        Assert.False(data.first_run);
        MenuWorld.tap("button_menu_main");
        Assert.Equal(0, manager.m_current_state);
        Assert.Null(GameObject.Find("tutorial_tap"));
        Assert.Empty(GameplayWorld.exceptions());
    }

    /// <summary>
    /// Each row makes the step's real button type after the tapper has been walked to that step.
    /// The button's Start must show that step's text, pull the button to z -5.09 and line the
    /// tapper up with its x.
    /// </summary>
    [Theory]
    [InlineData(2, typeof(button_brickelpedia), "button_brickelpedia")]
    [InlineData(3, typeof(button_choose_block), "block_0")]
    [InlineData(4, typeof(button_apply_block), "button_2")]
    [InlineData(5, typeof(button_back), "button_back")]
    public void each_step_button_asks_the_tapper_for_its_own_step(int step, Type type, string name)
    {
        MenuWorld.scene(true, _ => game_manager.game_data_stored.m_auto_tutorial = true);
        tutorial_tapper tapper = GameObject.Find("tutorial_tap").GetComponent<tutorial_tapper>();
        GameObject earlier = new GameObject("earlier_target");
        // Each init_button_tap, frame and hide on the dummy moves the tapper one step, so after
        // the loop it waits at the given step.
        for (int i = 0; i < step; i++)
        {
            tapper.init_button_tap(earlier);
            EngineDriver.RunFrames(1);
            tapper.hide();
        }
        // Made as a scene object at (1, 3); the two frames let its Start run and ask the tapper
        // for its step.
        Transform target = MenuWorld.button(type, null, name, 1, 3).transform;
        EngineDriver.RunFrames(2);
        Assert.Equal(game_manager.locale.TUTORIAL_TEXT[step], text("tutorial_text"));
        Assert.Equal(-5.09f, target.position.z, 3);
        Assert.Equal(target.position.x, tapper.transform.position.x, 3);
    }

    // 7. Choosing the build
    [Theory]
    [InlineData("button_a", false)]
    [InlineData("button_b", true)]
    public void choosing_a_build_saves_it_and_loads_blocks(string name, bool b_build)
    {
        GameWorld.boot();
        // The flag starts opposite to the expected value, so the tap has to change it. The check
        // also covers the saved PlayerPrefs int, 1 for b and 0 for a.
        game_manager.game_data_stored.b_build = !b_build;
        GameObject chooser = new GameObject("menu_choose_build");
        MenuWorld.button<button_choose_build>(chooser, name, 1, 1);
        EngineDriver.RunFrames(1);
        MenuWorld.tap(name);
        Assert.Equal(b_build, game_manager.game_data_stored.b_build);
        Assert.Equal(b_build ? 1 : 0, PlayerPrefs.GetInt("b_build"));
        // Unity's overloaded == is true for destroyed objects, so this checks that the chooser and
        // the boot camera were destroyed after the build was chosen.
        Assert.True(chooser == null);
        Assert.True(GameObject.Find("camera") == null);
    }

    // 8. Small screen helpers
    [Fact]
    public void the_camera_spans_7_68_units_from_the_bottom_left()
    {
        MenuWorld.scene();
        Camera camera = common_script_camera.instance.camera;
        Assert.Equal("MainCamera", camera.tag);
        // At 100 pixels a unit the view is 768 by 1024 pixels. Its top-right corner sits at (3.84,
        // 10.24) and screen zero at x -3.84, so the view is 7.68 units wide.
        Vector3 corner = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));
        Assert.Equal(3.84f, corner.x, 3);
        Assert.Equal(10.24f, corner.y, 3);
        Assert.Equal(-3.84f, camera.ScreenToWorldPoint(Vector3.zero).x, 3);
    }

    [Fact]
    public void set_position_anchors_to_a_screen_corner_and_removes_itself()
    {
        MenuWorld.scene();
        GameObject prefab = GameWorld.prefab("anchored");
        prefab.transform.position = new Vector3(0, 0, 4);
        common_script_set_position anchor = GameWorld.add<common_script_set_position>(prefab);
        // Placing the object top right gives (3.84 - 0.5, 10.24 - 0.25) = (3.34, 9.99). z keeps
        // the prefab's 4, and the component removes itself after one frame.
        anchor.m_location = common_script_set_position.location.top_right;
        anchor.m_x_offset = -0.5f;
        anchor.m_y_offset = -0.25f;
        GameObject anchored = (GameObject)UnityEngine.Object.Instantiate(prefab);
        EngineDriver.RunFrames(1);
        Assert.Equal(3.34f, anchored.transform.position.x, 3);
        Assert.Equal(9.99f, anchored.transform.position.y, 3);
        Assert.Equal(4f, anchored.transform.position.z, 3);
        Assert.True(anchored.GetComponent<common_script_set_position>() == null);
    }

    [Fact]
    public void the_quick_menu_toggle_swaps_which_buttons_take_presses()
    {
        MenuWorld.scene();
        quick_menu_controller menu = MenuWorld.quick_menu("quick_menu", 0);
        // inside starts unsubscribed because auto subscribe is off, while outside, at x -2,
        // subscribes normally. The two lists tell the menu which buttons to swap.
        button inside = MenuWorld.button<button>(null, "inside");
        inside.m_button_auto_subscribe = false;
        button outside = MenuWorld.button<button>(null, "outside", -2);
        menu.m_button_list.Add(inside);
        menu.m_button_list_to_unregister.Add(outside);
        EngineDriver.RunFrames(1);
        Func<button, bool> subscribed = b => (bool)GameWorld.get_field(b, "m_button_is_subscribed");
        // Opening subscribes inside, unsubscribes outside, moves the menu to y 6.69 and turns the
        // arrow to 180. Closing reverses all of these. After both moves the menu has disabled
        // itself within 2 frames.
        foreach (bool open in new[] { true, false })
        {
            menu.toggle_menu();
            EngineDriver.RunFrames(2);
            Assert.Equal(open, subscribed(inside));
            Assert.Equal(!open, subscribed(outside));
            Assert.Equal(open ? 6.69f : 0f, menu.transform.localPosition.y, 3);
            Assert.Equal(open ? 180f : 0f, menu.m_quick_menu_arrow.transform.eulerAngles.z % 360f, 1);
            Assert.False(menu.enabled);
        }
    }

    [Fact]
    public void the_camera_turns_on_the_fps_counter_which_shows_the_frame_rate()
    {
        GameWorld.boot();
        // The counter's renderer starts off, and adding common_script_camera turns it on with no
        // frame run. After 31 frames at the driver's rate, the counter shows 60 for both the
        // current and the average rate, in magenta.
        GameObject fps = new GameObject("fps_counter");
        fps.AddComponent<MeshRenderer>().enabled = false;
        fps.AddComponent<TextMesh>();
        fps.AddComponent<fps_counter>().enabled = false;
        GameObject camera = new GameObject("camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<common_script_camera>();
        Assert.True(fps.renderer.enabled);
        EngineDriver.RunFrames(31);
        Assert.Equal("60.00 FPS \n60.00 FPS Avrg", text("fps_counter"));
        Assert.Equal(Color.magenta, fps.GetComponent<TextMesh>().color);
    }

    [Theory]
    [InlineData(typeof(menu_maskable), 3020)]
    [InlineData(typeof(tutorial_maskable), 3030)]
    public void maskables_lift_their_materials_over_the_skrim_and_put_them_back(Type type, int queue)
    {
        GameWorld.boot();
        GameObject prefab = GameWorld.prefab("masked");
        prefab.AddComponent<MeshRenderer>().material.renderQueue = 2000;
        prefab.AddComponent<TextMesh>();
        // The component type is known only at run time, so its public flag is set by reflection.
        // With the flag on, the clone's text material gets the Custom/3d_text shader and the
        // raised queue, and original_render_queue puts the queue back to 2000.
        type.GetField("apply_shader_if_object_is_text").SetValue(prefab.AddComponent(type), true);
        GameObject masked = (GameObject)UnityEngine.Object.Instantiate(prefab);
        Material material = masked.renderer.material;
        Assert.Equal(queue, material.renderQueue);
        Assert.Equal("Custom/3d_text", material.shader.name);
        masked.SendMessage("original_render_queue");
        Assert.Equal(2000, material.renderQueue);
    }
}
