// Stand-in for Unity IAP's UnityPurchasing: Initialize answers OnInitialized at once with the configured products.
namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			PurchasingManager manager = new PurchasingManager(listener, builder.definitions);
			Debug.Log("[purchasing] initialized with " + manager.products.all.Length + " products");
			listener.OnInitialized(manager, manager);
		}
	}
}
