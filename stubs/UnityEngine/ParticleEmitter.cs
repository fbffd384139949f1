// Stand-in for UnityEngine.ParticleEmitter (the legacy particles): keeps whether it is enabled.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool enabled;
    }
}
