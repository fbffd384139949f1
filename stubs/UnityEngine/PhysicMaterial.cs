// Stand-in for UnityEngine.PhysicMaterial: keeps the friction it is given.
namespace UnityEngine
{
    public class PhysicMaterial
    {
        public float dynamicFriction = 0.6f;
        public float staticFriction = 0.6f;
    }
}
