/*
 * Store button for one in-app purchase, whose kind is chosen by tokens_to_add: a positive value is
 * a token pack, -1 is the token doubler, and any other value is the no-ads item. Start sets the
 * label, product id and shown price, and destroys the button when its item is already owned or not
 * offered in b_build. A press shifts the HUD and shop by 99 units, shows the purchasing dialog,
 * and registers success, cancel and fail callbacks with the IAP manager before starting the
 * purchase. Success and cancel undo the shift themselves, while after a failure accept_error does
 * it.
 */
using UnityEngine;
using System;
using System.Collections;

public class button_purchase_token : button
{
    /// <summary>
    /// Positive means tokens in the pack, -1 the doubler, and any other value no-ads. Under
    /// b_build, Start may remap the value, and the remapped amount is what gets credited.
    /// </summary>
    public int tokens_to_add;

    public GameObject m_purchase_dialog;
    public GameObject m_error_accept_button;

    public GameObject m_sandbox_text;

    public GameObject m_shop_parent;
    public GameObject m_hud;

    public TextMesh m_price_text;

    /// <summary>
    /// Built in Start only for packs and no-ads; for the doubler it stays empty.
    /// </summary>
    private string m_iap_id = string.Empty;

    private float FAKE_PURCHASE_TIME = 3.0f;
    private Vector3 ERROR_TEXT_OFFSET = new Vector3(0, 0.65f, 0);

    /// <summary>
    /// Parsed from the price text at the end of Start and reported as revenue when a pack is
    /// bought.
    /// </summary>
    private float m_price;
    /// <summary>
    /// Set only under b_build for the larger packs; on success it also turns ads off and saves.
    /// </summary>
    private bool m_turn_ads_off;

    public bool m_b_build_no_free_ads;

    protected override void Start()
    {
        // Under b_build, the object named button_no_adds removes itself before base.Start runs.
        if (game_manager.game_data_stored.b_build && this.name == "button_no_adds")
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        base.Start();

        if (tokens_to_add > 0)
        {
            if (game_manager.game_data_stored.b_build)
            {
                // Maps the designed pack size to the b_build amount and fallback price. For
                // example, 1500 becomes 1250 tokens at $3.99 and sets m_turn_ads_off. 250, and any
                // size without a case, keep their values.
                switch (tokens_to_add)
                {
                    case 250:
                        break;
                    case 550:
                        tokens_to_add = 600;
                        m_price_text.text = "$1.99";
                        break;
                    case 1500:
                        tokens_to_add = 1250;
                        m_price_text.text = "$3.99";
                        if (game_manager.game_data_stored.b_build)
                        {
                            m_turn_ads_off = true;
                        }
                        break;
                    case 3250:
                        tokens_to_add = 2600;
                        m_price_text.text = "$7.99";
                        if (game_manager.game_data_stored.b_build)
                        {
                            m_turn_ads_off = true;
                        }
                        break;
                    case 8750:
                        tokens_to_add = 3250;
                        m_price_text.text = "$9.99";
                        if (game_manager.game_data_stored.b_build)
                        {
                            m_turn_ads_off = true;
                        }
                        break;
                    case 10000:
                        tokens_to_add = 5250;
                        m_price_text.text = "$14.99";
                        if (game_manager.game_data_stored.b_build)
                        {
                            m_turn_ads_off = true;
                        }
                        break;
                }
            }

            if (m_button_text != null)
            {
                m_button_text.text = "x" + tokens_to_add.ToString();
            }

            // The id is built from the remapped amount, so under b_build a 550 button asks the
            // store for the 600 pack.
            m_iap_id = "com.miriria.brickelz.tokens_" + tokens_to_add.ToString();
            string price = game_manager.iap_manager_script.get_price(m_iap_id);
            // The store price replaces the fallback text unless it comes back as "!" or "$0", in
            // which case the fallback stays.
            if (price != "!" && price != "$0")
            {
                m_price_text.text = price;
            }
        }
        else if (tokens_to_add == -1)
        {
            if (game_manager.game_data_stored.token_doubler_enabled)
            {
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                if (m_button_text != null)
                {
                    m_button_text.text = game_manager.locale.TOKEN_DOUBLER;
                }

                // The doubler shows its label both on the button text and on a child named
                // doubler_text.
                TextMesh text = transform.FindChild("doubler_text").GetComponent<TextMesh>();
                text.text = game_manager.locale.TOKEN_DOUBLER;
            }
        }
        else
        {
            // The no-ads button removes itself once no_ads_enabled is already set.
            m_iap_id = "com.miriria.brickelz.disableads" + tokens_to_add.ToString();

            if(game_manager.game_data_stored.no_ads_enabled)
            {
                GameObject.Destroy(this.gameObject);
            }
        }

        // Drops the first character (the dollar sign in the shown prices) and parses the rest, so
        // "$3.99" gives 3.99. This runs for every kind, after any store price was written.
        m_price = float.Parse(m_price_text.text.Substring(1));
    }

    public override void handle_press_event()
    {
        Debug.Log("PURCHASE TOKEN BUTTON HAS BEEN PRESSED ~~");
        base.handle_press_event();

        //bring the hud back on screen and hide the shop
        m_hud.transform.localPosition += new Vector3(99, 0, 0);
        // Both shifts are undone by subtracting 99 in successful_purchase, cancel_purchase and
        // accept_error, so each press must end in exactly one of those.
        m_shop_parent.transform.localPosition += new Vector3(99, 0, 0);

        //bring the purchasing dialog onscreen
		Vector3 p = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
		// Centres the dialog on the camera view while keeping its own depth.
		p.z = m_purchase_dialog.transform.position.z;
		m_purchase_dialog.transform.position = p;
        m_purchase_dialog.SetActive(true);

        //hide the error accept button
        m_error_accept_button.SetActive(false);
        // The first TextMesh under the dialog holds the status text; fail_purchase and
        // accept_error change the same one.
        TextMesh text = m_purchase_dialog.GetComponentInChildren<TextMesh>();

        if (tokens_to_add > 0)
        {
            text.text = game_manager.locale.PURCHASE_PURCHASING;
        }
        else if(tokens_to_add == -1)
        {
            text.text = game_manager.locale.PURCHASE_PURCHASING_DOUBLER;
        }
        else
        {
            text.text = game_manager.locale.PURCHASE_PURCHASING_NO_ADS;
        }

        //hide the sandbox text
        m_sandbox_text.SetActive(false);

        //actually purchase
        if(Application.isEditor)
        {
            // In the editor no store is contacted, and the error state is shown at once.
            fail_purchase();
            return;
        }
        else
        {
            // The callbacks are stored on the shared IAP manager, so the button pressed last
            // receives the result. The success, cancel and error-accept paths clear them with
            // reset_purchase_actions.
            game_manager.iap_manager_script.m_purchase_success = new System.Action<PurchasableItem>(successful_purchase);
            game_manager.iap_manager_script.m_purchase_cancel = new System.Action<PurchasableItem>(cancel_purchase);
            game_manager.iap_manager_script.m_purchase_fail = new System.Action<PurchasableItem>(fail_purchase);

            if (tokens_to_add > 0)
            {
                game_manager.iap_manager_script.initiate_purchase("com.miriria.brickelz.tokens_" + tokens_to_add.ToString());
            }
            else if (tokens_to_add == -1)
            {
                game_manager.iap_manager_script.initiate_purchase("com.miriria.brickelz.token_double");
            }
            else
            {
                game_manager.iap_manager_script.initiate_purchase("com.miriria.brickelz.disableads");
            }
        }
    }

    private IEnumerator delayed_purchase()
    {
        yield return new WaitForSeconds(FAKE_PURCHASE_TIME);
        successful_purchase();
    }

    /// <summary>
    /// Success callback: hides the dialog, undoes the press-time shifts, grants the item by kind
    /// and saves. The item argument is not read. It ends by clearing the IAP callbacks and calling
    /// game_be.sync.
    /// </summary>
    private void successful_purchase(PurchasableItem item_purchased = null)
    {
        //hide the purchase dialog
        m_purchase_dialog.SetActive(false);

        //show the hud and toolbar again
        m_shop_parent.transform.localPosition -= new Vector3(99, 0, 0);
        m_hud.transform.localPosition -= new Vector3(99, 0, 0);

        //add on the tokens purchased
        if (tokens_to_add > 0)
        {
            // Under b_build, a pack flagged m_b_build_no_free_ads also turns ads off, on top of
            // the tokens.
            if (game_manager.game_data_stored.b_build && m_b_build_no_free_ads)
            {
                game_manager.game_data_stored.no_ads_enabled = true;
            }
            Debug.Log("IAP: SUCCESSFULLY PURCHASED " + tokens_to_add + " TOKENS!!!");
            game_manager.game_data_stored.token_wallet += tokens_to_add;
            game_manager.game_data_stored.save_tokens();

            if (m_turn_ads_off)
            {
                game_manager.game_data_stored.no_ads_enabled = true;
                game_manager.game_data_stored.save();
            }

            game_manager.m_came_from_bought_tokens = true;

            HoneyTracks.Tracking honey_tracks = HoneyTracks.Tracking.GetInstance();
            // Revenue is m_price in USD, with 70% of it passed as the second amount; for example,
            // 3.99 gives about 2.79.
            honey_tracks.TrackVirtualCurrencyPurchase(tokens_to_add, "Tokens", "IAP", m_price, "USD", m_price * 0.7f, "USD");
            honey_tracks.Commit();
        }
        else if(tokens_to_add == -1)
        {
            Debug.Log("IAP: SUCCESSFULLY PURCHASED TOKEN DOUBLER!!!");
            game_manager.analytics_event("In-App Purchase Made", "Token Doubler", "Token Doubler", 1);
            game_manager.game_data_stored.token_doubler_enabled = true;
            game_manager.game_data_stored.save();
            // Once the doubler is owned the button goes away; Start also removes it on later loads
            // because of the saved flag.
            Destroy(this.gameObject);
        }
        else
        {
            Debug.Log("IAP: SUCCESSFULLY PURCHASED NO ADS!!!");
            game_manager.analytics_event("In-App Purchase Made", "No Ads", "No Ads", 1);
            game_manager.game_data_stored.no_ads_enabled = true;
            game_manager.game_data_stored.save();
            Destroy(this.gameObject);
        }

        game_manager.iap_manager_script.reset_purchase_actions();

        game_be.sync();
    }

    /// <summary>
    /// Cancel callback: hides the dialog and reverses the 99-unit shifts without granting anything,
    /// then clears the callbacks.
    /// </summary>
    private void cancel_purchase(PurchasableItem item_purchased = null)
    {
        Debug.Log("IAP: CANCELED PURCHASE OF " + tokens_to_add + " TOKENS!!!");

        //hide the purchase dialog
        m_purchase_dialog.SetActive(false);

        //show the hud and toolbar again
        m_shop_parent.transform.localPosition -= new Vector3(99, 0, 0);
        m_hud.transform.localPosition -= new Vector3(99, 0, 0);

        game_manager.iap_manager_script.reset_purchase_actions();
    }

    /// <summary>
    /// Fail callback: leaves the dialog up and the HUD and shop shifted, shows the error text
    /// raised by ERROR_TEXT_OFFSET, and shows the accept button with its m_target set to this
    /// object. accept_error holds the matching undo steps.
    /// </summary>
    private void fail_purchase(PurchasableItem item_purchased = null)
    {
        Debug.Log("IAP: FAILED TO PURCHASE " + tokens_to_add + " TOKENS!!!");

        //hide the purchasing text
        TextMesh text = m_purchase_dialog.GetComponentInChildren<TextMesh>();
        text.text = game_manager.locale.PURCHASE_ERROR;
        text.transform.localPosition += ERROR_TEXT_OFFSET;

        //show the close button
        m_error_accept_button.SetActive(true);
        m_error_accept_button.GetComponent<button>().m_target = this.gameObject;
    }

    /// <summary>
    /// Reverses the failure and the press: lowers the text by the same offset, hides the dialog,
    /// moves the HUD and shop back and clears the callbacks. It must follow fail_purchase exactly
    /// once so the text offset cancels out.
    /// </summary>
    private void accept_error()
    {
        //put the text back
        TextMesh text = m_purchase_dialog.GetComponentInChildren<TextMesh>();
        text.transform.localPosition -= ERROR_TEXT_OFFSET;

        //hide things like successful_purchase does
        m_purchase_dialog.SetActive(false);

        //show the hud and toolbar again
        m_shop_parent.transform.localPosition -= new Vector3(99, 0, 0);
        m_hud.transform.localPosition -= new Vector3(99, 0, 0);

        game_manager.iap_manager_script.reset_purchase_actions();
    }
}
