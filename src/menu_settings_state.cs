/*
 * Settings menu state: init spawns the settings prefab at the centre of the camera view at z -2,
 * parents it to the camera, and appends "a" or "b" to the "build_info" text depending on a stored
 * flag; shutdown destroys the instance.
 */
using UnityEngine;

public class menu_settings_state : menu_base
{
    public override void init(menu_manager manager)
    {
        menu_type  = (int)constants.MENU_STATES.SETTINGS;
        m_manager  = manager;

        Vector3 wp = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f));
        wp.z = -2.0f;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], wp, Quaternion.identity) as GameObject;
        menu_object.transform.parent = common_script_camera.instance.transform;

        // A "build_info" object must exist once the prefab is spawned; its text is appended to,
        // not replaced.
        TextMesh build_info_text = GameObject.Find("build_info").GetComponent<TextMesh>();
        if(game_manager.game_data_stored.b_build)
        {
            build_info_text.text += "b";
        }
        else
        {
            build_info_text.text += "a";
        }
    }

    public override void input()
    {
    }

    public override void shutdown()
    {
        if(menu_object != null)
        {
            Object.Destroy(menu_object);
        }
    }
}
