// Stand-in for Unity IAP's StandardPurchasingModule: the platform's store; here no store is reached.
namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule
	{
		static StandardPurchasingModule sInstance;

		StandardPurchasingModule () { }

		public static StandardPurchasingModule Instance ()
		{
			if (sInstance == null) sInstance = new StandardPurchasingModule();
			return sInstance;
		}
	}
}
