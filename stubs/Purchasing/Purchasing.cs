// Stand-in for Unity IAP (billing): holds the configured products and answers unpaid, unless a test switches it to paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product item, PurchaseFailureReason r);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public interface IStoreExtension
	{
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IStoreConfiguration
	{
	}

	public interface IMicrosoftConfiguration : IStoreConfiguration
	{
		bool useMockBillingSystem { get; set; }
	}

	public enum ProductType
	{
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
		ProductUnavailable
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public static class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	/// <summary>
	/// A product's id in each store.
	/// </summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly List<KeyValuePair<string, string>> ids = new List<KeyValuePair<string, string>>();

		public void Add(string id, string store)
		{
			ids.Add(new KeyValuePair<string, string>(store, id));
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; internal set; }
		public string localizedDescription { get; internal set; }
		public string isoCurrencyCode { get; internal set; }
		public decimal localizedPrice { get; internal set; }
		public string localizedPriceString { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		private class MicrosoftConfiguration : IMicrosoftConfiguration
		{
			public bool useMockBillingSystem { get; set; }
		}

		private readonly MicrosoftConfiguration microsoft = new MicrosoftConfiguration();
		internal readonly List<Product> products = new List<Product>();

		/// <summary>
		/// The module argument is ignored here, whereas Unity takes the stores to use from it.
		/// </summary>
		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// The store settings; they do not change how this stand-in bills.
		/// </summary>
		public T Configure<T>() where T : IStoreConfiguration
		{
			return (T)(object)microsoft;
		}

		/// <summary>
		/// storeIDs are ignored, and type is used only in the description. Title, currency and
		/// price are fixed at the id, USD and 0.99, whereas Unity fills the metadata from the store
		/// after initialization.
		/// </summary>
		public void AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new Product
			{
				definition = new ProductDefinition { id = id },
				availableToPurchase = true,
				metadata = new ProductMetadata
				{
					localizedTitle = id,
					localizedDescription = type + " product " + id,
					isoCurrencyCode = "USD",
					localizedPrice = 0.99m,
					localizedPriceString = "$0.99"
				}
			});
		}
	}

	public static class UnityPurchasing
	{
		internal static bool paid;

		/// <summary>
		/// OnInitialized is called at once and OnInitializeFailed never is, whereas Unity
		/// initializes asynchronously and can report a failure to the listener.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener, builder.products.ToArray());
			listener.OnInitialized(store, store);
		}

		/// <summary>
		/// Host-side, for tests only: whether purchases are paid (they are not until this is called).
		/// </summary>
		public static void SetPaid(bool paid)
		{
			UnityPurchasing.paid = paid;
		}
	}

	internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		private readonly IStoreListener listener;

		public ProductCollection products { get; private set; }

		public Store(IStoreListener listener, Product[] all)
		{
			this.listener = listener;
			products = new ProductCollection { all = all };
		}

		public void InitiatePurchase(string productId)
		{
			Product product = products.all.FirstOrDefault(p => p.definition.id == productId);
			if (product == null)
			{
				Debug.Log("[Store] purchase of " + productId + " failed: no such product");
				listener.OnPurchaseFailed(new Product { definition = new ProductDefinition { id = productId } }, PurchaseFailureReason.ProductUnavailable);
			}
			else if (!UnityPurchasing.paid)
			{
				Debug.Log("[Store] purchase of " + productId + " declined: not paid");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
			else
			{
				product.transactionID = Guid.NewGuid().ToString();
				product.receipt = "{\"Store\":\"stand-in\",\"TransactionID\":\"" + product.transactionID + "\"}";
				Debug.Log("[Store] purchase of " + productId + " paid " + product.metadata.localizedPriceString);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		/// <summary>
		/// This always reports success with nothing restored, whereas Unity asks the App Store and
		/// passes each restored purchase to ProcessPurchase.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("[Store] restore: nothing to restore");
			callback(true);
		}
	}
}
