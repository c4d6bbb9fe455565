// Set-up of the social tests: the Blocks scene booted with backend_magic pointed at a backend URL,
// the social dialog prefab, the profile's friends leaderboard, buttons tapped through button_manager.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using UnityEngine;

public static class SocialWorld
{
    public static readonly Vector3 centre = new Vector3(384, 512, 0);
    public static readonly Vector3 low = new Vector3(384, 212, 0);

    /// <summary>Runs the game with the environment setting name=value, then restores it.</summary>
    public static void with_env(string name, string value, Action run)
    {
        string old = Environment.GetEnvironmentVariable(name);
        Environment.SetEnvironmentVariable(name, value);
        try { run(); }
        finally { Environment.SetEnvironmentVariable(name, old); }
    }

    /// <summary>
    /// The Blocks scene booted with GAME_BACKEND_URL = url (read once, at boot), the social dialog
    /// prefab (0 title, 1 message, 3 block, 4 close button, hidden) and the block_manager.
    /// </summary>
    public static menu_manager scene(string url)
    {
        menu_manager manager = null;
        with_env("GAME_BACKEND_URL", url, () => manager = GameWorld.blocks_scene(prefabs =>
        {
            GameObject dialog = prefabs[(int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG];
            GameWorld.add<TextMesh>(GameWorld.child(dialog, "title"));
            GameWorld.add<TextMesh>(GameWorld.child(dialog, "message"));
            GameWorld.child(dialog, "frame");
            block(GameWorld.child(dialog, "block"));
            GameObject close = GameWorld.child(dialog, "close");
            GameWorld.add<BoxCollider2D>(close);
            GameWorld.add<button_menu_close>(close);
            close.SetActive(false);
            new GameObject("block_manager").AddComponent<block_manager>().m_blocks = new block_manager.block_class[0];
            profile(prefabs[(int)constants.MENU_STATES.PROFILE]);
        }));
        return manager;
    }

    /// <summary>A block with its part renderers (all on one sprite here).</summary>
    public static block_script block(GameObject go)
    {
        SpriteRenderer sprite = GameWorld.add<SpriteRenderer>(go);
        block_script look = GameWorld.add<block_script>(go);
        look.m_top = look.m_eyes = look.m_mouth = look.m_bottom = sprite;
        return look;
    }

    /// <summary>The profile's leaderboard: ten rows of (icon, name, height, avatar, count).</summary>
    static void profile(GameObject prefab)
    {
        menu_profile_leaderboard_widget widget = GameWorld.add<menu_profile_leaderboard_widget>(prefab);
        widget.visible_reference = GameWorld.child(prefab, "panel");
        GameWorld.add<SpriteRenderer>(widget.visible_reference);
        for (int i = 0; i < 10; i++)
        {
            GameObject row = widget.widgets[i] = GameWorld.child(prefab, "panel/row" + i);
            GameWorld.child(row, "icon");
            GameWorld.add<TextMesh>(GameWorld.child(row, "name"));
            GameWorld.add<TextMesh>(GameWorld.child(row, "height"));
            GameWorld.add<friend_avatar_block>(block(GameWorld.child(row, "avatar")).gameObject);
            GameWorld.add<TextMesh>(GameWorld.child(row, "count"));
        }
    }

    /// <summary>A button of type T in the scene under the screen point (set up before its Start).</summary>
    public static T button<T>(Vector3 screen, Action<T> setup = null) where T : button, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(screen.x / 100 + constants.CAMERA_DEFAULT_POSITION.x, screen.y / 100 + constants.CAMERA_DEFAULT_POSITION.y, -5f);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        T b = go.AddComponent<T>();
        if (setup != null) setup(b);
        EngineDriver.RunFrames(1);
        return b;
    }

    /// <summary>Taps the screen point and runs the frames of the button's press animation.</summary>
    public static void tap(Vector3 screen)
    {
        EngineDriver.Click(screen);
        EngineDriver.RunFrames(5);
    }

    /// <summary>Runs frames, sleeping 5 ms each so that real HTTP replies arrive, until done (or frames ran out).</summary>
    public static bool wait(Func<bool> done, int frames = 400)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            EngineDriver.RunFrames(1);
            Thread.Sleep(5);
        }
        return done();
    }

    /// <summary>Signs in on the platform through game_be and waits for the account to be synced.</summary>
    public static void sign_in()
    {
        bool synced = false;
        game_be.authenticate(null, ok => synced = ok);
        if (!wait(() => synced)) throw new InvalidOperationException("the sign-in did not sync");
    }

    /// <summary>The text of the TextMesh at child index i of the open object.</summary>
    public static string text(GameObject parent, int i)
    {
        return parent.transform.GetChild(i).GetComponent<TextMesh>().text;
    }

    /// <summary>Stores a player on the backend as another device would (POST players/).</summary>
    public static void store_player(BackendServer server, string json)
    {
        using (HttpClient client = new HttpClient())
            client.PostAsync(server.Url + "players/", new StringContent(json, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
    }
}
