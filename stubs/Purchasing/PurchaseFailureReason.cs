// Stand-in for Unity IAP's PurchaseFailureReason: the one reason the stand-in answers, no store being reachable.
namespace UnityEngine.Purchasing
{
	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
	}
}
