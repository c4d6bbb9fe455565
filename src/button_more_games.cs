/*
 * More-games button with no action of its own: a press only logs, runs base handling and fires the
 * manual button timer callback.
 */
using UnityEngine;

public class button_more_games : button
{

    protected override void Start()
    {
        base.Start();
    }

    public override void handle_press_event()
    {
        Debug.Log("MORE GAMES BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

    }
}
