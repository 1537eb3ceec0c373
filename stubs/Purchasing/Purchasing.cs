// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing service that answers "unpaid".
// UnityPurchasing.Initialize hands the listener a controller with the builder's products, none
// owned (hasReceipt false); InitiatePurchase fails with PurchasingUnavailable.
// Stand-in-only API: UnityPurchasing.SucceedNextPurchase(productId), for tests: the next purchase
// of that product succeeds once (the product gets a receipt and the listener's ProcessPurchase is
// called). Nothing else ever marks a product owned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable = 1 }
	public enum FakeStoreUIMode { StandardUser = 1 }
	public enum PurchaseProcessingResult { Complete = 0 }
	public enum InitializationFailureReason { PurchasingUnavailable = 0, NoProductsAvailable = 1, AppNotKnown = 2 }
	public enum PurchaseFailureReason { PurchasingUnavailable = 0 }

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

	public interface IExtensionProvider { }

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; internal set; }
		public string localizedDescription { get; internal set; }
		public string localizedPriceString { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; }
		public bool availableToPurchase { get; internal set; } = true;
		public bool hasReceipt { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule
	{
		public FakeStoreUIMode useFakeStoreUIMode;
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static readonly HashSet<string> s_Approved = new HashSet<string>();

		/// <summary>Stand-in only: the next purchase of this product succeeds (once).</summary>
		public static void SucceedNextPurchase(string productId) => s_Approved.Add(productId);

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Product[] all = builder.products.Select(d => new Product
			{
				definition = d,
				metadata = new ProductMetadata { localizedTitle = d.id, localizedDescription = "Product " + d.id, localizedPriceString = "0.00" },
			}).ToArray();
			listener.OnInitialized(new Controller(listener, new ProductCollection { all = all }), new Extensions());
		}

		sealed class Extensions : IExtensionProvider { }

		sealed class Controller : IStoreController
		{
			readonly IStoreListener m_Listener;
			public ProductCollection products { get; }
			public Controller(IStoreListener listener, ProductCollection products) { m_Listener = listener; this.products = products; }

			public void InitiatePurchase(Product product)
			{
				if (!s_Approved.Remove(product.definition.id))
				{
					m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
					return;
				}
				product.hasReceipt = true;
				product.receipt = "stand-in receipt: " + product.definition.id;
				m_Listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt { }

	/// <summary>No receipt can be validated here: Validate always throws.</summary>
	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
		public IPurchaseReceipt[] Validate(string unityIAPReceipt) => throw new IAPSecurityException("stand-in: receipts cannot be validated");
	}

	/// <summary>Stand-in for the generated obfuscated key class: no data.</summary>
	public static class GooglePlayTangle { public static byte[] Data() => new byte[0]; }

	/// <summary>Stand-in for the generated obfuscated certificate class: no data.</summary>
	public static class AppleTangle { public static byte[] Data() => new byte[0]; }
}
