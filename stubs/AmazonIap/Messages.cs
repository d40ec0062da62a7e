// Stand-in for the Amazon In-App Purchasing plugin's request and response types (com.amazon.device.iap.cpt).
using System;
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public class RequestOutput
	{
		public string RequestId { get; set; }
	}

	public class ResetInput
	{
		public bool Reset { get; set; }
	}

	public class SkusInput
	{
		public List<string> Skus { get; set; }
	}

	public class SkuInput
	{
		public string Sku { get; set; }
	}

	public class NotifyFulfillmentInput
	{
		public string ReceiptId { get; set; }
		public string FulfillmentResult { get; set; }
	}

	public class PurchaseReceipt
	{
		public string ReceiptId { get; set; }
		public string Sku { get; set; }
		// Milliseconds since the Unix epoch; 0 when not cancelled.
		public long PurchaseDate { get; set; }
		public long CancelDate { get; set; }
	}

	public class PurchaseResponse
	{
		public string RequestId { get; set; }
		public string Status { get; set; }
		public PurchaseReceipt PurchaseReceipt { get; set; }
	}

	public class ProductData
	{
		public string Sku { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Price { get; set; }
	}

	public class GetProductDataResponse
	{
		public string RequestId { get; set; }
		public Dictionary<string, ProductData> ProductDataMap { get; set; }
	}

	public class GetPurchaseUpdatesResponse
	{
		public string RequestId { get; set; }
		public string Status { get; set; }
		public List<PurchaseReceipt> Receipts { get; set; }
	}
}
