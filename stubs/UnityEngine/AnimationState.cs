// Stand-in for UnityEngine.AnimationState: one named state of an Animation, its time and length.
namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        /// <summary>
        /// Settable here; read-only in Unity.
        /// </summary>
        public float length = 1f;
        public float time;
        public float speed = 1f;
        public float weight;
        public bool enabled;
        public int layer;
        public WrapMode wrapMode;

        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
    }
}
