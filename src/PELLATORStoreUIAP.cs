/*
 * Runs purchases through Unity IAP, acting as its IStoreListener. Init registers items and starts
 * UnityPurchasing. OnInitialized keeps the controller, marks the store ready and copies localized
 * text and prices into the items. Buy starts one purchase at a time, and ProcessPurchase or
 * OnPurchaseFailed end it, clearing isPurchasing and reporting through the base class.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PELLATORStoreUIAP : PELLATORStoreBase, IStoreListener
{
    IStoreController m_StoreController;
    IExtensionProvider m_StoreExtensionProvider;
    IAppleExtensions m_AppleExtensions;

    public override void Init(PELLATORItemBase[] items)
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;
        StandardPurchasingModule.Instance().useFakeStoreUIMode = FakeStoreUIMode.DeveloperUser;
        // The second assignment wins, so the fake store UI runs in StandardUser mode.
        StandardPurchasingModule.Instance().useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        foreach (var t in items)
        {
            // Only items with a Windows Store id are registered, under their common id and mapped
            // to that id for the WinRT store.
            if (t.idWindowsStore != string.Empty) builder.AddProduct(t.id, t.type, new IDs(){{t.idWindowsStore, "WinRT"}});
        }

        UnityPurchasing.Initialize(this, builder);
    }

    public override void Buy(PELLATORItemBase i, System.Action<PELLATORItemBase> c, System.Action<PELLATORItemBase> f)
    {
        // A call made while a purchase is running returns at once, without storing its callbacks.
        if (isPurchasing) return;
        isPurchasing = true;

        base.Buy(i, c, f);
        Product product = m_StoreController.products.WithID(i.id);
        if (product != null && product.availableToPurchase)
        {
            m_StoreController.InitiatePurchase(product);
        }
        else
        {
            // When the product is missing or unavailable, only the flag is cleared; neither
            // callback runs.
            isPurchasing = false;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        InitializeFailed();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        base.Purchase(PELLATORStoreManager.Instance.FindItemByID(e.purchasedProduct.definition.id));

        isPurchasing = false;
        // Complete tells Unity IAP the purchase is finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {

        isPurchasing = false;
        this.PurchaseFailed(PELLATORStoreManager.Instance.FindItemByID(i.definition.id));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // onInit listeners run here, before the loop below fills in titles and prices.
        base.Initialized();

        foreach (Product c in controller.products.all)
		{
            if (c.availableToPurchase)
            {
				PELLATORStoreManager.Instance.UpdateItemInformation(PELLATORStoreManager.Instance.FindItemByID(c.definition.id), c.metadata.localizedTitle, c.metadata.localizedDescription, c.metadata.localizedPriceString);
            }
        }
    }

    void OnDeferred(Product item)
    {
    }

    public override bool Restore()
    {
        bool result = false;

        m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions((r) =>
        {
            if (r) result = true;
            else result = false;
        });

        return result;
    }
}
