// Stand-in for Unity IAP's ConfigurationBuilder: collects the products to sell.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		ConfigurationBuilder () { }

		public static ConfigurationBuilder Instance (IPurchasingModule first, params IPurchasingModule[] rest)
		{
			// Unlike Unity IAP, this stub ignores the module arguments.
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			definitions.RemoveAll(d => d.id == id);
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}
}
