// Set-up of the losing, pause and head start tests: a round (GameplayWorld) whose hud holds the pause
// button, whose countdown holds the head start button, a pause menu with restart and sound toggle,
// an unlocked popup with its block; a loss with every block dropped.
using System;
using System.Linq;
using UnityEngine;

public static class LosingWorld
{
    /// <summary>Screen points of the buttons (world point less the camera's, at 100 px a unit).</summary>
    public static readonly Vector3 pause = new Vector3(84, 970, 0), head_start = new Vector3(384, 200, 0);
    public static readonly Vector3 restart = new Vector3(184, 412, 0), sound = new Vector3(584, 412, 0);

    /// <summary>A round as GameplayWorld.start_round makes it (pushed if play), with the buttons above; fill runs after them.</summary>
    public static menu_manager round(Action fill = null, bool play = true)
    {
        return GameplayWorld.start_round(() =>
        {
            GameObject[] prefabs = GameWorld.menu_prefabs;
            GameObject play = prefabs[constants.MENU_MAIN_GAMEPLAY];
            MenuWorld.button<button_ingame_pause>(GameWorld.child(play, "hud"), "button_pause", -3f, 9.7f);
            button_ingame_prestart_head_start head = MenuWorld.button<button_ingame_prestart_head_start>(GameWorld.child(play, "count_down_animation/message_head_start"), "button_head_start", 0f, 2f);
            head.m_token_sprite = GameplayWorld.add<SpriteRenderer>(head.gameObject, "token");
            MenuWorld.button<button_ingame_restart>(prefabs[constants.MENU_PAUSE_STATE], "button_restart", -2f, -1f);
            button_ingame_toggle_audio audio = MenuWorld.button<button_ingame_toggle_audio>(prefabs[constants.MENU_PAUSE_STATE], "button_sound", 2f, -1f);
            audio.on_button = new Sprite();
            audio.off_button = new Sprite();
            GameplayWorld.block(prefabs[constants.MENU_UNLOCKED_STATE], "block");
            if (fill != null) fill();
        }, play);
    }

    /// <summary>Presses a screen point through button_manager and lets the press animate (fails on a logged exception).</summary>
    public static void tap(Vector3 at)
    {
        int logged = Debug.log.Count;
        EngineDriver.Click(at);
        EngineDriver.RunFrames(6);
        string error = Debug.log.Skip(logged).FirstOrDefault(line => line.StartsWith("Exception"));
        if (error != null) throw new InvalidOperationException(error);
    }

    /// <summary>Drops the top row far left of the one under it, so all its blocks fall (row length 0).</summary>
    public static void lose()
    {
        GameplayWorld.tap_at(-4.5f);
        EngineDriver.RunFrames(1);
    }

    /// <summary>Taps the continue prompt (or the video one) where it stands on screen.</summary>
    public static void tap_continue(bool video = false)
    {
        Vector3 cam = common_script_camera.instance.transform.position;
        Transform prompt = video ? (Transform)UnityEngine.Object.FindObjectOfType<continue_message_video>().transform : UnityEngine.Object.FindObjectOfType<continue_message>().transform;
        tap(new Vector3((prompt.position.x - cam.x) * 100, (prompt.position.y - cam.y) * 100, 0));
    }
}
