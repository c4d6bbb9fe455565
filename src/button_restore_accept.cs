/*
 * Accept button of the restore-purchases dialog, with two modes kept in done_restoring. The first
 * press hooks three result handlers onto the IAP manager's restore events, shows a wait message,
 * hides the cancel button, moves itself to x = 10 and starts the restore. The handler that fires
 * shows its result text, moves the button back to x = 0 and sets done_restoring. The next press
 * then calls done, which unhooks the handlers and pops the menu state.
 */
using UnityEngine;

public class button_restore_accept : button
{
    private tutorial_tapper m_tap_script;

    public GameObject main_text;
    public GameObject button_cancel;

    private bool done_restoring;
	private TextMesh text_mesh;

    protected override void Start()
    {
        base.Start();

		text_mesh = main_text.GetComponent<TextMesh>();
    }

    public override void handle_press_event()
    {
        //Manual call back to start button timer
        button_manager.instance.button_finished_handling_event_call_back();

        base.handle_press_event();

        if(done_restoring)
        {
            done();
            return;
        }

        //restore purchases logic, unsubscribe in done so we dont get an extra success
        game_manager.iap_manager_script.m_restore_transactions_success += restore_transactions_success;
        game_manager.iap_manager_script.m_restore_transactions_none += restore_transactions_none;
        game_manager.iap_manager_script.m_restore_transactions_fail += restore_transactions_fail;

		text_mesh.text = game_manager.locale.PLEASE_WAIT;
		button_cancel.SetActive(false);
        // The button stays at x = 10 until one of the three result handlers puts it back at x = 0.
        transform.position = new Vector3(10, transform.position.y, transform.position.z);

        game_manager.iap_manager_script.restore_transactions();
    }

    public void restore_transactions_success()
    {
		text_mesh.text = game_manager.locale.RESTORE_SUCCESS;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        done_restoring = true;
    }

    public void restore_transactions_none()
    {
		text_mesh.text = game_manager.locale.RESTORE_NONE;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        done_restoring = true;
    }

    public void restore_transactions_fail()
    {
		text_mesh.text = game_manager.locale.RESTORE_FAIL;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        done_restoring = true;
    }

    /// <summary>
    /// Unhooking before pop_state means a later restore no longer calls this button's handlers.
    /// Because they were added with +=, each one is removed once.
    /// </summary>
    public void done()
    {
        game_manager.iap_manager_script.m_restore_transactions_success -= restore_transactions_success;
        game_manager.iap_manager_script.m_restore_transactions_none -= restore_transactions_none;
        game_manager.iap_manager_script.m_restore_transactions_fail -= restore_transactions_fail;

		menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
        menu_manager_script.pop_state();
    }
}
