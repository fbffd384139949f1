// Stand-in for Unity IAP's ProductCollection: the store's products.
namespace UnityEngine.Purchasing
{
	public class ProductCollection
	{
		internal ProductCollection (Product[] products)
		{
			all = products;
		}

		public Product[] all { get; private set; }
	}
}
