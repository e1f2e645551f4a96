// Stand-in for the Unity engine: CharacterController, a capsule along Y that Move()s its transform
// and is stopped by the solid (non-trigger) colliders it meets, sliding along them. The motion is
// split into steps no longer than half the radius; after each step the capsule is pushed out of
// every solid collider it overlaps. The push direction gives the collision flags (Below when pushed
// up, Above when pushed down, else Sides), isGrounded is Below, velocity is the movement done over
// Time.deltaTime, and OnControllerColliderHit is sent to the controller's object once per collider
// touched. Colliders set ignored by Physics.IgnoreCollision or on a layer the layer collision
// matrix sets apart, triggers and colliders of the controller's own object or its children are
// passed through. Also ControllerColliderHit and
// CollisionFlags.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        CollidedSides = 1,
        Above = 2,
        CollidedAbove = 2,
        Below = 4,
        CollidedBelow = 4
    }

    public class ControllerColliderHit
    {
        internal CharacterController m_Controller;
        internal Collider m_Collider;
        internal Vector3 m_Point, m_Normal, m_MoveDirection;
        internal float m_MoveLength;

        public CharacterController controller { get { return m_Controller; } }
        public Collider collider { get { return m_Collider; } }
        public GameObject gameObject { get { return m_Collider.gameObject; } }
        public Transform transform { get { return m_Collider.transform; } }
        public Vector3 point { get { return m_Point; } }
        public Vector3 normal { get { return m_Normal; } }
        public Vector3 moveDirection { get { return m_MoveDirection; } }
        public float moveLength { get { return m_MoveLength; } }
    }

    public class CharacterController : RoundCollider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;

        CollisionFlags m_Flags;
        Vector3 m_Velocity;

        public bool isGrounded { get { return (m_Flags & CollisionFlags.Below) != 0; } }
        public CollisionFlags collisionFlags { get { return m_Flags; } }
        public Vector3 velocity { get { return m_Velocity; } }

        internal override bool GetSegment(out Vector3 a, out Vector3 b, out float r)
        {
            CapsuleSegment(center, radius, height, 1, out a, out b, out r);
            return true;
        }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!IsLive) return CollisionFlags.None;
            Transform t = transform;
            Vector3 start = t.position, pos = start;
            Vector3 a, b;
            float r;
            GetSegment(out a, out b, out r);
            Vector3 offA = a - start, offB = b - start;

            List<Collider> solids = new List<Collider>();
            foreach (Collider c in Physics.LiveColliders())
                if (!c.isTrigger && Physics.CanInteract(this, c)) solids.Add(c);

            m_Flags = CollisionFlags.None;
            List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
            float length = motion.magnitude;
            int steps = r > 0f ? Math.Min(200, Math.Max(1, (int)Math.Ceiling(length / (r * 0.5f)))) : 1;
            Vector3 step = motion / steps;
            for (int s = 0; s < steps; s++)
            {
                pos += step;
                foreach (Collider c in solids)
                    pos = PushOut(c, pos, offA, offB, r, motion, hits);
            }

            t.position = pos;
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? (pos - start) / dt : Vector3.zero;
            foreach (ControllerColliderHit hit in hits)
                gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
            return m_Flags;
        }

        Vector3 PushOut(Collider c, Vector3 pos, Vector3 offA, Vector3 offB, float r, Vector3 motion, List<ControllerColliderHit> hits)
        {
            for (int iter = 0; iter < 3; iter++)
            {
                Vector3 a = pos + offA, b = pos + offB;
                Vector3 p, q;
                Vector3 otherA, otherB;
                float otherR;
                if (c.GetSegment(out otherA, out otherB, out otherR))
                {
                    Physics.ClosestSegmentSegment(a, b, otherA, otherB, out p, out q);
                    Vector3 d = p - q;
                    float dist = d.magnitude;
                    if (dist >= r + otherR) return pos;
                    Vector3 n = Physics.SafeNormal(d);
                    pos += n * (r + otherR - dist);
                    Record(c, q + n * otherR, n, motion, hits);
                    continue;
                }
                p = Physics.ClosestOnSegment(a, b, c.WorldBounds().center);
                for (int i = 0; i < 4; i++)
                    p = Physics.ClosestOnSegment(a, b, c.ClosestPoint(p));
                q = c.ClosestPoint(p);
                Vector3 diff = p - q;
                float dd = diff.magnitude;
                if (dd >= r) return pos;
                Vector3 normal;
                float push;
                if (dd > 1e-5f)
                {
                    normal = diff / dd;
                    push = r - dd;
                }
                else
                {
                    float depth;
                    c.ExitFrom(p, out normal, out depth);
                    push = depth + r;
                }
                pos += normal * push;
                Record(c, q, normal, motion, hits);
            }
            return pos;
        }

        void Record(Collider c, Vector3 point, Vector3 normal, Vector3 motion, List<ControllerColliderHit> hits)
        {
            if (normal.y > 0.5f) m_Flags |= CollisionFlags.Below;
            else if (normal.y < -0.5f) m_Flags |= CollisionFlags.Above;
            else m_Flags |= CollisionFlags.Sides;
            foreach (ControllerColliderHit h in hits)
                if (ReferenceEquals(h.m_Collider, c)) return;
            ControllerColliderHit hit = new ControllerColliderHit();
            hit.m_Controller = this;
            hit.m_Collider = c;
            hit.m_Point = point;
            hit.m_Normal = normal;
            hit.m_MoveDirection = motion.normalized;
            hit.m_MoveLength = motion.magnitude;
            hits.Add(hit);
        }
    }
}
