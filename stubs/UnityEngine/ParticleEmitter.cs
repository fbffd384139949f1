// Stand-in for UnityEngine.ParticleEmitter (the legacy particles): keeps whether it emits.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool enabled;
        public bool emit;
    }
}
