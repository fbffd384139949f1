// Stand-in for UnityEngine.AnimationClip: a name and a length.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// <summary>
        /// Settable here; Unity's length is read-only.
        /// </summary>
        public float length = 1f;
    }
}
