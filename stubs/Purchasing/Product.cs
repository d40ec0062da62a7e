// Stand-in for Unity IAP's Product, ProductDefinition, ProductMetadata, ProductType and ProductCollection (UnityEngine.Purchasing).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	/// <summary>
	/// Only the title, description and price string are kept; Unity IAP's ProductMetadata also
	/// carries the decimal price and the ISO currency code.
	/// </summary>
	public class ProductMetadata
	{
		public string localizedTitle { get; private set; }
		public string localizedDescription { get; private set; }
		public string localizedPriceString { get; private set; }

		public ProductMetadata(string title, string description, string priceString)
		{
			localizedTitle = title;
			localizedDescription = description;
			localizedPriceString = priceString;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }

		public Product(ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase)
		{
			this.definition = definition;
			this.metadata = metadata;
			this.availableToPurchase = availableToPurchase;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; private set; }

		public ProductCollection(Product[] products)
		{
			all = products;
		}

		public Product WithID(string id)
		{
			foreach (Product product in all)
			{
				if (product.definition.id == id) return product;
			}
			return null;
		}
	}
}
