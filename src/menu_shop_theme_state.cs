/*
 * Theme shop state: only the "hud" child is moved under the camera, while the rest of the prefab
 * stays at its world position; shutdown removes both.
 */
using UnityEngine;

public class menu_shop_theme_state : menu_base
{
    GameObject hud;

    public override void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.SHOP_THEMES;
        m_manager = manager;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], new Vector3(0.0f, 5.12f, -1.0f), Quaternion.identity) as GameObject;

        hud = menu_object.transform.FindChild("hud").gameObject;

        hud.transform.parent = common_script_camera.instance.transform;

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

        // The hud was moved out of menu_object, so destroying menu_object no longer reaches it and
        // it needs its own Destroy.
        Object.Destroy(hud);
    }
}
