// Stand-in for the Amazon In-App Purchasing plugin (com.amazon.device.iap.cpt): IAmazonIapV2, AmazonIapV2Impl and the listener delegates. Answers every request at once through the listeners: a purchase FAILED, purchase updates SUCCESSFUL with no receipts, product data for exactly the SKUs asked. AmazonIapV2Impl.TestAnswersPaid (false by default; only a test's own call may set it) makes a purchase SUCCESSFUL instead.
using System;
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public delegate void PurchaseResponseDelegate(PurchaseResponse eventName);
	public delegate void GetProductDataResponseDelegate(GetProductDataResponse eventName);
	public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse eventName);

	public interface IAmazonIapV2
	{
		RequestOutput GetPurchaseUpdates(ResetInput resetInput);
		RequestOutput GetProductData(SkusInput skusInput);
		RequestOutput Purchase(SkuInput skuInput);
		void NotifyFulfillment(NotifyFulfillmentInput notifyFulfillmentInput);
		void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate);
		void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate);
		void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate responseDelegate);
	}

	public class AmazonIapV2Impl : IAmazonIapV2
	{
		// Only a test's own call may set it: then purchases answer SUCCESSFUL instead of FAILED.
		public static bool TestAnswersPaid;

		static AmazonIapV2Impl instance;

		public static IAmazonIapV2 Instance
		{
			get
			{
				if (instance == null) instance = new AmazonIapV2Impl();
				return instance;
			}
		}

		readonly List<PurchaseResponseDelegate> purchaseListeners = new List<PurchaseResponseDelegate>();
		readonly List<GetProductDataResponseDelegate> productDataListeners = new List<GetProductDataResponseDelegate>();
		readonly List<GetPurchaseUpdatesResponseDelegate> purchaseUpdatesListeners = new List<GetPurchaseUpdatesResponseDelegate>();

		static RequestOutput NewRequest()
		{
			return new RequestOutput { RequestId = Guid.NewGuid().ToString() };
		}

		public RequestOutput GetPurchaseUpdates(ResetInput resetInput)
		{
			RequestOutput output = NewRequest();
			GetPurchaseUpdatesResponse response = new GetPurchaseUpdatesResponse
			{
				RequestId = output.RequestId,
				Status = "SUCCESSFUL",
				Receipts = new List<PurchaseReceipt>()
			};
			foreach (GetPurchaseUpdatesResponseDelegate listener in purchaseUpdatesListeners.ToArray()) listener(response);
			return output;
		}

		public RequestOutput GetProductData(SkusInput skusInput)
		{
			RequestOutput output = NewRequest();
			Dictionary<string, ProductData> map = new Dictionary<string, ProductData>();
			foreach (string sku in skusInput.Skus)
			{
				if (string.IsNullOrEmpty(sku)) continue;
				map[sku] = new ProductData { Sku = sku, Title = sku, Description = sku + " description", Price = "$0.99" };
			}
			GetProductDataResponse response = new GetProductDataResponse { RequestId = output.RequestId, ProductDataMap = map };
			foreach (GetProductDataResponseDelegate listener in productDataListeners.ToArray()) listener(response);
			return output;
		}

		public RequestOutput Purchase(SkuInput skuInput)
		{
			RequestOutput output = NewRequest();
			// The caller reads the receipt's Sku on failure too, so a failed answer names the sku without a receipt id.
			PurchaseReceipt receipt = new PurchaseReceipt { Sku = skuInput.Sku };
			if (TestAnswersPaid)
			{
				receipt.ReceiptId = Guid.NewGuid().ToString();
				receipt.PurchaseDate = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			}
			PurchaseResponse response = new PurchaseResponse
			{
				RequestId = output.RequestId,
				Status = TestAnswersPaid ? "SUCCESSFUL" : "FAILED",
				PurchaseReceipt = receipt
			};
			foreach (PurchaseResponseDelegate listener in purchaseListeners.ToArray()) listener(response);
			return output;
		}

		public void NotifyFulfillment(NotifyFulfillmentInput notifyFulfillmentInput)
		{
		}

		public void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate)
		{
			purchaseListeners.Add(responseDelegate);
		}

		public void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate)
		{
			productDataListeners.Add(responseDelegate);
		}

		public void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate responseDelegate)
		{
			purchaseUpdatesListeners.Add(responseDelegate);
		}
	}
}
