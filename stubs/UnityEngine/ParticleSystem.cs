// Stand-in for UnityEngine.ParticleSystem: keeps whether it plays; draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Simulate(float t) { }
    }
}
