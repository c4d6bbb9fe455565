/*
 * Shows the coin purchase dialog at the centre of the camera view: init converts viewport point
 * (0.5, 0.5) to world space, sets z to -2 and instantiates this menu type's prefab there, and
 * shutdown destroys it.
 */
using System;
using UnityEngine;

public class menu_buy_coins_state : menu_base
{
    // constructors.
    public menu_buy_coins_state()
    {

    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.BUY_MORE_COINS;
        m_manager = manager;

        // create the prefab.
        Vector3 middle = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
        middle.z = -2.0f;

        menu_object = MonoBehaviour.Instantiate(m_manager.m_menu_state_prefabs[menu_type], middle, Quaternion.identity) as GameObject;
    }

    override public void input()
    {
    }

    override public void shutdown()
    {
        if (menu_object != null)
        {
            UnityEngine.Object.Destroy(menu_object);
        }
    }
}
