// Stand-in for the in-app billing service (UnityEngine.Purchasing): no store is reached and every
// purchase answers unpaid (OnPurchaseFailed). Only a test's own call to Approve_Purchase stands for
// a paid purchase and hands it to ProcessPurchase.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

	public enum ProductType { NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public class ProductDefinition {
		public string id;
		public string storeSpecificId;
	}

	public class Product {
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection {

		internal List<Product> All = new List<Product> ();

		public Product WithID (string id) { return All.Find (P => P.definition.id == id); }
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	public interface IExtensionProvider {}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder {

		internal ProductCollection Products = new ProductCollection ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule first) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			Products.All.Add (new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
			return this;
		}
	}

	public static class UnityPurchasing {

		class Store_Controller : IStoreController, IExtensionProvider {

			public IStoreListener Listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase (Product product)
			{
				Debug.Log ("[Purchasing] " + product.definition.id + ": unpaid");
				Listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		static Store_Controller Controller;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			// OnInitialized is called at once, inside Initialize; Unity IAP calls it later, once
			// the store has answered.
			Controller = new Store_Controller { Listener = listener, products = builder.Products };
			listener.OnInitialized (Controller, Controller);
		}

		/// <summary>
		/// For tests only: the store answers that the product was paid for.
		/// </summary>
		public static PurchaseProcessingResult Approve_Purchase (string productId)
		{
			return Controller.Listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = Controller.products.WithID (productId) });
		}
	}
}
