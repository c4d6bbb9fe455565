using UnityEngine;

/// <summary>
/// Wraps Unibill; the Unibill callbacks go through game_manager, so only the instance it holds gets
/// them.
/// </summary>
public class iap_manager
{
    public delegate void m_iap_delegate(PurchasableItem item_purchased);
    public UnibillState m_iap_system_state { get; set; }
    public System.Action<PurchasableItem> m_purchase_success { get; set; }
    public System.Action<PurchasableItem> m_purchase_cancel { get; set; }
    public System.Action<PurchasableItem> m_purchase_fail { get; set; }
    public System.Action m_restore_transactions_success { get; set; }
    public System.Action m_restore_transactions_fail { get; set; }
    public System.Action m_restore_transactions_none { get; set; }

    //Actual IAP functions
    public iap_manager()
    {
        // Purchases are refused until onBillerReady reports another state.
        m_iap_system_state = UnibillState.CRITICAL_ERROR;

        // The handlers are added and never removed, so each new iap_manager adds another set.
        Unibiller.onBillerReady += (state) => { iap_initialized(state); };
        Unibiller.onPurchaseComplete += (itemm) => { static_successful_purchase(itemm); };
        Unibiller.onPurchaseCancelled += (itemm) => { static_cancel_purchase(itemm); };
        Unibiller.onPurchaseFailed += (itemm) => { static_fail_purchase(itemm); };
        Unibiller.onTransactionsRestored += (successful) => { static_transactions_restored(successful); };

        Unibiller.Initialise();
    }

    /// <summary>
    /// Resetting the iap stystem delegates.
    /// Must be reset so that other callee functions don't unknowingly
    /// get called by some previous ownership event
    /// </summary>
    public void reset_purchase_actions()
    {
        m_purchase_success = null;
        m_purchase_cancel = null;
        m_purchase_fail = null;
    }

    /// <summary>
    /// Getting any price on sale
    /// </summary>
    /// <param name="item_id"></param>
    /// <returns></returns>
    public string get_price(string item_id)
    {
        PurchasableItem m_desired_product = Unibiller.GetPurchasableItemById(item_id);

        //save to return localized price string
        if (m_desired_product != null && m_desired_product.localizedPriceString != null)
            return m_desired_product.localizedPriceString;

        //unsafe way to return localized price string. Should only be used if the above catch fails
        //good for amazon items especially
        if (m_desired_product != null)
        {
            //Don't want dollar signs on amazon!!!
            if (SystemInfo.deviceModel.StartsWith("Amazon"))
                return m_desired_product.localizedPrice.ToString();

            return "$" + m_desired_product.localizedPrice.ToString();
        }

        //"We couldn't find the price for this product!";
        return "!";
    }

    public void initiate_purchase(string item_to_purchase)
    {
        Debug.Log("IAP: Trying to purchase a " + item_to_purchase);
        //Don't go on if there's a problem with the iap sytem
        if(m_iap_system_state == UnibillState.CRITICAL_ERROR)
        {
            // Reports failure at once with a null item, so fail handlers must accept null.
            fail_purchase(null);
            return;
        }

        Unibiller.initiatePurchase(item_to_purchase);
    }

    public void restore_transactions()
    {
        if(m_iap_system_state != UnibillState.CRITICAL_ERROR)
            Unibiller.restoreTransactions();
        else if (m_restore_transactions_fail != null)
        {
            m_restore_transactions_fail();
        }
    }

    private void iap_initialized(UnibillState result)
    {
        Debug.Log("IAP: Initialized with status " + result.ToString());
        
        m_iap_system_state = result;

        //If there was a problem with IAP printy those errors debug
        if (m_iap_system_state == UnibillState.SUCCESS_WITH_ERRORS || m_iap_system_state == UnibillState.CRITICAL_ERROR)
        {
            foreach (UnibillError error in Unibiller.Errors)
            {
                Debug.Log("-    " + error.ToString());
            }
        }

        //Make sure to restore any failed transactions - NOTE THE ABOVE STATE CHECK IS IMPORTANT!
        //WILL THROW ERROR IF NOT!
        if(m_iap_system_state != UnibillState.CRITICAL_ERROR)
            check_for_interrupted_purchases();
    }

    public void successful_purchase(PurchasableItem item_purchased)
    {
        Debug.Log("IAP: Purchase successful!");
        if (m_purchase_success != null)
        {
            m_purchase_success(item_purchased);

            //after a purchase is made, clear any saved transactions
            //important for tracking errors!!!!
            Unibiller.clearTransactions();
        }
    }

    public void cancel_purchase(PurchasableItem item_purchased)
    {
        Debug.Log("IAP: Purchase Canceled!");
        if (m_purchase_cancel != null)
            m_purchase_cancel(item_purchased);
    }

    public void fail_purchase(PurchasableItem item_purchased)
    {
        if (Unibiller.Errors != null && Unibiller.Errors.Length > 0)
            Debug.Log("IAP ERROR: " + Unibiller.Errors[0].ToString());
        if (m_purchase_fail != null)
            m_purchase_fail(item_purchased);
    }

    public void transactions_restored(bool successful)
    {
        if (successful)
        {
            Debug.Log("IAP: Transactions restored!");

            // Tells restored purchases apart from a restore that found nothing, so the right
            // callback runs.
            bool we_got_something = false;

            //If we restored the ads disabler, we better turn it back on
            if (Unibiller.GetPurchaseCount("com.miriria.brickelz.disableads") > 0)
            {
                we_got_something = true;
                Debug.Log("Restored the ads disabler.");
                game_manager.game_data_stored.no_ads_enabled = true;
            }

            //If we restored the token doubler, we better turn it back on
            if (Unibiller.GetPurchaseCount("com.miriria.brickelz.token_double") > 0)
            {
                we_got_something = true;
                Debug.Log("Restored the token doubler.");
                game_manager.game_data_stored.token_doubler_enabled = true;
            }

            if (we_got_something)
            {
                if (m_restore_transactions_success != null)
                {
                    m_restore_transactions_success();
                }

                //save any restored items
                game_manager.game_data_stored.save();
            }
            else
            {
                if (m_restore_transactions_none != null)
                {
                    m_restore_transactions_none();
                }
            }
        }
        else
        {
            Debug.Log("Transactions not restored!");
            if (m_restore_transactions_fail != null)
            {
                m_restore_transactions_fail();
            }
        }
    }

    private void check_for_interrupted_purchases()
    {
    }

    static void static_successful_purchase(PurchasableItem item_purchased)
    {
        game_manager.iap_manager_script.successful_purchase(item_purchased);
    }

    static void static_cancel_purchase(PurchasableItem item_purchased)
    {
        game_manager.iap_manager_script.cancel_purchase(item_purchased);
    }

    static void static_fail_purchase(PurchasableItem item_purchased)
    {
        game_manager.iap_manager_script.fail_purchase(item_purchased);
    }

    static void static_transactions_restored(bool successful)
    {
        game_manager.iap_manager_script.transactions_restored(successful);
    }
}
