// Stand-in for UnityEngine.WrapMode.
namespace UnityEngine
{
    public enum WrapMode
    {
        Loop = 2
    }
}
