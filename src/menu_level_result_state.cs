/*
 * Shows the level results dialog at the world point under the centre of the camera view, with z
 * set to -2, and parents it to the camera so it moves with the view; shutdown destroys it if it
 * still exists.
 */
using System;
using UnityEngine;

public class menu_level_result_state : menu_base
{
    public menu_level_result_state()
    {

    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.LEVEL_RESULTS;
        m_manager = manager;

        // create the prefab.
        Vector3 middle = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
        middle.z = -2.0f;

        menu_object = MonoBehaviour.Instantiate(m_manager.m_menu_state_prefabs[menu_type], middle, Quaternion.identity) as GameObject;
        menu_object.transform.parent = GameObject.Find("camera").transform;
        // The camera script's instance transform is the parent that remains once init finishes.
        menu_object.transform.parent = common_script_camera.instance.transform;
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
