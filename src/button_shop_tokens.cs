/*
 * Tokens button whose target depends on the loaded scene. In the brickel_chooser scene it pushes
 * the token shop state under the CHOOSER_SHOP_TOKENS id. In any other scene it first hides the
 * dialogue box and moves m_shops_parent to local x = 0 when those are set, then pushes the same
 * state under the SHOP id.
 */
using UnityEngine;

public class button_shop_tokens : button
{
    public power_up_dialogue_box m_dialogue_box_script;
    public Transform m_shops_parent;

    protected override void Start()
    {
        base.Start();
        if(m_button_text != null)
        {
            m_button_text.text = game_manager.locale.TOKEN;
        }
    }

    public override void handle_press_event()
    {
        Debug.Log("TOKENS BUTTON HAS BEEN PRESSED ~~");
        menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();

        if (Application.loadedLevelName == "brickel_chooser")
        {
            menu_manager_script.push_new_state(new menu_shop_tokens_state(), (int)constants.MENU_STATES.CHOOSER_SHOP_TOKENS);
        }
        else
        {
            if (m_dialogue_box_script != null)
            {
                m_dialogue_box_script.hide();
            }

            if (m_shops_parent != null)
            {                
                m_shops_parent.localPosition = new Vector3(0, m_shops_parent.localPosition.y, m_shops_parent.localPosition.z);
            }

            menu_manager_script.push_new_state(new menu_shop_tokens_state(), (int)constants.MENU_STATES.SHOP);
        }

        // In both branches, base handling and the timer callback run after the state is pushed.
        base.handle_press_event();

		//Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();
    }
}
