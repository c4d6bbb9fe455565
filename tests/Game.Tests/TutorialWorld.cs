// Set-up of the first-run tutorial test: a round (LosingWorld) left on the state menu_manager.Start
// opens on a first run, the tutorial (4), whose prefab holds a play prefab too (hud, stack, countdown,
// continue messages) beside the comic, dialogue box and tapper (MenuWorld); the comic turns the
// countdown on. The results (11) hold the main menu button; the wallet pays the head start and the continue.
using UnityEngine;

public static class TutorialWorld
{
    public static tutorial_tapper tapper { get { return GameObject.Find("tutorial_tap").GetComponent<tutorial_tapper>(); } }

    public static menu_manager scene()
    {
        return LosingWorld.round(() =>
        {
            GameObject[] prefabs = GameWorld.menu_prefabs;
            GameObject tutorial = prefabs[constants.MENU_TUTORIAL_STATE];
            game_manager.game_data_stored.m_auto_tutorial = true;
            game_manager.game_data_stored.token_wallet = 1000;
            GameplayWorld.play_prefab(tutorial);
            MenuWorld.tutorial(tutorial, true);
            GameObject count = GameWorld.child(tutorial, "count_down_animation");
            count.SetActive(false);
            GameWorld.child(tutorial, "button_comic").GetComponent<button_commic_next>().object_to_enable_1 = count;
            GameWorld.child(prefabs[constants.MENU_MAIN_GAMEPLAY], "hud/hud_sprite");
            MenuWorld.button<button_menu_main>(prefabs[constants.MENU_GAMEOVER_STATE], "button_menu_main");
        }, false);
    }
}
