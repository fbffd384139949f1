// Stand-in for UnityEngine.AudioClip: a named, silent clip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
