// Stand-in for Unity IAP's Product: a configured product and, once bought, its receipt.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		internal Product (ProductDefinition definition)
		{
			this.definition = definition;
		}

		public ProductDefinition definition { get; private set; }

		public string receipt { get; internal set; }
	}
}
