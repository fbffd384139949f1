// Stand-in for UnityEngine.Rigidbody: moved by Physics' plain integration; rotation is kept, not simulated.
namespace UnityEngine
{
    /// <summary>
    /// Stores a velocity that Physics integrates; forces change it at once by Time.deltaTime and
    /// torque is divided by mass, where Unity applies forces at the next physics step and uses the
    /// inertia tensor.
    /// </summary>
    public class Rigidbody : Component
    {
        [System.NonSerialized] internal bool registered;

        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public float drag;

        public Vector3 position { get { return transform.position; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.deltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque / mass * Time.deltaTime; }

        public void AddExplosionForce(float force, Vector3 at, float radius) { AddExplosionForce(force, at, radius, 0f, ForceMode.Force); }
        public void AddExplosionForce(float force, Vector3 at, float radius, float upwards, ForceMode mode)
        {
            Vector3 from = at - Vector3.up * upwards;
            Vector3 d = position - from;
            float dist = d.magnitude;
            if (radius > 0 && dist > radius) return;
            float scale = radius > 0 ? 1f - dist / radius : 1f;
            AddForce((dist > 1e-4f ? d / dist : Vector3.up) * force * scale, mode);
        }

        public void MovePosition(Vector3 p) { transform.position = p; }
    }
}
