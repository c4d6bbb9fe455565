// The start: does what the Unity player does at launch. It makes the first scene's root objects that
// the scripts look up, runs frames until init has booted the game, and prints the engine log.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        if (PlayerPrefs.HasKey("b_build"))
            Console.WriteLine("Saved data read back from " + PlayerPrefs.path + ": b_build " + PlayerPrefs.GetInt("b_build")
                + ", tokens " + PlayerPrefs.GetInt("tokens") + ", current theme " + PlayerPrefs.GetInt("CURRENT_THEME"));
        else
            Console.WriteLine("No saved data yet at " + PlayerPrefs.path);

        GameObject audio_object = new GameObject("audio_manager");
        audio_manager audio = audio_object.AddComponent<audio_manager>();
        foreach (FieldInfo field in typeof(audio_manager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(audio, new AudioClip { name = field.Name });

        init boot = new GameObject("init").AddComponent<init>();
        boot.m_ab_chooser = false;

        if (!EngineDriver.RunUntil(() => Application.loadedLevelName == "Blocks", 600))
        {
            Console.Error.WriteLine("init did not finish booting");
            return 1;
        }

        game_data data = game_manager.game_data_stored;
        Console.WriteLine("Booted: level " + Application.loadedLevelName + ", PlayerPrefs at " + PlayerPrefs.path);
        Console.WriteLine("b_build " + data.b_build + ", first_run " + data.first_run + ", tokens " + data.token_wallet
            + ", unlocked blocks " + Array.FindAll(data.unlocked_blocks, b => b).Length);
        return 0;
    }
}
