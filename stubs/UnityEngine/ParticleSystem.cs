// Stand-in for UnityEngine.ParticleSystem: draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Simulate(float t) { }
    }
}
