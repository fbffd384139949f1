// Stand-in for UnityEngine.Physics: plain physics on axis-aligned boxes. Bodies fall under gravity and move by their
// velocity; overlaps are pushed apart along the axis of least overlap (that axis' velocity dropped), a body pushed
// sideways by something that does not give way passing the push on whole (a row of coins before the pusher), a body
// whose centre is past the edge of what holds it up sliding off; triggers and solid contacts report their messages to
// both sides; raycasts and sphere overlaps test the boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        static List<Collider> colliders = new List<Collider>();
        static List<Rigidbody> bodies = new List<Rigidbody>();
        static HashSet<long> touching = new HashSet<long>();
        static HashSet<Rigidbody> held = new HashSet<Rigidbody>();
        // How near two boxes must come to be pushed apart in a step, and how many passes a step makes.
        const float Reach = 0.3f;
        const int Passes = 8;
        static Dictionary<Collider, long> ids = new Dictionary<Collider, long>();
        static long nextId;

        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Clear() { colliders.Clear(); bodies.Clear(); touching.Clear(); ids.Clear(); }

        internal static void Attached(Component c)
        {
            Collider col = c as Collider;
            if (col != null && !col.registered) { col.registered = true; colliders.Add(col); ids[col] = nextId++; }
            Rigidbody body = c as Rigidbody;
            if (body != null && !body.registered) { body.registered = true; bodies.Add(body); }
        }

        static bool Live(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            colliders.RemoveAll(c => !c);
            bodies.RemoveAll(b => !b);
            if (dt <= 0) return;
            int steps = Mathf.Max(1, Mathf.CeilToInt(dt / 0.02f));
            for (int i = 0; i < steps; i++) SubStep(dt / steps);
        }

        static void SubStep(float dt)
        {
            foreach (Rigidbody b in bodies)
            {
                if (b.isKinematic || !b.gameObject.activeInHierarchy) continue;
                if (b.useGravity) b.velocity += gravity * dt;
                if (b.drag > 0) b.velocity *= Mathf.Max(0f, 1f - b.drag * dt);
                b.transform.position += b.velocity * dt;
            }
            List<Collider> live = colliders.FindAll(Live);
            foreach (Collider c in live) c.UpdateBox();
            // Sweep and prune: sorted by min.x, a collider is tested only against those whose x range reaches its own.
            live.Sort((p, q) => p.min.x.CompareTo(q.min.x));
            List<Rigidbody> attached = live.ConvertAll(c => c.attachedRigidbody);
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            List<int> near = new List<int>();
            for (int i = 0; i < live.Count; i++)
            {
                Collider a = live[i];
                Rigidbody ra = attached[i];
                for (int j = i + 1; j < live.Count && live[j].min.x < a.max.x + Reach; j++)
                {
                    Collider b = live[j];
                    if (!Overlaps(a, b, Reach)) continue;
                    Rigidbody rb = attached[j];
                    if (ra == null && rb == null || ra == rb) continue;
                    bool dynA = ra != null && !ra.isKinematic, dynB = rb != null && !rb.isKinematic;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !dynA && !dynB) continue;
                    if (!trigger) { near.Add(i); near.Add(j); }
                    if (!Overlaps(a, b, trigger ? 0f : 0.01f)) continue;
                    long key = ids[a] < ids[b] ? ids[a] * 1000000 + ids[b] : ids[b] * 1000000 + ids[a];
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            // Solid pairs near each other are pushed apart in a few passes, so that a push goes on along a row of coins.
            held.Clear();
            for (int k = 0; k < Passes; k++)
                for (int n = 0; n < near.Count; n += 2)
                {
                    int i = near[n], j = near[n + 1];
                    Rigidbody ra = attached[i], rb = attached[j];
                    Separate(live[i], ra, ra != null && !ra.isKinematic, live[j], rb, rb != null && !rb.isKinematic, dt);
                }
            touching = now;
            foreach (KeyValuePair<Collider, Collider> pair in entered) Report(pair.Key, pair.Value);
        }

        static bool Overlaps(Collider a, Collider b, float margin)
        {
            return a.min.x < b.max.x + margin && b.min.x < a.max.x + margin && a.min.y < b.max.y + margin
                && b.min.y < a.max.y + margin && a.min.z < b.max.z + margin && b.min.z < a.max.z + margin;
        }

        static void Separate(Collider a, Rigidbody ra, bool dynA, Collider b, Rigidbody rb, bool dynB, float dt)
        {
            int axis;
            float sign;
            float best = Least(a, b, 1, out axis, out sign);
            if (best <= 0) return;
            // A body is held up only while its centre is over what holds it, else it slides off the side.
            if (axis == 1 && (sign > 0 ? dynA && Overhangs(a, b) : dynB && Overhangs(b, a)))
                best = Least(a, b, 2, out axis, out sign);
            // A body pushed sideways by one that does not give way does not give way either for the rest of the step.
            bool heldA = dynA && held.Contains(ra), heldB = dynB && held.Contains(rb);
            float shareA = dynA && dynB ? (heldA == heldB ? 0.5f : heldA ? 0f : 1f) : dynA ? 1f : 0f;
            Move(a, ra, shareA * best * sign, axis, dt);
            Move(b, rb, -(1f - shareA) * best * sign, axis, dt);
            if (axis != 1 && shareA == 1f) held.Add(ra);
            if (axis != 1 && shareA == 0f) held.Add(rb);
        }

        // The least overlap of two boxes: its size, its axis and the way a goes out of b (step 2: x and z only).
        static float Least(Collider a, Collider b, int step, out int axis, out float sign)
        {
            float best = float.MaxValue;
            axis = 0;
            sign = 1f;
            for (int k = 0; k < 3; k += step)
            {
                float up = b.max[k] - a.min[k], down = a.max[k] - b.min[k];
                if (up < best) { best = up; axis = k; sign = 1f; }
                if (down < best) { best = down; axis = k; sign = -1f; }
            }
            return best;
        }

        static bool Overhangs(Collider top, Collider under)
        {
            Vector3 c = (top.min + top.max) * 0.5f;
            return c.x < under.min.x || c.x > under.max.x || c.z < under.min.z || c.z > under.max.z;
        }

        // Pushes a body out along one axis, drops its velocity into the contact, and lets a resting body's slide fade.
        static void Move(Collider c, Rigidbody r, float amount, int axis, float dt)
        {
            if (amount == 0 || r == null || r.isKinematic) return;
            Vector3 d = Vector3.zero;
            d[axis] = amount;
            r.transform.position += d;
            c.min += d;
            c.max += d;
            Vector3 v = r.velocity;
            if (v[axis] * amount < 0) v[axis] = 0;
            if (axis == 1 && amount > 0)
            {
                float keep = Mathf.Max(0f, 1f - c.material.dynamicFriction * 10f * dt);
                v.x *= keep;
                v.z *= keep;
                r.angularVelocity *= keep;
            }
            r.velocity = v;
        }

        static void Report(Collider a, Collider b)
        {
            if (!Live(a) || !Live(b)) return;
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                return;
            }
            Vector3 va = a.attachedRigidbody == null ? Vector3.zero : a.attachedRigidbody.velocity;
            Vector3 vb = b.attachedRigidbody == null ? Vector3.zero : b.attachedRigidbody.velocity;
            a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, rigidbody = b.attachedRigidbody, relativeVelocity = vb - va }, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, rigidbody = a.attachedRigidbody, relativeVelocity = va - vb }, SendMessageOptions.DontRequireReceiver);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider c in colliders)
            {
                if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.UpdateBox();
                float t;
                if (!Slab(ray, c.min, c.max, out t) || t > nearest) continue;
                nearest = t;
                found = true;
                hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
            }
            return found;
        }

        static bool Slab(Ray ray, Vector3 min, Vector3 max, out float t)
        {
            float near = 0f, far = float.MaxValue;
            t = 0;
            for (int k = 0; k < 3; k++)
            {
                float o = ray.origin[k], d = ray.direction[k];
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < min[k] || o > max[k]) return false;
                    continue;
                }
                float t1 = (min[k] - o) / d, t2 = (max[k] - o) / d;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                near = Mathf.Max(near, t1);
                far = Mathf.Min(far, t2);
                if (near > far) return false;
            }
            t = near;
            return true;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in colliders)
            {
                if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.UpdateBox();
                Vector3 p = new Vector3(Mathf.Clamp(position.x, c.min.x, c.max.x), Mathf.Clamp(position.y, c.min.y, c.max.y), Mathf.Clamp(position.z, c.min.z, c.max.z));
                if ((p - position).sqrMagnitude <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
