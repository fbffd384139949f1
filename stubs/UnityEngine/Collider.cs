// Stand-in for UnityEngine.Collider: a solid or trigger volume for the plain physics in Physics.
namespace UnityEngine
{
    public class Collider : Component
    {
        [System.NonSerialized] internal bool registered;
        internal Vector3 min, max;

        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material = new PhysicMaterial();

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        // The world box this collider covers now, axis-aligned.
        internal virtual void UpdateBox()
        {
            min = max = transform.position;
        }
    }
}
