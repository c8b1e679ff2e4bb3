// Stand-in for Unity IAP's billing: just what PurchaseManager calls. The store answers every
// purchase as unpaid; only a test's own call (UnityPurchasing.Pays, internal) switches it to pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly Dictionary<string, ProductType> products = new Dictionary<string, ProductType>();
		/// <summary>
		/// The module argument is ignored here; in Unity IAP it decides which stores the builder
		/// configures.
		/// </summary>
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products[id] = type;
			return this;
		}
	}

	public static class UnityPurchasing
	{
		internal static bool Pays;

		/// <summary>
		/// Unity IAP initializes asynchronously and gives OnInitialized a real extension provider;
		/// this stub calls it at once, inside Initialize, with null extensions.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => listener.OnInitialized(new Store(listener, builder), null);

		class Store : IStoreController
		{
			readonly IStoreListener listener;
			readonly ConfigurationBuilder builder;
			public Store(IStoreListener listener, ConfigurationBuilder builder) { this.listener = listener; this.builder = builder; }

			public void InitiatePurchase(string productId)
			{
				Product product = new Product { definition = new ProductDefinition { id = productId } };
				if (!builder.products.ContainsKey(productId)) listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				else if (!Pays) listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				else listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
