// Stand-in for UnityEngine.Collision: the other side of a solid contact.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
