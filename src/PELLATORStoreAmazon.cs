/*
 * Connects the store layer to the Amazon in-app purchasing service. Init registers three response
 * listeners, asks for the full purchase history and then asks for product data on every item's
 * idAmazon. The product data reply fills in titles and prices and marks the store initialized. Buy
 * sends a purchase request, and the answer arrives later in EventHandler, which records the item
 * through the base Purchase or PurchaseFailed. Purchase update replies set the bought flag of
 * restored non-consumables.
 */
using UnityEngine;
using System.Collections.Generic;
using com.amazon.device.iap.cpt;
using System;

public class PELLATORStoreAmazon : PELLATORStoreBase
{
    private IAmazonIapV2 service;

    public override void Init(PELLATORItemBase[] items)
    {
        service = AmazonIapV2Impl.Instance;

        // Listeners are added before the requests below so their replies have a handler.
        service.AddPurchaseResponseListener(EventHandler);
        service.AddGetProductDataResponseListener(EventHandlerGetProductData);
        service.AddGetPurchaseUpdatesResponseListener(EventHadlerRestorePurchases);

        ResetInput resetInput = new ResetInput();
        // Reset = true asks for the whole purchase history instead of only the changes since the
        // last request.
        resetInput.Reset = true;
        RequestOutput requestOutput = service.GetPurchaseUpdates(resetInput);

        SkusInput skusInput = new SkusInput();

        skusInput.Skus = new List<string>();
        foreach (PELLATORItemBase item in items)
        {
            skusInput.Skus.Add(item.idAmazon);
        }

        RequestOutput  productDataRequest = service.GetProductData(skusInput);
        Debug.Log("[DDDSTORE]: product data request id=" + productDataRequest.RequestId);
    }

    public override void Buy(PELLATORItemBase i, Action<PELLATORItemBase> c, Action<PELLATORItemBase> f)
    {
        base.Buy(i, c, f);

        SkuInput input = new SkuInput();
        input.Sku = i.idAmazon;
        RequestOutput  output = service.Purchase(input);

        Debug.Log("[DDDSTORE]: purchasing SKU=" + i.idAmazon + " request id="+output.RequestId);
    }

    public void EventHandler(PurchaseResponse response)
    {
        Debug.Log("[DDDSTORE]: Purchase complete request id=" + response.RequestId + " status=" + response.Status + " sku="+response.PurchaseReceipt.Sku);

        if (response.Status == "SUCCESSFUL")
        {
            // Items are looked up by SKU, which FindItemByID matches against idAmazon along with
            // the other ids.
            Purchase(PELLATORStoreManager.Instance.FindItemByID(response.PurchaseReceipt.Sku));

            // Once the item is recorded, the receipt is reported as fulfilled so the service
            // treats the purchase as delivered.
            NotifyFulfillmentInput output = new NotifyFulfillmentInput();
            output.ReceiptId = response.PurchaseReceipt.ReceiptId;
            output.FulfillmentResult = "FULFILLED";

            service.NotifyFulfillment(output);
        }
        else
        {
            PurchaseFailed(PELLATORStoreManager.Instance.FindItemByID(response.PurchaseReceipt.Sku));
        }
    }

    public void EventHandlerGetProductData(GetProductDataResponse productData)
    {
        Debug.Log("[DDDSTORE]: Recieving product data:");

        Dictionary<string, ProductData> products = productData.ProductDataMap;
        // An empty product map leaves the store uninitialized, so onInit listeners get no call.
        if (products.Count > 0)
        {
            foreach (KeyValuePair<string, ProductData> sku in products)
            {
                PELLATORItemBase item = PELLATORStoreManager.Instance.FindItemByID(sku.Value.Sku);
                if (item != null)
                {
                    Debug.Log("[DDDSTORE]: " + sku.Key + " -- " + sku.Value.Title + " - " + sku.Value.Description + " - " + sku.Value.Price);
                    PELLATORStoreManager.Instance.UpdateItemInformation(item, sku.Value.Title, sku.Value.Description, sku.Value.Price);
                }
            }
            Initialized();
        }
        else
        {
            CDebug.Log("productDataMap.Count <= 0");
        }
    }

    private void EventHadlerRestorePurchases(GetPurchaseUpdatesResponse purchasesUpdates)
    {
        Debug.Log("Status = " + purchasesUpdates.Status + " :" + purchasesUpdates.Receipts.Count);
        if (purchasesUpdates.Status == "SUCCESSFUL")
        {
            List<PurchaseReceipt> receipts = purchasesUpdates.Receipts;
            foreach (var recepit in receipts)
            {
                Debug.Log(recepit);
            }

            if (receipts.Count > 0)
            {
                foreach (PurchaseReceipt recepit in receipts)
                {
                    Debug.Log("restoring:" + recepit.Sku);
                    Debug.Log("purchase date " + recepit.PurchaseDate);
                    Debug.Log("cancel date" + recepit.CancelDate);

                    // The cast assumes every restored SKU belongs to a non-consumable item.
                    PELLATORItemNonconsumable purchased = (PELLATORStoreManager.Instance.FindItemByID(recepit.Sku) as PELLATORItemNonconsumable);
                    // A purchase date later than the cancel date counts as owned; any other order
                    // clears the flag.
                    if (recepit.PurchaseDate > recepit.CancelDate)
                    {
                        purchased.bought = true;
                    }
                    else
                    {
                        purchased.bought = false;
                    }
                }
            }
        }
    }

    public override bool Restore()
    {
        bool result = false;

        ResetInput resetInput = new ResetInput();
        resetInput.Reset = true;
        RequestOutput req1 = service.GetPurchaseUpdates(resetInput);
        // The result reflects only the request id; the restored state arrives later in
        // EventHadlerRestorePurchases.
        if (req1.RequestId == "SUCCESS" || req1.RequestId == "SUCCESSFUL")
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }
}
