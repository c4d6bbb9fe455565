/*
 * Shows the credits screen: init instantiates the prefab for its menu type at the fixed world
 * point (0, 5.12, -1), unlike the camera-centred dialogs, and shutdown destroys it when it still
 * exists.
 */
using System;
using UnityEngine;

public class menu_credits_state : menu_base
{
    // constructors.
    public menu_credits_state()
    {
    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.CREDITS;
        m_manager = manager;

        // create the prefab.
        menu_object = MonoBehaviour.Instantiate(
            m_manager.m_menu_state_prefabs[menu_type],
            new Vector3(0.0f, 5.12f, -1.0f),
            Quaternion.identity) as GameObject;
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
