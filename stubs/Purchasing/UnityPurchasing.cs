// Stand-in for Unity IAP's UnityPurchasing, IStoreListener, IStoreController, IExtensionProvider, IAppleExtensions, PurchaseEventArgs and the result/reason enums (UnityEngine.Purchasing): initialisation succeeds at once with the configured products; a purchase is declined and a restore answers false. UnityPurchasing.TestAnswersPaid (false by default; only a test's own call may set it) makes a purchase go through instead.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	// Named only by IStoreListener.OnInitializeFailed: this stand-in's initialisation never fails.
	public enum InitializationFailureReason
	{
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public static class UnityPurchasing
	{
		// Only a test's own call may set it: then purchases are paid instead of declined.
		public static bool TestAnswersPaid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition definition in builder.products)
			{
				string id = definition.id;
				products.Add(new Product(definition, new ProductMetadata(id, id + " description", "$0.99"), true));
			}
			listener.OnInitialized(new StoreController(listener, new ProductCollection(products.ToArray())), new ExtensionProvider());
		}

		class StoreController : IStoreController
		{
			readonly IStoreListener listener;

			public ProductCollection products { get; private set; }

			public StoreController(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public void InitiatePurchase(Product product)
			{
				if (TestAnswersPaid) listener.ProcessPurchase(new PurchaseEventArgs(product));
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		class ExtensionProvider : IExtensionProvider
		{
			readonly AppleExtensions apple = new AppleExtensions();

			public T GetExtension<T>()
			{
				return apple is T extension ? extension : default(T);
			}
		}

		class AppleExtensions : IAppleExtensions
		{
			public void RestoreTransactions(Action<bool> callback)
			{
				callback(false);
			}
		}
	}
}
