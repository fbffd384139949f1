// Stand-in for UnityEngine.Texture: a named blank placeholder; no pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
