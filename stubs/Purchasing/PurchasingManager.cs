// Stand-in for Unity IAP's store controller (its PurchasingManager): every purchase fails unpaid on the next frame.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class PurchasingManager : IStoreController, IExtensionProvider
	{
		/// <summary>The controller the last UnityPurchasing.Initialize handed out (for tests).</summary>
		public static PurchasingManager Current { get; private set; }

		readonly IStoreListener mListener;

		readonly HashSet<Product> mPending = new HashSet<Product>();

		int mTransactions;

		internal PurchasingManager (IStoreListener listener, List<ProductDefinition> definitions)
		{
			mListener = listener;
			Product[] all = new Product[definitions.Count];
			for (int i = 0; i < all.Length; i++) all[i] = new Product(definitions[i]);
			products = new ProductCollection(all);
			Current = this;
		}

		public ProductCollection products { get; private set; }

		/// <summary>No store is reached: on the next frame the listener hears OnPurchaseFailed (PurchasingUnavailable).</summary>
		public void InitiatePurchase (Product product)
		{
			Debug.Log("[purchasing] purchase asked: " + product.definition.id);
			mPending.Add(product);
			global::Stubs.DeferredCalls.Post(() =>
			{
				if (!mPending.Remove(product)) return;
				Debug.Log("[purchasing] purchase failed (unpaid): " + product.definition.id);
				mListener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
			});
		}

		/// <summary>
		/// For tests only; nothing in the game or the example calls it. Delivers the configured product as paid: the
		/// listener's ProcessPurchase is called at once, and a purchase of it still waiting to fail no longer fails.
		/// </summary>
		public PurchaseProcessingResult DeliverForTest (string productId)
		{
			Product product = null;
			foreach (Product p in products.all)
				if (p.definition.id == productId) product = p;
			if (product == null)
				throw new System.ArgumentException("no configured product " + productId, "productId");
			mPending.Remove(product);
			mTransactions++;
			product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"test-" + mTransactions + "\",\"Payload\":\"\"}";
			Debug.Log("[purchasing] delivered for a test: " + productId);
			return mListener.ProcessPurchase(new PurchaseEventArgs(product));
		}
	}
}
