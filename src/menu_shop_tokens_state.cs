using UnityEngine;

public class menu_shop_tokens_state : menu_base
{
    public override void init(menu_manager manager)
    {
        // In the "brickel_chooser" scene the chooser's token shop prefab and type are used;
        // everywhere else the SHOP prefab and type. menu_type follows the same choice.
        if(Application.loadedLevelName == "brickel_chooser")
        {
            menu_type = (int)constants.MENU_STATES.CHOOSER_SHOP_TOKENS;
        }
        else
        {    
            menu_type = (int)constants.MENU_STATES.SHOP;
        }

        m_manager = manager;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], new Vector3(0.0f, 5.12f, -1.0f), Quaternion.identity) as GameObject;
        menu_object.transform.parent = common_script_camera.instance.transform;
    }

    public override void input()
    {
    }

    public override void shutdown()
    {
        if (menu_object != null)
        {
            Object.Destroy(menu_object);
        }
    }
}
