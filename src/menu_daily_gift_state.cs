/*
 * Shows the daily gift dialog: init places this menu type's prefab at the world point under the
 * viewport centre with z set to -2, and shutdown destroys it if it still exists.
 */
using System;
using UnityEngine;

public class menu_daily_gift_state : menu_base
{
    // constructors.
    public menu_daily_gift_state()
    {

    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.DAILY_GIFT;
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
