// Shared set-up of the gameplay tests: the Blocks scene with what a round looks up (the play prefab
// [1] with its hud, stack, countdown and continue messages, the row prefab, the rewarder assets, the
// block manager, the Resources prefabs), a started round, and taps on the stack.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameplayWorld
{
    public static menu_manager manager;

    public static stack_manager stack { get { return GameObject.Find("stack").GetComponent<stack_manager>(); } }
    public static List<row_script> rows { get { return stack.row_trannies; } }
    public static row_script top_row { get { return rows[rows.Count - 1]; } }

    /// <summary>Block 0's x of the top row less that of the row under it.</summary>
    public static float offset { get { return top_row.blocks[0].transform.position.x - rows[rows.Count - 2].blocks[0].transform.position.x; } }

    public static T add<T>(GameObject parent, string path) where T : Component, new() { return GameWorld.child(parent, path).AddComponent<T>(); }

    static void particles(GameObject parent, params string[] names)
    {
        foreach (string name in names) add<ParticleSystem>(parent, name);
    }

    /// <summary>A block as block_script finds it: its renderer, collider, body, layers, gel casing and sparkle.</summary>
    public static block_script block(GameObject parent, string name)
    {
        GameObject go = GameWorld.child(parent, name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        foreach (string casing in new[] { "bounce", "slowmo", "replenish", "sticky" }) GameWorld.child(go, "gel_casing/" + casing);
        particles(go, "brickel_sparkle");
        SpriteRenderer top = add<SpriteRenderer>(go, "top"), eyes = add<SpriteRenderer>(go, "eyes");
        SpriteRenderer mouth = add<SpriteRenderer>(go, "mouth"), bottom = add<SpriteRenderer>(go, "bottom");
        block_script script = go.AddComponent<block_script>();
        script.m_top = top; script.m_eyes = eyes; script.m_mouth = mouth; script.m_bottom = bottom;
        return script;
    }

    /// <summary>A row (tagged "row") of blocks block_0 .. block_(count-1).</summary>
    public static row_script row(GameObject go, int count)
    {
        go.tag = "row";
        for (int i = 0; i < count; i++) block(go, "block_" + i);
        return go.AddComponent<row_script>();
    }

    /// <summary>What the scene holds beside the menus: a game track, the camera's controller, the block manager, the rewarder's assets, the collection area prefab.</summary>
    static void scene()
    {
        GameObject.Find("audio_manager").GetComponent<audio_manager>().m_track_game.Add(new AudioClip());

        block_manager blocks = new GameObject("block_manager").AddComponent<block_manager>();
        blocks.m_blocks = new block_manager.block_class[constants.BLOCK_BLINK_SPRITE_NAMES.Length];
        for (int i = 0; i < blocks.m_blocks.Length; i++)
            blocks.m_blocks[i] = new block_manager.block_class { m_color = new Sprite(), m_top = new Sprite(), m_eyes = new Sprite(), m_mouth = new Sprite(), m_bottom = new Sprite() };

        GameObject camera = GameObject.Find("camera");
        camera_controller controller = camera.AddComponent<camera_controller>();
        BoxCollider2D trigger = add<BoxCollider2D>(camera, "game_over_trigger");
        trigger.gameObject.AddComponent<Rigidbody2D>();
        controller.m_bg_color = add<MeshRenderer>(camera, "bg_color");
        controller.m_bg_background = add<MeshRenderer>(camera, "bg_background");
        controller.m_bg_foreground = add<MeshRenderer>(camera, "bg_foreground");

        GameObject zone = GameWorld.prefab("collection_area");
        discovery_zone zone_script = zone.AddComponent<discovery_zone>();
        zone_script.m_stackable_sprite = GameWorld.prefab("stackable");
        zone_script.m_stackable_sprite.AddComponent<SpriteRenderer>();
        zone_script.m_stackable_sprite_top = add<SpriteRenderer>(zone, "top").gameObject;
        zone_script.m_stackable_sprite_bottom = add<SpriteRenderer>(zone, "bottom").gameObject;
        zone_script.m_amount_text = add<TextMesh>(zone, "amount");
        zone_script.m_block_script = block(zone, "block");
        EngineDriver.AddResource("collection_area", zone);

        GameObject assets = new GameObject("rewarder_assets");
        particles(assets, "confetti", "height_line_pass", "ring_slowmo_2", "ring_replenish", "fireworks_blue", "ring_sticky", "perfect_placement");
        GameObject banner = GameWorld.child(assets, "banner_place_holder");
        banner.AddComponent<SpriteRenderer>();
        banner_info_render info = banner.AddComponent<banner_info_render>();
        info.m_player_hieght_banner_text = add<TextMesh>(banner, "banner_reward_text");
        info.m_player_user_text = add<TextMesh>(banner, "player_name_text");
        info.m_sprite_render = block(banner, "brick");
        GameObject text = GameWorld.child(assets, "achievement_text");
        GameObject[] graphics = new GameObject[(int)achievement_text_script.text_graphics.NUM + 1];
        for (int i = 0; i < graphics.Length; i++)
        {
            graphics[i] = add<SpriteRenderer>(text, "graphic_" + i).gameObject;
            particles(graphics[i], "sparkle");
        }
        text.AddComponent<TextMesh>();
        text.AddComponent<achievement_text_script>().m_text_graphics = graphics;
        gell_bounce_controller bounce = add<gell_bounce_controller>(assets, "gell_bounce");
        bounce.m_bounce_ps = add<ParticleSystem>(bounce.gameObject, "bounce_particles");
    }

    /// <summary>Play prefab [1]: hud, stack (bases and the row prefab), count_down_animation, continue_message, continue_message_video.</summary>
    public static void play_prefab(GameObject play)
    {
        GameObject hud = GameWorld.child(play, "hud");
        score_text_script score = add<score_text_script>(hud, "score");
        score.score_text = score.gameObject.AddComponent<TextMesh>();
        high_score_text_script best = add<high_score_text_script>(hud, "high_score");
        best.high_score_text = best.gameObject.AddComponent<TextMesh>();
        GameObject zone_hud = GameWorld.child(hud, "next_zone_hud");
        next_zone_hud next = zone_hud.AddComponent<next_zone_hud>();
        next.m_arrow_left = GameWorld.child(zone_hud, "arrow_left").transform;
        next.m_arrow_right = GameWorld.child(zone_hud, "arrow_right").transform;
        next.m_mystery_brickel = GameWorld.child(zone_hud, "mystery_brickel");
        next.m_discovered_brickel = block(zone_hud, "discovered_brickel").gameObject;
        next.m_height_text = add<TextMesh>(zone_hud, "height_text");
        hud_power_up_circle_parent circles = add<hud_power_up_circle_parent>(hud, "power_up_circles");
        circles.power_up_circles = new List<GameObject>();
        for (int gauges = 1; gauges <= 5; gauges++)
        {
            hud_power_up_circle circle = add<hud_power_up_circle>(circles.gameObject, "power_up_circle_" + gauges);
            for (int i = 0; i < gauges; i++) circle.m_circle_object_parts.Add(add<SpriteRenderer>(circle.gameObject, "part_" + i));
            for (int i = 0; i < 4; i++) circle.m_circle_colors.Add(new Sprite());
            circle.m_brickel_particles = add<ParticleSystem>(circle.gameObject, "brickel");
            circle.m_gel_bounce_particles = add<ParticleSystem>(circle.gameObject, "bounce");
            circle.m_gel_replenish_particles = add<ParticleSystem>(circle.gameObject, "replenish");
            circle.m_gel_slomo_particles = add<ParticleSystem>(circle.gameObject, "slomo");
            circle.m_gel_sticky_particles = add<ParticleSystem>(circle.gameObject, "sticky");
            circle.gameObject.SetActive(false);
            circles.power_up_circles.Add(circle.gameObject);
        }
        // The band at the top of the screen, over the hud, where taps place nothing.
        BoxCollider2D out_of_range = add<BoxCollider2D>(hud, "tap_out_of_range");
        out_of_range.transform.localPosition = new Vector3(0f, 9.74f, 0f);
        out_of_range.size = new Vector2(7.68f, 1f);

        GameObject stack_object = GameWorld.child(play, "stack");
        int[] base_blocks = { 10, 8, 6 };
        for (int i = 0; i < 3; i++)
            row(GameWorld.child(stack_object, "base_" + (i + 1)), base_blocks[i]).transform.localPosition = new Vector3(-0.32f * base_blocks[i], 0.64f * i, 0f);
        stack_manager stack_script = stack_object.AddComponent<stack_manager>();
        stack_script.m_row_object = GameWorld.prefab("row");
        row(stack_script.m_row_object, 6);
        stack_script.m_tap_out_of_range_collider = out_of_range;

        GameObject count = GameWorld.child(play, "count_down_animation");
        GameWorld.child(count, "message_head_start");
        gameplay_countdown countdown = count.AddComponent<gameplay_countdown>();
        countdown.m_countdown_1 = add<SpriteRenderer>(count, "1");
        countdown.m_countdown_2 = add<SpriteRenderer>(count, "2");
        countdown.m_countdown_3 = add<SpriteRenderer>(count, "3");
        countdown.m_countdown_start = add<SpriteRenderer>(count, "start");
        stack_script.m_count_down_script = countdown;

        continue_message message = add<continue_message>(play, "continue_message");
        message.m_token_sprite = add<SpriteRenderer>(message.gameObject, "token");
        message.m_button_text = add<TextMesh>(message.gameObject, "text");
        stack_script.m_continue_message_script = message;
        continue_message_video video = add<continue_message_video>(play, "continue_message_video");
        video.m_token_sprite = add<SpriteRenderer>(video.gameObject, "token");
        stack_script.m_video_continue_message_script = video;
    }

    /// <summary>
    /// The Blocks scene on the main menu, then gameplay_state pushed as a play would push it.
    /// fill runs after the scene and play prefab are made (GameWorld.menu_prefabs[1] holds the latter), before the first frame.
    /// Without play the scene stays on the state menu_manager.Start opens.
    /// </summary>
    public static menu_manager start_round(Action fill = null, bool play = true)
    {
        manager = GameWorld.blocks_scene(prefabs =>
        {
            scene();
            play_prefab(prefabs[constants.MENU_MAIN_GAMEPLAY]);
            if (fill != null) fill();
        });
        if (play) manager.push_new_state(new gameplay_state(), constants.MENU_MAIN_GAMEPLAY);
        return manager;
    }

    /// <summary>Runs the countdown until stack_manager takes taps (the game PLAYING, a row moving).</summary>
    public static void run_until_playing()
    {
        if (!EngineDriver.RunUntil(() => game_manager.game_state == game_manager.game_states.PLAYING && (bool)GameWorld.get_field(stack, "m_is_listening_for_input"), 600))
            throw new InvalidOperationException("the round did not start");
    }

    /// <summary>A tap on the play area (below the top band), pressed one frame and released the next.</summary>
    public static void tap()
    {
        EngineDriver.Click(new Vector3(384f, 400f, 0f));
    }

    /// <summary>Lets the top row slide until its block 0 lies within the given offset range of the row under it, then taps.</summary>
    public static void tap_when(float min, float max)
    {
        if (!EngineDriver.RunUntil(() => offset >= min && offset <= max, 900))
            throw new InvalidOperationException("the row never reached offset " + min + " .. " + max);
        tap();
    }

    /// <summary>Taps while the top row's block 0 lies exactly at the given offset from the one under it (the row put there as if it had slid so far).</summary>
    public static void tap_at(float at)
    {
        top_row.transform.position += new Vector3(at - offset, 0f, 0f);
        tap();
    }

    /// <summary>The engine log's exceptions (the engine logs those a message throws).</summary>
    public static List<string> exceptions()
    {
        return Debug.log.FindAll(line => line.StartsWith("Exception:") || line.StartsWith("Error:"));
    }
}
