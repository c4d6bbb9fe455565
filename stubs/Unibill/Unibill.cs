// Stand-in for Unibill (Outlinegames' in-app purchase plug-in for Unity): Unibiller,
// PurchasableItem, UnibillState, UnibillError. No store exists here, so billing answers unpaid:
// Initialise reports SUCCESS, a purchase fails unless a test paid for it, a restore succeeds and
// finds nothing a test did not mark owned, and items carry no price.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UnibillState
{
    SUCCESS,
    SUCCESS_WITH_ERRORS,
    CRITICAL_ERROR,
}

public enum UnibillError
{
    GOOGLEPLAY_BILLING_UNAVAILABLE,
}

public class PurchasableItem
{
    public PurchasableItem(string id)
    {
        Id = id;
    }

    public string Id { get; private set; }

    // The store never answered with a price: no price string, and no price.
    public string localizedPriceString { get { return null; } }
    public decimal localizedPrice { get { return 0m; } }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchasableItem> onPurchaseComplete;
#pragma warning disable 67, 414 // never raised: no store here lets the player cancel
    public static event Action<PurchasableItem> onPurchaseCancelled;
#pragma warning restore 67, 414
    public static event Action<PurchasableItem> onPurchaseFailed;
    public static event Action<bool> onTransactionsRestored;

    private static UnibillState s_initialise_result = UnibillState.SUCCESS;
    private static UnibillError[] s_errors = new UnibillError[0];
    private static readonly HashSet<string> s_paid = new HashSet<string>();
    private static readonly Dictionary<string, int> s_purchase_counts = new Dictionary<string, int>();

    public static UnibillError[] Errors
    {
        get { return s_errors; }
    }

    public static void Initialise()
    {
        Debug.Log("Unibill: initialised with state " + s_initialise_result);
        if (onBillerReady != null)
            onBillerReady(s_initialise_result);
    }

    public static PurchasableItem GetPurchasableItemById(string unibillPurchasableId)
    {
        return new PurchasableItem(unibillPurchasableId);
    }

    public static void initiatePurchase(string purchasableId)
    {
        PurchasableItem item = new PurchasableItem(purchasableId);
        if (s_paid.Remove(purchasableId))
        {
            int count;
            s_purchase_counts.TryGetValue(purchasableId, out count);
            s_purchase_counts[purchasableId] = count + 1;
            Debug.Log("Unibill: purchase of " + purchasableId + " complete");
            if (onPurchaseComplete != null)
                onPurchaseComplete(item);
            return;
        }
        Debug.Log("Unibill: purchase of " + purchasableId + " failed (not paid)");
        if (onPurchaseFailed != null)
            onPurchaseFailed(item);
    }

    public static void restoreTransactions()
    {
        Debug.Log("Unibill: transactions restored");
        if (onTransactionsRestored != null)
            onTransactionsRestored(true);
    }

    public static int GetPurchaseCount(string purchasableId)
    {
        int count;
        s_purchase_counts.TryGetValue(purchasableId, out count);
        return count;
    }

    public static void clearTransactions()
    {
        s_purchase_counts.Clear();
    }

    // ---- Test hooks: not part of Unibill ----

    /// <summary>The next initiatePurchase of this id completes (onPurchaseComplete) and counts one purchase.</summary>
    public static void TestPay(string purchasableId)
    {
        s_paid.Add(purchasableId);
    }

    /// <summary>GetPurchaseCount answers this count for the id (as after a restore of owned items).</summary>
    public static void TestSetOwned(string purchasableId, int count)
    {
        s_purchase_counts[purchasableId] = count;
    }

    /// <summary>What the next Initialise reports through onBillerReady, and the Errors it leaves.</summary>
    public static void TestSetInitialiseResult(UnibillState state, params UnibillError[] errors)
    {
        s_initialise_result = state;
        s_errors = errors ?? new UnibillError[0];
    }

    /// <summary>Back to the start, as at a new launch: no handlers, Initialise reports SUCCESS, nothing paid or owned, no errors.</summary>
    public static void TestReset()
    {
        onBillerReady = null;
        onPurchaseComplete = null;
        onPurchaseCancelled = null;
        onPurchaseFailed = null;
        onTransactionsRestored = null;
        s_initialise_result = UnibillState.SUCCESS;
        s_errors = new UnibillError[0];
        s_paid.Clear();
        s_purchase_counts.Clear();
    }
}
