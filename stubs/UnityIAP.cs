// Stand-in for the Unity IAP store (UnityEngine.Purchasing), not a store: it offers the products that
// the builder added, each at one plain price, and answers a purchase on a later frame, unpaid, unless a
// test's own call to PayNextPurchase has made it pay for the next one.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IPurchasingModule
	{
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId => id;
	}

	public class ProductMetadata
	{
		public decimal localizedPrice { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		/// <summary>
		/// Ignores the module; Unity IAP builds its store from it.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product
			{
				definition = new ProductDefinition { id = id },
				metadata = new ProductMetadata { localizedPrice = 0.99m },
				availableToPurchase = true
			});
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static bool payNext;

		/// <summary>For a test's own call only: the store pays for the next purchase.</summary>
		public static void PayNextPurchase()
		{
			payNext = true;
		}

		internal static void Reset()
		{
			payNext = false;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// OnInitialized runs before Initialize returns; in Unity IAP it comes later,
			// asynchronously.
			var store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			internal IStoreListener listener;

			public ProductCollection products { get; internal set; }

			public void InitiatePurchase(Product product)
			{
				Engine.Later(() =>
				{
					if (payNext)
					{
						payNext = false;
						listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
					}
					else
						listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				});
			}
		}
	}
}
