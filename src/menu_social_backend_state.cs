/*
 * Dialog that signs in to or out of the social backend, or the Facebook timeline when constructed
 * with true. init spawns the prefab at the centre of the camera view, takes the title, message and
 * block image by child index, shows a connecting message, starts login or logout based on the
 * current status, and starts a 7-second timeout. The backend callbacks replace the text and block
 * look with connected, logged-out or error content, and each of these marks the dialog done. If
 * nothing has marked it done when the timeout ends, the generic error is shown.
 */
using UnityEngine;
using System.Collections;

public class menu_social_backend_state : menu_base
{
    TextMesh m_title;
    TextMesh m_message;
    block_script block_image;

    private bool m_authenticate_done;
    /// <summary>
    /// False while the connecting message shows; set_dialog sets it true by default, and the
    /// timeout checks it.
    /// </summary>
    private bool m_done;
    private bool m_giving_up;
    private bool m_is_fb_timeline;

    /// <summary>
    /// All five constructor arguments use one id, giving a single-colour look: green while
    /// connecting, blue when connected, red on error.
    /// </summary>
    private block_manager.block_class blue_block  = new block_manager.block_class((int)constants.BLOCKS.BASIC_BLUE,(int)constants.BLOCKS.BASIC_BLUE,(int)constants.BLOCKS.BASIC_BLUE,(int)constants.BLOCKS.BASIC_BLUE,(int)constants.BLOCKS.BASIC_BLUE);
    private block_manager.block_class gree_block  = new block_manager.block_class((int)constants.BLOCKS.BASIC_GREEN,(int)constants.BLOCKS.BASIC_GREEN,(int)constants.BLOCKS.BASIC_GREEN,(int)constants.BLOCKS.BASIC_GREEN,(int)constants.BLOCKS.BASIC_GREEN);
    private block_manager.block_class red_block   = new block_manager.block_class((int)constants.BLOCKS.BASIC_RED,(int)constants.BLOCKS.BASIC_RED,(int)constants.BLOCKS.BASIC_RED,(int)constants.BLOCKS.BASIC_RED,(int)constants.BLOCKS.BASIC_RED);

    public menu_social_backend_state(bool is_fb_timeline = false)
    {
        m_is_fb_timeline = is_fb_timeline;
    }

    public override void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG;
        m_manager = manager;

        Vector3 wp = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0.0f));
        wp.z = -2.0f;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], wp, Quaternion.identity) as GameObject;
        
        // Children are found by position: 0 title, 1 message, 3 block image, 4 button; the
        // prefab's child order must match.
        m_title = menu_object.transform.GetChild(0).GetComponent<TextMesh>();
        m_message = menu_object.transform.GetChild(1).GetComponent<TextMesh>();
        block_image = menu_object.transform.GetChild(3).GetComponent<block_script>();

        init_loading_dialog();
        start_native_social_platform();

        // The wait uses real time, so it does not depend on the game's time scale.
        HTTP.UniWeb.Instance.StartCoroutine(start_loading_timeout(7.0f));
    }

    public void init_loading_dialog()
    {
        // Passing false keeps m_done clear, so the timeout can still replace this message.
        set_dialog(game_manager.locale.CONNECTING_TITLE, game_manager.locale.PLEASE_WAIT, false);
        block_image.create_look(gree_block);
    }

    public void set_error_dialog(string title = null, string error = null)
    {
        if (menu_object == null) {
            return;
        }

        // The button is activated for every final message: error, connected and logout.
        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);

        // Null or empty arguments fall back to the generic locale texts.
        if (string.IsNullOrEmpty(error))
        {
            error = game_manager.locale.CONNECTING_ERROR_GENERIC;
        }

        if (string.IsNullOrEmpty(title))
        {
            title = game_manager.locale.CONNECTING_ERROR_TITLE;
        }

        block_image.create_look(red_block);
        set_dialog(title, error);
    }

    public void set_connected_dialog(string title = null, string message = null)
    {
        if (menu_object == null) {
            return;
        }
        
        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);
        
        if (string.IsNullOrEmpty(message))
        {
            message = game_manager.locale.CONNECTED_MESSAGE;
        }

        if (string.IsNullOrEmpty(title))
        {
            title = game_manager.locale.CONNECTED_TITLE;
        }

        set_dialog(title, message);
        block_image.create_look(blue_block);
    }

    public void set_logout_dialog(string title = null, string message = null)
    {
        if (menu_object == null) {
            return;
        }
        
        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);
        
        if (string.IsNullOrEmpty(message))
        {
            message = game_manager.locale.LOGOUT_MESSAGE;
        }

        if (string.IsNullOrEmpty(title))
        {
            title = game_manager.locale.LOGOUT_TITLE;
        }

        // The block look is left unchanged, so it keeps whatever was set last, green after the
        // connecting message.
        set_dialog(title, message);
    }

    public void set_dialog(string title, string message, bool done = true)
    {
        m_title.text = title;
        m_message.text = message;
        m_done = done;
    }

    public override void input()
    {
    }

    public void start_native_social_platform()
    {
        if (m_is_fb_timeline)
        {
            // Facebook timeline: sign in if logged out; otherwise log out and report success at
            // once without waiting for a result.
            if (!game_be.is_fb_logged_in())
            {
                game_be.fb_authenticate(sync_callback);
            }
            else
            {
                game_be.fb_timeline_logout();
                logout_callback(true);
            }
        }
        else
            if (!game_be.authenticated())
            {
                // Sign-in failure shows the auth error through authenticate_call_back; the sync
                // result then shows connected or the generic error.
                game_be.authenticate(authenticate_call_back, sync_callback);
            }
            else
            {
                // Already signed in: log out, and the result arrives in logout_callback.
                game_be.logout(logout_callback);
            }
    }

    public override void shutdown()
    {
        if (menu_object != null)
        {
            Object.Destroy(menu_object);
        }
    }

    private void authenticate_call_back(bool authenticated)
    {
        if (!authenticated)
        {
            set_error_dialog(game_manager.locale.CONNECTING_ERROR_TITLE, game_manager.locale.CONNECTING_ERROR_AUTH);
            return;
        }
        m_authenticate_done = true;
    }

    private void sync_callback(bool success)
    {
        if (!success)
        {
            set_error_dialog(game_manager.locale.CONNECTING_ERROR_TITLE, game_manager.locale.CONNECTING_ERROR_GENERIC);
            return;
        }

        set_connected_dialog();
    }

    public void logout_callback(bool success)
    {
        if(!success)
        {
            set_error_dialog(game_manager.locale.LOGOUT_ERROR_TITLE, game_manager.locale.LOGOUT_ERROR_GENERIC);
            return;
        }

        set_logout_dialog();
    }

    public IEnumerator start_loading_timeout(float timeout)
    {
        // Busy-waits one frame at a time until the deadline.
        float end_time = Time.realtimeSinceStartup + timeout;

        while (Time.realtimeSinceStartup < end_time)
        {
            yield return null;
        }

        // A final message already shown is left in place.
        if (m_done)
        {
            yield break;
        }

        Debug.Log("Loading menu has timed out.");
        m_giving_up = true;

        // Does nothing if shutdown already destroyed the menu; a callback arriving later still
        // replaces this error.
        set_error_dialog();

        yield break;
    }

}
