// Stand-in for Unity IAP's IExtensionProvider: store-specific extensions; the game asks for none.
namespace UnityEngine.Purchasing
{
	public interface IExtensionProvider
	{
	}
}
