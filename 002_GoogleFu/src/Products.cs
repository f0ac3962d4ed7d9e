/*
 * Holds the store product list and turns purchase-manager results into rewards and messages.
 * Initialize builds an ID map from List, subscribes to every purchase event, enables the purchase
 * manager and loads saved pending results. Start then registers each product as consumable or
 * non-consumable. Every event queues a Purchase with a state string, saves the queue and tries to
 * show it, and Update keeps retrying while entries remain. OpenPurchaseDialog takes one entry at a
 * time, grants coins for a successful Coin product, saves, and shows a localized OK message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region CLASS

/// <summary>
/// One entry of List. ID is both the map key and the ID registered with the purchase manager, and
/// Count is the coin amount for Coin products. IsConsumable picks how Start registers the product.
/// </summary>
[Serializable]
public class Product : ST_IIdentifiable<string>
{
    public string ID;
    public ProductType Type;
    public int Count;
    public bool IsConsumable;

    // +---------------------------------------------+
    // | Interface : ST_IIdentifiable<string>        |
    // +---------------------------------------------+
    public string GetID()       { return ID; }
    /// <summary>
    /// The localized name is looked up under a key built from the ID.
    /// </summary>
    public string GetName()     { return Products.GetName(ID); }
}

#endregion

#region CLASS : Products

/// <summary>
/// Registered with ST_GameData under KEY, so results not yet shown survive a restart.
/// </summary>
public class Products : ST_XMLSingleton<Products>, ST_ISaveLoad
{
#region VALUE

    // ------------------------------------------------------------
    // Name

    private const string NAME_FORMAT = "{0}";

    // ------------------------------------------------------------
    // Save & Load

    private const string KEY = "PRODUCT";

    /// <summary>
    /// Saved layout is PurchaseCount plus one section per queued entry. Each section holds ID and
    /// State, and its name comes from the prefix format.
    /// </summary>
    private const string KEY_PURCHASE_COUNT = "PurchaseCount";
    /// <summary>
    /// {0:000} pads the index to three digits, e.g. index 7 gives Purchase_007.
    /// </summary>
    private const string FORMAT_PURCHASE_PREFIX = "Purchase_{0:000}";

    private const string KEY_PRODUCT_ID = "ID";
    private const string KEY_STATE = "State";

    // ------------------------------------------------------------
    // Purchase

    private const string PURCHASE_STATE_SUCCEEDED = "Succeeded";
    /// <summary>
    /// Each state string is stored as Purchase.State and appended to the message key
    /// Products_PurchaseMessage_, so each needs a localization entry.
    /// </summary>
    private const string PURCHASE_STATE_CANCELLED = "Cancelled";
    private const string PURCHASE_STATE_REFUNDED = "Refunded";
    private const string PURCHASE_STATE_FAILED = "Failed";
    private const string PURCHASE_STATE_RESTORED = "Restored";

    /// <summary>
    /// The two restore states are queued with an empty product ID, and their message is shown
    /// without a product name.
    /// </summary>
    private const string PURCHASE_STATE_RESTORE_SUCCEEDED = "RestoredSucceeded";
    private const string PURCHASE_STATE_RESTORE_FAILED = "RestoredFailed";

    // ------------------------------------------------------------
    // Data

    public Product[] List;

    /// <summary>
    /// ID-to-Product map built from List, with string.Empty passed as its invalid ID.
    /// </summary>
    [Serializable]
    private class ProductDictionary : ST_IdentifiableMap<string, Product>
    {
        /// <summary>
        /// Passes the list and invalid ID straight to the base map.
        /// </summary>
        public ProductDictionary(Product[] iList, string iInvalidID) : base(iList, iInvalidID) { }
    }

    /// <summary>
    /// Built once in Initialize; GetProduct reads it.
    /// </summary>
    private ProductDictionary mProductMap;

    // ------------------------------------------------------------
    // Purchase

    [Serializable]
    private class Purchase
    {
        /// <summary>
        /// Empty for restore-wide results; otherwise a product ID that may or may not be in the
        /// map.
        /// </summary>
        public string ProductID;
        /// <summary>
        /// One of the PURCHASE_STATE_ constants.
        /// </summary>
        public string State;
    }

    /// <summary>
    /// First in, first out: results are shown in the order they arrived or were loaded.
    /// </summary>
    [Serializable]
    private class PurchaseQueue : Queue<Purchase>   { }

    /// <summary>
    /// Created in Initialize before Load fills it. Events append to it, and OpenPurchaseDialog
    /// takes entries from it.
    /// </summary>
    private PurchaseQueue mPurchases;

    // ------------------------------------------------------------
    // Dialog

    // 구매 다이얼로그가 열리도록 한다.
    private bool mIsOpenableDialog;

    // 대화창을 띄울 수 있는 상태인가?
    private bool mIsOpenDialog;

    /// <summary>
    /// True from showing a purchase message box until OnClosePurchaseDialog runs.
    /// </summary>
    private bool mIsBootPurchaseDialog;

#endregion

#region FUNCTION : ST_ISaveLoad

    /// <summary>
    /// Appends saved entries to the queue in index order. An entry with a missing ID or state reads
    /// back as null and is dropped by EnqueuePurchase. A missing count means 0, so nothing is
    /// loaded.
    /// </summary>
    void ST_ISaveLoad.Load(ST_GameData iGameData)
    {
        int count = iGameData.GetInt(KEY_PURCHASE_COUNT, 0);
        for (int i = 0; i < count; i++)
        {
            string prefix = string.Format(FORMAT_PURCHASE_PREFIX, i);
            EnqueuePurchase(iGameData.GetString(prefix, KEY_PRODUCT_ID, null), iGameData.GetString(prefix, KEY_STATE, null));
        }
    }

    /// <summary>
    /// Writes the count, then the entries in the order they will be taken, so Load rebuilds the
    /// same order. Load reads only up to PurchaseCount, so sections left over from a longer earlier
    /// save are ignored.
    /// </summary>
    void ST_ISaveLoad.Save(ST_GameData iGameData)
    {
        iGameData.SetInt(KEY_PURCHASE_COUNT, mPurchases.Count);

        int index = 0;
        foreach (Purchase purchase in mPurchases)
        {
            string prefix = string.Format(FORMAT_PURCHASE_PREFIX, index);
            iGameData.SetString(prefix, KEY_PRODUCT_ID, purchase.ProductID);
            iGameData.SetString(prefix, KEY_STATE, purchase.State);

            index++;
        }
    }

    void ST_ISaveLoad.ResetBegin(ST_GameData iGameData)
    {
    }

    void ST_ISaveLoad.ResetEnd(ST_GameData iGameData)
    {
    }

#endregion

#region FUNCTION

    // ------------------------------------------------------------
    // Product

    public Product[] GetProducts()      { return List; }

    /// <summary>
    /// Returns null for unknown IDs, including the empty ID of restore results.
    /// </summary>
    public Product GetProduct(string iID)
    {
        return mProductMap.ContainsKey(iID) ? mProductMap[iID] : null;
    }

    /// <summary>
    /// Passes the question straight to the purchase manager.
    /// </summary>
    public bool IsPurchase()
    {
        return ST_Singleton<ST_PurchaseManager>.GetInstance().IsPurchase();
    }

    /// <summary>
    /// Passes the question straight to the purchase manager.
    /// </summary>
    public bool IsPurchaseProcess()
    {
        return ST_Singleton<ST_PurchaseManager>.GetInstance().IsPurchasingProcess();
    }

    public void SetOpenableDialog(bool iIs)     { mIsOpenableDialog = iIs; }
    public bool IsOpenableDialog()              { return mIsOpenableDialog; }

    // ------------------------------------------------------------
    // Name

    public static string GetName(string iID)
    {
        // NAME_FORMAT is just the ID, so the localization key equals the product ID.
        return Localization.Get(string.Format(Products.NAME_FORMAT, iID));
    }

    // ------------------------------------------------------------
    // Purchase

    public static bool RequestPurchase(string iProductID)
    {
        // Returns only what the purchase manager's RequestPurchase returns; rewards are granted
        // later in OpenPurchaseDialog.
        return ST_Singleton<ST_PurchaseManager>.GetInstance().RequestPurchase(iProductID);
    }

    /// <summary>
    /// Order matters here. The map and queue must exist before Load, because Load calls
    /// EnqueuePurchase and dialogs look up products.
    /// </summary>
    protected override void Initialize()
    {
        this.mProductMap = new ProductDictionary(this.List, string.Empty);
        this.mPurchases = new PurchaseQueue();

        this.mIsOpenableDialog = false;
        // This flag starts true and nothing shown here changes it, so mIsOpenableDialog alone
        // decides whether dialogs open.
        this.mIsOpenDialog = true;

        // Add Event Force.
        ST_PurchaseManager.PurchaseSucceededEvent += new ST_Event<string>(this.OnPurchaseSucceeded);
        // Every outcome is routed into the queue, so each one ends as a message.
        ST_PurchaseManager.PurchaseCancelledEvent += new ST_Event<string>(this.OnPurchaseCancelled);
        ST_PurchaseManager.PurchaseRefundedEvent += new ST_Event<string>(this.OnPurchaseRefunded);
        ST_PurchaseManager.PurchaseFailedEvent += new ST_Event<string>(this.OnPurchaseFailed);
        ST_PurchaseManager.PurchaseRestoredEvent += new ST_Event<string>(this.OnPurchaseRestored);
        ST_PurchaseManager.RestoreTransactionSucceededEvent += new ST_Event(this.OnRestoreTransactionSucceeded);
        ST_PurchaseManager.RestoreTransactionFailedEvent += new ST_Event(this.OnRestoreTransactionFailed);

        // The purchase manager is enabled here and disabled in OnDestroy.
        ST_Singleton<ST_PurchaseManager>.GetInstance().SetEnabled(true);

        SetOpenableDialog(true);
        // Register comes before Load so ST_GameData can call back into ST_ISaveLoad.Load for KEY.
        ST_Singleton<ST_GameData>.GetInstance().Register(KEY, this);
        ST_Singleton<ST_GameData>.GetInstance().Load(KEY);
    }

    /// <summary>
    /// Products are registered only if RegisterProductBegin returns true, and RegisterProductEnd is
    /// called only in that case.
    /// </summary>
    private void Start()
    {
        ST_PurchaseManager purchaseManager = ST_Singleton<ST_PurchaseManager>.GetInstance();

        // 등록 시작
        if (purchaseManager.RegisterProductBegin())
        {
            foreach (Product product in this.GetProducts())
            {
                // Consumable products go through RegisterProduct_Consumable; all others are
                // registered as non-consumable.
                if (product.IsConsumable)   purchaseManager.RegisterProduct_Consumable(product.ID);
                else                        purchaseManager.RegisterProduct_NonConsumable(product.ID);
            }

            // 등록 끝
            purchaseManager.RegisterProductEnd();
        }
    }

    private void OnDestroy()
    {
        // Only the live singleton tears down, so destroying a duplicate leaves the subscriptions
        // and the manager's enabled state alone.
        if (ST_Singleton<Products>.GetInstance() != this) return;

        // Checked because the purchase manager may already be gone during shutdown.
        if (ST_Singleton<ST_PurchaseManager>.GetInstance() != null)
            ST_Singleton<ST_PurchaseManager>.GetInstance().SetEnabled(false);

        // Removing with new delegates works because delegates for the same method on the same
        // target compare equal.
        ST_PurchaseManager.PurchaseSucceededEvent -= new ST_Event<string>(this.OnPurchaseSucceeded);
        ST_PurchaseManager.PurchaseCancelledEvent -= new ST_Event<string>(this.OnPurchaseCancelled);
        ST_PurchaseManager.PurchaseRefundedEvent -= new ST_Event<string>(this.OnPurchaseRefunded);
        ST_PurchaseManager.PurchaseFailedEvent -= new ST_Event<string>(this.OnPurchaseFailed);
        ST_PurchaseManager.PurchaseRestoredEvent -= new ST_Event<string>(this.OnPurchaseRestored);
        ST_PurchaseManager.RestoreTransactionSucceededEvent -= new ST_Event(this.OnRestoreTransactionSucceeded);
        ST_PurchaseManager.RestoreTransactionFailedEvent -= new ST_Event(this.OnRestoreTransactionFailed);
    }

#region EVENT
    /// <summary>
    /// Every result handler follows the same steps: queue the result, save KEY so it is stored
    /// before it is shown, then try to show it now.
    /// </summary>
    private void OnPurchaseSucceeded(string iProductID)
    {
        Debug.Log("OnPurchaseSucceeded");
        // Product ID comes from the event and is checked against the map only when shown.
        EnqueuePurchase(iProductID, Products.PURCHASE_STATE_SUCCEEDED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    private void OnPurchaseCancelled(string iProductID)
    {
        Debug.Log("OnPurchaseCancelled");
        EnqueuePurchase(iProductID, Products.PURCHASE_STATE_CANCELLED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    private void OnPurchaseRefunded(string iProductID)
    {
        Debug.Log("OnPurchaseRefunded");
        EnqueuePurchase(iProductID, Products.PURCHASE_STATE_REFUNDED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    private void OnPurchaseFailed(string iProductID)
    {
        Debug.Log("OnPurchaseFailed");
        EnqueuePurchase(iProductID, Products.PURCHASE_STATE_FAILED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    /// <summary>
    /// Restored is shown as a message only; no reward is granted for it.
    /// </summary>
    private void OnPurchaseRestored(string iProductID)
    {
        EnqueuePurchase(iProductID, Products.PURCHASE_STATE_RESTORED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    /// <summary>
    /// Restore-wide results have no product, so they are queued with an empty ID; a null ID would
    /// be dropped by EnqueuePurchase.
    /// </summary>
    private void OnRestoreTransactionSucceeded()
    {
        EnqueuePurchase(string.Empty, Products.PURCHASE_STATE_RESTORE_SUCCEEDED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    private void OnRestoreTransactionFailed()
    {
        EnqueuePurchase(string.Empty, Products.PURCHASE_STATE_RESTORE_FAILED);

        // +-------------------------------------------+
        // | Save                                      |
        // +-------------------------------------------+
        ST_Singleton<ST_GameData>.GetInstance().Save(new string[] { Products.KEY });

        OpenPurchaseDialog();
    }

    /// <summary>
    /// Null ID or state is dropped without notice; empty strings are accepted.
    /// </summary>
    private void EnqueuePurchase(string iProductID, string iState)
    {
        if (iProductID == null)     return;
        if (iState == null)         return;

        Products.Purchase purchase = new Products.Purchase();
        purchase.ProductID = iProductID;
        purchase.State = iState;

        this.mPurchases.Enqueue(purchase);
    }

    /// <summary>
    /// Shows at most one entry per call. It returns without taking an entry if dialogs are not
    /// allowed or the queue is empty.
    /// </summary>
    private void OpenPurchaseDialog()
    {
        Debug.Log("OpenPurchaseDialog");

        // 다이얼로그를 띄우도록 허용된 상태인가?
        if (this.mIsOpenableDialog == false)
            return;

        Debug.Log("OpenPurchaseDialog AAAAAAAAAAAAAAAAAA");

        // 대화창을 띄울 수 있는 타이밍 인가?
        if (this.mIsOpenDialog == false)
            return;

        Debug.Log("OpenPurchaseDialog BBBBBBBBBBBBBBBBBB");

        // 구입 정보가 있는가?
        if (this.mPurchases.Count == 0)
            return;

        // The entry is removed before it is checked, so an entry whose ID is not in the map is
        // discarded with no message.
        Products.Purchase purchase = this.mPurchases.Dequeue();

        Product product = null;

        Debug.Log(purchase);

        // Restore results skip the product lookup and leave product null, so their message gets no
        // name.
        if (purchase.State == Products.PURCHASE_STATE_RESTORE_SUCCEEDED)
        {
        }
        else
        if (purchase.State == Products.PURCHASE_STATE_RESTORE_FAILED)
        {
        }
        else
        {
            // 상품 정보가 없는가?
            product = this.GetProduct(purchase.ProductID);
            if (product == null)    return;

            // Only Succeeded grants a reward; Cancelled, Refunded, Failed and Restored only show a
            // message.
            if (purchase.State == Products.PURCHASE_STATE_SUCCEEDED)
            {
                PurchaseComplete(purchase.ProductID);
            }
        }

        // Saves with no key list, after the entry has left the queue and any reward has been
        // added.
        ST_Singleton<ST_GameData>.GetInstance().Save();

        // For example, state Succeeded gives key Products_PurchaseMessage_Succeeded; for product
        // results, {0} in that text is filled with the product name.
        string message = Localization.Get("Products_PurchaseMessage_" + purchase.State);

        if (product != null)
            message = string.Format(message, product.GetName());

        // Single OK box on this GameObject, naming OnClosePurchaseDialog as its close callback.
        MonoSingleton<UiPanelManager>.instance.MessageBox(message, base.gameObject, MessageBoxPanel.MESSAGEBOX_TYPE.OK, "OnClosePurchaseDialog");
        this.mIsBootPurchaseDialog = true;
    }

    private void OnClosePurchaseDialog(bool bYes)
    {
        this.mIsBootPurchaseDialog = false;
    }
    /// <summary>
    /// Looks the product up again. Coin adds Count coins to the user; other types grant nothing
    /// here.
    /// </summary>
    private void PurchaseComplete(string iProductID)
    {
        Product product = this.GetProduct(iProductID);
        if (product == null)
            return;

        switch(product.Type)
        {
            // 코인 추가.
            case ProductType.Coin:
                MonoSingleton<UserInfoManager>.instance.AddUserCoin(product.Count);
                break;
        }
    }
#endregion
    /// <summary>
    /// Each frame with entries left calls OpenPurchaseDialog, which shows one more. For example,
    /// three loaded entries are shown over three frames once dialogs are allowed.
    /// </summary>
    private void Update()
    {
        // 구매 정보가 한개 이상 남아 있는가?
        if (this.mPurchases.Count > 0)
        {
            this.OpenPurchaseDialog();
        }
    }

#endregion
}
#endregion
