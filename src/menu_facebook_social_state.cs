/*
 * Runs the social login dialog. init shows a connecting message, then authenticates through
 * game_be when not signed in or logs out when signed in, and starts a 12 second timeout coroutine
 * on the HTTP.UniWeb instance. The game_be callbacks replace the text with a connected, logged out
 * or error message and reveal the dialog's button. Each of these goes through set_dialog, which
 * sets m_done so the timeout leaves the result alone. Dialog parts are found by child index: 0
 * title, 1 message, 4 button.
 */
using System;
using UnityEngine;
using System.Collections;

public class menu_facebook_social_state : menu_base {
    // private variables.
    private TextMesh m_title;
    private TextMesh m_message;
    private bool m_authenticate_done;
    private bool m_done;
    private bool m_giving_up;

    public menu_facebook_social_state() { }

    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.SOCIAL_BACKEND_DIALOG;
        m_manager = manager;

        // create the prefab.
        Vector3 middle = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
        middle.z = -2.0f;

        menu_object = MonoBehaviour.Instantiate(m_manager.m_menu_state_prefabs[menu_type], middle, Quaternion.identity) as GameObject;

        init_loading_dialog();
        start_native_social_platform();
        HTTP.UniWeb.Instance.StartCoroutine(start_loading_timeout(12.0f));
    }

    public void init_loading_dialog() {
        // Each dialog setter returns early once the menu object is gone, for instance when a
        // callback arrives after shutdown has destroyed it.
        if (menu_object == null)
            return;

        m_title = menu_object.transform.GetChild(0).GetComponent<TextMesh>();
        m_message = menu_object.transform.GetChild(1).GetComponent<TextMesh>();

        m_title.text = game_manager.locale.CONNECTING_TITLE;
        m_message.text = game_manager.locale.PLEASE_WAIT;
    }

    public void set_error_dialog(string title = null, string error = null) {
        if (menu_object == null)
            return;

        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);

        // Null or empty arguments fall back to the generic locale texts, so set_error_dialog(null,
        // null) gives the generic connection error.
        if (String.IsNullOrEmpty(error))
            error = game_manager.locale.CONNECTING_ERROR_GENERIC;
        if (String.IsNullOrEmpty(title))
            title = game_manager.locale.CONNECTING_ERROR_TITLE;

        set_dialog(title, error);
    }

    public void set_connected_dialog(string title = null, string message = null) {
        if (menu_object == null)
            return;

        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);

        if (String.IsNullOrEmpty(message))
            message = game_manager.locale.CONNECTED_MESSAGE;
        if (String.IsNullOrEmpty(title))
            title = game_manager.locale.CONNECTED_TITLE;

        set_dialog(title, message);
    }

    public void set_logout_dialog(string title = null, string message = null) {
        if (menu_object == null)
            return;

        GameObject button = menu_object.transform.GetChild(4).gameObject;
        button.SetActive(true);

        if (String.IsNullOrEmpty(message))
            message = game_manager.locale.LOGOUT_MESSAGE;
        if (String.IsNullOrEmpty(title))
            title = game_manager.locale.LOGOUT_TITLE;

        set_dialog(title, message);
    }

    public void set_dialog(string title, string message) {
        m_title.text = title;
        m_message.text = message;
        // Marks that a final message is shown; start_loading_timeout checks this when it expires.
        m_done = true;
    }

    public void start_native_social_platform() {
        if (!game_be.authenticated()) {
            game_be.authenticate(authenticate_call_back, sync_callback);
            return;
        }

        game_be.logout(logout_callback);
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

    /// <summary>
    /// A failed authentication shows the auth error; success only sets a flag, and the connected
    /// dialog comes from sync_callback instead.
    /// </summary>
    private void authenticate_call_back(bool authenticated) {
        if(!authenticated) {
            set_error_dialog(game_manager.locale.CONNECTING_ERROR_TITLE, game_manager.locale.CONNECTING_ERROR_AUTH);
            return;
        }

        m_authenticate_done = true;
    }

    private void sync_callback(bool success) {
        if (!success) {
            set_error_dialog(game_manager.locale.CONNECTING_ERROR_TITLE, game_manager.locale.CONNECTING_ERROR_GENERIC);
            return;
        }

        set_connected_dialog(null, null);
    }

    public void logout_callback(bool success) {
        if (!success) {
            set_error_dialog(game_manager.locale.LOGOUT_ERROR_TITLE, game_manager.locale.LOGOUT_ERROR_GENERIC);
            return;
        }

        set_logout_dialog(null, null);
    }

    public IEnumerator start_loading_timeout(float timeout) {
        // Uses realtimeSinceStartup, so the wait counts real seconds regardless of Time.timeScale,
        // checked once per frame.
        var end_time = Time.realtimeSinceStartup + timeout;

        while (Time.realtimeSinceStartup < end_time) {
            yield return null;
        }

        // We're done already
        if (m_done) {
            yield break;
        }

        Debug.Log("Loading menu has timed out.");
        m_giving_up = true;

        // With no result after the timeout, the dialog switches to the generic connection error
        // with its button shown.
        set_error_dialog(null, null);
    }
}
