// Stand-in for Unity UI's Selectable: only a type (BCShopManange keeps a field of it).
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
	}
}
