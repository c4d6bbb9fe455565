/*
 * Tutorial state: init spawns the tutorial prefab at the origin and takes its parts apart. The
 * hud, dialogue box, countdown animation and both continue messages go under the camera, and the
 * stack goes to the scene root at (0, -0.25). The camera is moved to (-3.84, 0, -10), and the
 * continue messages are parked at x -999, outside the view. Because the parts no longer sit under
 * menu_object, shutdown resets the camera and destroys them one by one.
 */
using UnityEngine;

public class menu_tutorial_state : menu_base
{
    GameObject hud;
    GameObject stack;
    GameObject count_animation;
    GameObject continue_message;
    GameObject continue_message_video;
    GameObject dialogue_box;

    public override void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.HOW_TO_PLAY;
        m_manager = manager;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], Vector3.zero, Quaternion.identity) as GameObject;

        // Each lookup needs the named child; a missing one makes .gameObject throw a
        // NullReferenceException.
        hud = menu_object.transform.FindChild("hud").gameObject;
        stack = menu_object.transform.FindChild("stack").gameObject;
        count_animation = menu_object.transform.FindChild("count_down_animation").gameObject;
        continue_message = menu_object.transform.FindChild("continue_message").gameObject;
        continue_message_video = menu_object.transform.FindChild("continue_message_video").gameObject;
        dialogue_box = menu_object.transform.FindChild("tutorial_dialogue_box").gameObject;

        // setting hud parent to camera and changing z value
        hud.transform.parent = common_script_camera.instance.transform;
        dialogue_box.transform.parent = common_script_camera.instance.transform;
        // z 9.85 is relative to the camera, since the hud was just parented to it.
        hud.transform.localPosition = new Vector3(hud.transform.localPosition.x,hud.transform.localPosition.y,9.85f);

        // Detached to the scene root, so the stack does not follow camera moves.
        stack.transform.parent = null;
        count_animation.transform.parent = common_script_camera.instance.transform;
        continue_message.transform.parent = common_script_camera.instance.transform;
        continue_message_video.transform.parent = common_script_camera.instance.transform;

        stack.transform.position = new Vector2(0.0f, -.25f);
        common_script_camera.instance.transform.position = new Vector3(-3.84f, 0.0f, -10.0f);
        // x -999 keeps the messages out of view until they are moved back.
        continue_message.transform.position = new Vector3(-999.0f, 0.0f, 10.0f);
        continue_message_video.transform.position = new Vector3(-999.0f, 0.0f, 10.0f);
    }

    public override void input()
    {
    }

    public override void shutdown()
    {      
		if (menu_object != null)
        {
		    // Pieces moved out of menu_object are destroyed one by one, because destroying
		    // menu_object no longer reaches them. All "row"-tagged objects go too. The dialogue
		    // box stays on the camera: the tapper still speaks through it in the rounds after.
		    common_script_camera.instance.GetComponent<camera_controller>().restart_camera();
			// Every object tagged "row" in the scene is removed, not only those from this prefab.
			GameObject[] rows = GameObject.FindGameObjectsWithTag("row");
			foreach(GameObject row in rows){
				 Object.Destroy(row);
			}
            Object.Destroy(hud);
            Object.Destroy(stack);
            Object.Destroy(count_animation);
            Object.Destroy(continue_message);
            Object.Destroy(continue_message_video);

            // All of this cleanup runs only while menu_object still exists.
            Object.Destroy(menu_object);
        }

    }
}
