/*
 * Statistics menu state: init spawns its prefab at (0, 5.12, -1) in world space without parenting
 * it to the camera; shutdown destroys it if still present.
 */
using UnityEngine;

public class menu_statistics_state : menu_base
{
    public override void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.STATISTICS;
        m_manager = manager;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], new Vector3(0.0f, 5.12f, -1.0f), Quaternion.identity) as GameObject;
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
