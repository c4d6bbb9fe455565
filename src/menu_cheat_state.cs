/*
 * Shows the cheat menu centred in the camera view and parented to the camera. init points every
 * button component under the prefab at the menu object, uses each button's object name as its
 * message, and logs both; shutdown destroys the menu.
 */
using System;
using UnityEngine;

public class menu_cheat_state : menu_base
{

    // constructors.
    public menu_cheat_state()
    {
    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.CHEAT;
        m_manager = manager;

        // create the prefab.

        Vector3 middle = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
        middle.z = -1.0f;

        menu_object = MonoBehaviour.Instantiate(m_manager.m_menu_state_prefabs[menu_type], middle, Quaternion.identity) as GameObject;

        button[] buttons = menu_object.GetComponentsInChildren<button>();
        foreach (button temp_button in buttons)
        {
            temp_button.m_target = menu_object;
            // A button named reset therefore carries the message reset, so child names decide the
            // messages.
            temp_button.m_message = temp_button.name;

            Debug.Log(temp_button.m_target.name);
            Debug.Log(temp_button.m_message);
        }

        // set the parent transform, to the camera.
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
