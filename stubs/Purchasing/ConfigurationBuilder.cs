// Stand-in for Unity IAP's ConfigurationBuilder, IPurchasingModule, StandardPurchasingModule, FakeStoreUIMode and IMicrosoftConfiguration (UnityEngine.Purchasing): collects the modules and the products the game configures.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IPurchasingModule
	{
	}

	public interface IMicrosoftConfiguration
	{
		bool useMockBillingSystem { get; set; }
	}

	public enum FakeStoreUIMode
	{
		Default,
		StandardUser,
		DeveloperUser
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static StandardPurchasingModule instance;

		class MicrosoftConfiguration : IMicrosoftConfiguration
		{
			public bool useMockBillingSystem { get; set; }
		}

		readonly MicrosoftConfiguration microsoft = new MicrosoftConfiguration();

		public FakeStoreUIMode useFakeStoreUIMode { get; set; }

		public static StandardPurchasingModule Instance()
		{
			if (instance == null) instance = new StandardPurchasingModule();
			return instance;
		}

		internal object GetConfiguration(Type type)
		{
			return type.IsInstanceOfType(microsoft) ? microsoft : null;
		}
	}

	// Store-specific ids of one product: { "id", "store", ... } in a collection initializer.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores) byStore[store] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return byStore.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ConfigurationBuilder
	{
		readonly List<IPurchasingModule> modules = new List<IPurchasingModule>();
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		ConfigurationBuilder(IPurchasingModule first, IPurchasingModule[] rest)
		{
			modules.Add(first);
			if (rest != null) modules.AddRange(rest);
		}

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder(first, rest);
		}

		// The configuration object of type T that one of the modules holds.
		public T Configure<T>()
		{
			foreach (IPurchasingModule module in modules)
			{
				StandardPurchasingModule standard = module as StandardPurchasingModule;
				// Only the Microsoft configuration can be found here; Unity IAP's standard module
				// also supplies others, such as IAppleConfiguration.
				object configuration = standard != null ? standard.GetConfiguration(typeof(T)) : null;
				if (configuration != null) return (T)configuration;
			}
			throw new ArgumentException("No module provides the configuration " + typeof(T).Name);
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// storeIDs is dropped in this stub; Unity IAP keeps those store-specific ids on the
			// product definition.
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}
}
