// Stand-in for the Unity engine: Physics without a solver. Ray casts test the live colliders'
// shapes; IgnoreCollision pairs and the layers IgnoreLayerCollision sets apart (the project's layer
// collision matrix) are skipped by character controllers and contact messages.
// Simulate (called by the frame loop after each FixedUpdate pass) finds the pairs of live
// colliders that touch and sends OnTriggerEnter/Stay/Exit (when either is a trigger) or
// OnCollisionEnter/Stay/Exit to both objects. There are no Rigidbodies, so the engine's rule that a
// pair needs a moving body is simplified: a pair counts when one side is a CharacterController or
// has moved since the previous pass (a collider moved by its transform stands for a kinematic
// body); two resting colliders never start a contact. Solid pairs with a CharacterController send
// no OnCollision messages (the controller reports through OnControllerColliderHit, as in the
// engine). Colliders on the same object or on an object and its descendant, and pairs set by
// IgnoreCollision, are skipped. Exit is sent only while both colliders are still live, as the
// engine skips it for disabled or destroyed ones. Also RaycastHit, Collision and ContactPoint.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        Collider m_Collider;
        Vector3 m_Point, m_Normal;
        float m_Distance;

        internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
        {
            m_Collider = collider; m_Point = point; m_Normal = normal; m_Distance = distance;
        }

        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
    }

    public struct ContactPoint
    {
        internal Vector3 m_Point, m_Normal;
        internal Collider m_This, m_Other;

        public Vector3 point { get { return m_Point; } }
        public Vector3 normal { get { return m_Normal; } }
        public Collider thisCollider { get { return m_This; } }
        public Collider otherCollider { get { return m_Other; } }
    }

    public class Collision
    {
        internal Collider m_Collider;
        internal ContactPoint[] m_Contacts;

        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
        public ContactPoint[] contacts { get { return m_Contacts; } }
        // There are no bodies, so nothing moves relative to anything.
        public Vector3 relativeVelocity { get { return Vector3.zero; } }
    }

    public class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        static readonly List<Collider> s_colliders = new List<Collider>();
        static readonly Dictionary<Collider, HashSet<Collider>> s_ignored = new Dictionary<Collider, HashSet<Collider>>(ReferenceEqualityComparer.Instance);
        // The layer collision matrix of the project's physics settings: pairs of layers that pass
        // through each other.
        static readonly bool[,] s_ignoredLayers = new bool[32, 32];
        // Touching pairs of the last Simulate, keyed by the pair, with whether it is a trigger pair.
        static Dictionary<Pair, bool> s_contacts = new Dictionary<Pair, bool>();
        // World bounds of each collider at the last Simulate, to tell which have moved.
        static Dictionary<Collider, Bounds> s_lastBounds = new Dictionary<Collider, Bounds>(ReferenceEqualityComparer.Instance);

        struct Pair : IEquatable<Pair>
        {
            public Collider a, b;
            public Pair(Collider a, Collider b) { this.a = a; this.b = b; }
            public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b); }
            public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }
            public override int GetHashCode()
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
            }
        }

        // EngineLoop.Reset clears the contacts and ignore lists with the scene.
        static Physics()
        {
            EngineLoop.Resetting += () =>
            {
                s_contacts = new Dictionary<Pair, bool>();
                s_lastBounds = new Dictionary<Collider, Bounds>(ReferenceEqualityComparer.Instance);
                s_ignored.Clear();
            };
        }

        internal static void Register(Collider c)
        {
            lock (s_colliders) s_colliders.Add(c);
        }

        // The live colliders; destroyed ones are dropped from the registry on the way.
        internal static List<Collider> LiveColliders()
        {
            List<Collider> live = new List<Collider>();
            lock (s_colliders)
            {
                s_colliders.RemoveAll(c => c == null);
                foreach (Collider c in s_colliders)
                    if (c.IsLive) live.Add(c);
            }
            return live;
        }

        // ---- ray casts ----

        public static bool Raycast(Vector3 origin, Vector3 direction)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // Nearest hit; triggers are hit too (the engine's default), colliders the ray starts in are not.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (RaycastHit hit in Cast(origin, direction, maxDistance, layerMask))
            {
                if (!found || hit.distance < hitInfo.distance)
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }

        public static bool Raycast(Ray ray)
        {
            return Raycast(ray.origin, ray.direction);
        }

        public static bool Raycast(Ray ray, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, maxDistance);
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            return RaycastAll(origin, direction, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return RaycastAll(origin, direction, maxDistance, DefaultRaycastLayers);
        }

        // All hits, in no particular order (as the engine gives them).
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, layerMask).ToArray();
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            return RaycastAll(ray.origin, ray.direction);
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            return RaycastAll(ray.origin, ray.direction, maxDistance);
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            return RaycastAll(ray.origin, ray.direction, maxDistance, layerMask);
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (direction.sqrMagnitude < 1e-12f) return hits;
            Vector3 dir = direction.normalized;
            foreach (Collider c in LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float distance;
                Vector3 normal;
                if (c.RayShape(origin, dir, out distance, out normal) && distance <= maxDistance)
                    hits.Add(new RaycastHit(c, origin + dir * distance, normal, distance));
            }
            return hits;
        }

        // ---- ignore lists ----

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            IgnoreCollision(collider1, collider2, true);
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (collider1 == null || collider2 == null) return;
            SetIgnored(collider1, collider2, ignore);
            SetIgnored(collider2, collider1, ignore);
        }

        static void SetIgnored(Collider a, Collider b, bool ignore)
        {
            HashSet<Collider> set;
            if (!s_ignored.TryGetValue(a, out set))
            {
                if (!ignore) return;
                set = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
                s_ignored[a] = set;
            }
            if (ignore) set.Add(b); else set.Remove(b);
        }

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            s_ignoredLayers[layer1, layer2] = true;
            s_ignoredLayers[layer2, layer1] = true;
        }

        internal static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            HashSet<Collider> set;
            return s_ignored.TryGetValue(collider1, out set) && set.Contains(collider2);
        }

        // The body a touches b unless they are ignored, or b is on a's own object or one of its children.
        internal static bool CanInteract(Collider a, Collider b)
        {
            if (ReferenceEquals(a, b) || GetIgnoreCollision(a, b) || s_ignoredLayers[a.gameObject.layer, b.gameObject.layer]) return false;
            Transform ta = a.transform, tb = b.transform;
            return !(ta == tb || tb.IsChildOf(ta));
        }

        // ---- contacts and messages ----

        internal static void Simulate()
        {
            List<Collider> live = LiveColliders();
            int n = live.Count;
            Bounds[] bounds = new Bounds[n];
            bool[] moving = new bool[n];
            Dictionary<Collider, Bounds> last = new Dictionary<Collider, Bounds>(ReferenceEqualityComparer.Instance);
            for (int i = 0; i < n; i++)
            {
                Bounds b = live[i].WorldBounds(), prev;
                last[live[i]] = b;
                moving[i] = live[i] is CharacterController || (s_lastBounds.TryGetValue(live[i], out prev) && prev != b);
                b.Expand(ContactOffset * 2f);
                bounds[i] = b;
            }
            s_lastBounds = last;

            Dictionary<Pair, bool> now = new Dictionary<Pair, bool>();
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                {
                    Collider a = live[i], b = live[j];
                    Pair pair = new Pair(a, b);
                    if (!moving[i] && !moving[j] && !s_contacts.ContainsKey(pair)) continue;
                    if (!bounds[i].Intersects(bounds[j]) || !CanInteract(a, b) || !CanInteract(b, a) || !Overlap(a, b, ContactOffset)) continue;
                    now[pair] = a.isTrigger || b.isTrigger;
                }

            Dictionary<Pair, bool> before = s_contacts;
            s_contacts = now;
            foreach (KeyValuePair<Pair, bool> kv in now)
            {
                bool had = before.ContainsKey(kv.Key);
                Send(kv.Key, kv.Value, had ? "Stay" : "Enter");
            }
            foreach (KeyValuePair<Pair, bool> kv in before)
            {
                if (now.ContainsKey(kv.Key) || !kv.Key.a.IsLive || !kv.Key.b.IsLive) continue;
                Send(kv.Key, kv.Value, "Exit");
            }
        }

        static void Send(Pair p, bool trigger, string phase)
        {
            Collider a = p.a, b = p.b;
            if (a == null || b == null) return;
            if (trigger)
            {
                a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
                if (b != null && a != null) b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
                return;
            }
            if (a is CharacterController || b is CharacterController) return;
            // Each non-trigger message carries one contact point: the point on b nearest the
            // centre of a's bounds, with a normal from that point toward that centre, and both
            // sides get the same point. Unity instead reports the contact points its physics
            // solver found, and a resting box, for example, often has several.
            Vector3 pa = b.ClosestPoint(a.WorldBounds().center);
            Vector3 normal = SafeNormal(a.WorldBounds().center - pa);
            a.gameObject.SendMessage("OnCollision" + phase, MakeCollision(a, b, pa, normal), SendMessageOptions.DontRequireReceiver);
            if (b != null && a != null) b.gameObject.SendMessage("OnCollision" + phase, MakeCollision(b, a, pa, -normal), SendMessageOptions.DontRequireReceiver);
        }

        static Collision MakeCollision(Collider self, Collider other, Vector3 point, Vector3 normal)
        {
            ContactPoint cp = new ContactPoint();
            cp.m_Point = point; cp.m_Normal = normal; cp.m_This = self; cp.m_Other = other;
            Collision c = new Collision();
            c.m_Collider = other;
            c.m_Contacts = new[] { cp };
            return c;
        }

        // ---- shape tests ----

        internal const float ContactOffset = 0.01f;

        // Whether two shapes are within `slack` of each other.
        internal static bool Overlap(Collider x, Collider y, float slack)
        {
            Vector3 a1, b1, a2, b2, c1, c2;
            float r1, r2;
            Vector3[] ax1, ax2;
            float[] h1, h2;
            bool round1 = x.GetSegment(out a1, out b1, out r1), round2 = y.GetSegment(out a2, out b2, out r2);
            if (round1 && round2)
            {
                Vector3 p, q;
                ClosestSegmentSegment(a1, b1, a2, b2, out p, out q);
                return (p - q).magnitude <= r1 + r2 + slack;
            }
            if (round1) return SegmentNear(y, a1, b1, r1 + slack);
            if (round2) return SegmentNear(x, a2, b2, r2 + slack);
            if (x.GetBox(out c1, out ax1, out h1) && y.GetBox(out c2, out ax2, out h2))
                return BoxBox(c1, ax1, h1, c2, ax2, h2, slack);
            Bounds bx = x.WorldBounds(), by = y.WorldBounds();
            bx.Expand(slack * 2f);
            return bx.Intersects(by);
        }

        // Whether a convex shape comes within r of the segment a-b (alternating closest points).
        internal static bool SegmentNear(Collider shape, Vector3 a, Vector3 b, float r)
        {
            Vector3 p = ClosestOnSegment(a, b, shape.WorldBounds().center);
            for (int i = 0; i < 4; i++)
                p = ClosestOnSegment(a, b, shape.ClosestPoint(p));
            return (p - shape.ClosestPoint(p)).magnitude <= r;
        }

        // Separating axis test of two oriented boxes.
        static bool BoxBox(Vector3 c1, Vector3[] a1, float[] h1, Vector3 c2, Vector3[] a2, float[] h2, float slack)
        {
            Vector3 d = c2 - c1;
            List<Vector3> axes = new List<Vector3>(15);
            axes.AddRange(a1);
            axes.AddRange(a2);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Vector3 c = Vector3.Cross(a1[i], a2[j]);
                    if (c.sqrMagnitude > 1e-8f) axes.Add(c.normalized);
                }
            foreach (Vector3 axis in axes)
            {
                float r1 = 0f, r2 = 0f;
                for (int i = 0; i < 3; i++)
                {
                    r1 += h1[i] * Math.Abs(Vector3.Dot(a1[i], axis));
                    r2 += h2[i] * Math.Abs(Vector3.Dot(a2[i], axis));
                }
                if (Math.Abs(Vector3.Dot(d, axis)) > r1 + r2 + slack) return false;
            }
            return true;
        }

        internal static Vector3 SafeNormal(Vector3 v)
        {
            return v.sqrMagnitude > 1e-12f ? v.normalized : Vector3.up;
        }

        internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float len2 = ab.sqrMagnitude;
            if (len2 < 1e-12f) return a;
            return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
        }

        internal static void ClosestSegmentSegment(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2, out Vector3 c1, out Vector3 c2)
        {
            Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            float a = Vector3.Dot(d1, d1), e = Vector3.Dot(d2, d2), f = Vector3.Dot(d2, r);
            float s, t;
            if (a < 1e-12f && e < 1e-12f) { c1 = p1; c2 = p2; return; }
            if (a < 1e-12f) { s = 0f; t = Mathf.Clamp01(f / e); }
            else
            {
                float c = Vector3.Dot(d1, r);
                if (e < 1e-12f) { t = 0f; s = Mathf.Clamp01(-c / a); }
                else
                {
                    float b = Vector3.Dot(d1, d2), denom = a * e - b * b;
                    s = denom > 1e-12f ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
                    t = (b * s + f) / e;
                    if (t < 0f) { t = 0f; s = Mathf.Clamp01(-c / a); }
                    else if (t > 1f) { t = 1f; s = Mathf.Clamp01((b - c) / a); }
                }
            }
            c1 = p1 + d1 * s;
            c2 = p2 + d2 * t;
        }

        // Ray (unit direction) against the segment a-b swept by radius r; misses when it starts inside.
        internal static bool RayCapsule(Vector3 ro, Vector3 rd, Vector3 pa, Vector3 pb, float r, out float t, out Vector3 normal)
        {
            t = float.PositiveInfinity;
            normal = Vector3.zero;
            if ((ro - ClosestOnSegment(pa, pb, ro)).magnitude < r) return false;
            Vector3 ba = pb - pa, oa = ro - pa;
            float baba = Vector3.Dot(ba, ba);
            if (baba > 1e-12f)
            {
                float bard = Vector3.Dot(ba, rd), baoa = Vector3.Dot(ba, oa), rdoa = Vector3.Dot(rd, oa), oaoa = Vector3.Dot(oa, oa);
                float qa = baba - bard * bard, qb = baba * rdoa - baoa * bard, qc = baba * oaoa - baoa * baoa - r * r * baba;
                float h = qb * qb - qa * qc;
                if (qa > 1e-12f && h >= 0f)
                {
                    float tc = (-qb - (float)Math.Sqrt(h)) / qa, y = baoa + tc * bard;
                    if (y > 0f && y < baba && tc >= 0f) t = tc;
                }
            }
            float ts;
            if (RaySphere(ro, rd, pa, r, out ts) && ts < t) t = ts;
            if (baba > 1e-12f && RaySphere(ro, rd, pb, r, out ts) && ts < t) t = ts;
            if (float.IsPositiveInfinity(t)) return false;
            Vector3 p = ro + rd * t;
            normal = SafeNormal(p - ClosestOnSegment(pa, pb, p));
            return true;
        }

        static bool RaySphere(Vector3 ro, Vector3 rd, Vector3 c, float r, out float t)
        {
            Vector3 oc = ro - c;
            float b = Vector3.Dot(oc, rd), cc = Vector3.Dot(oc, oc) - r * r;
            t = 0f;
            if (cc < 0f) return false;
            float h = b * b - cc;
            if (h < 0f) return false;
            t = -b - (float)Math.Sqrt(h);
            return t >= 0f;
        }
    }
}
