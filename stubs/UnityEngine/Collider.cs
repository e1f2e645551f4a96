// Stand-in for the Unity engine: colliders (Collider, BoxCollider, SphereCollider, CapsuleCollider,
// MeshCollider as the box of its mesh's bounds; the 2D colliders and Collision2D only hold their
// values, as nothing calls Physics2D).
// There is no physics solver: each collider gives its world shape from its transform (bounds,
// closest point, ray hit) and Physics tests these shapes for ray casts, overlaps and the
// trigger/collision messages. Live colliders are kept in Physics' registry.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool isTrigger;

        public Collider()
        {
            Physics.Register(this);
        }

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Bounds bounds { get { return WorldBounds(); } }

        // Enabled, not destroyed and on an active object.
        internal bool IsLive
        {
            get { return this != null && m_Enabled && gameObject.activeInHierarchy; }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float distance;
            Vector3 normal;
            if (!RayShape(ray.origin, ray.direction, out distance, out normal) || distance > maxDistance)
                return false;
            hitInfo = new RaycastHit(this, ray.GetPoint(distance), normal, distance);
            return true;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return bounds.ClosestPoint(position);
        }

        // The shape, overridden by each kind of collider. The base collider is a point.
        internal virtual Bounds WorldBounds()
        {
            return new Bounds(transform.position, Vector3.zero);
        }

        // First hit of a ray (unit direction) that starts outside the shape.
        internal virtual bool RayShape(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return false;
        }

        // The point of the shape nearest to p, p itself when it is inside.
        internal virtual Vector3 ClosestPoint(Vector3 p)
        {
            return transform.position;
        }

        // For a point inside the shape: the way out and how far it is.
        internal virtual void ExitFrom(Vector3 p, out Vector3 normal, out float depth)
        {
            Bounds b = WorldBounds();
            normal = Physics.SafeNormal(p - b.center);
            depth = b.extents.magnitude;
        }

        // A round shape is a segment with a radius (sphere, capsule, character controller).
        internal virtual bool GetSegment(out Vector3 a, out Vector3 b, out float radius)
        {
            a = b = Vector3.zero;
            radius = 0f;
            return false;
        }

        // A box shape: world centre, unit axes and half sizes along them.
        internal virtual bool GetBox(out Vector3 center, out Vector3[] axes, out float[] half)
        {
            center = Vector3.zero;
            axes = null;
            half = null;
            return false;
        }

        // Largest absolute scale across the given local axes (radius scaling as the engine does).
        internal float MaxScale(int skipAxis)
        {
            Vector3 s = transform.lossyScale;
            float m = 0f;
            for (int i = 0; i < 3; i++)
                if (i != skipAxis) m = Math.Max(m, Math.Abs(s[i]));
            return m;
        }
    }

    // Shared by the box shapes: a box in the transform's space.
    public abstract class BoxShapeCollider : Collider
    {
        internal abstract void LocalBox(out Vector3 center, out Vector3 size);

        internal override bool GetBox(out Vector3 c, out Vector3[] axes, out float[] half)
        {
            Vector3 center, size;
            LocalBox(out center, out size);
            Transform t = transform;
            c = t.TransformPoint(center);
            axes = new Vector3[3];
            half = new float[3];
            Vector3 s = t.lossyScale;
            Vector3[] local = { Vector3.right, Vector3.up, Vector3.forward };
            for (int i = 0; i < 3; i++)
            {
                axes[i] = t.TransformDirection(local[i]);
                half[i] = Math.Abs(size[i] * s[i]) * 0.5f;
            }
            return true;
        }

        internal override Bounds WorldBounds()
        {
            Vector3 c;
            Vector3[] axes;
            float[] half;
            GetBox(out c, out axes, out half);
            Vector3 ext = Vector3.zero;
            for (int i = 0; i < 3; i++)
                ext += new Vector3(Math.Abs(axes[i].x), Math.Abs(axes[i].y), Math.Abs(axes[i].z)) * half[i];
            return new Bounds(c, ext * 2f);
        }

        internal override bool RayShape(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
        {
            Vector3 c;
            Vector3[] axes;
            float[] half;
            GetBox(out c, out axes, out half);
            // Slab test in the box's frame; the ray parameter is the world distance.
            Vector3 o = origin - c;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int hitAxis = 0;
            float hitSign = 1f;
            distance = 0f;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float e = Vector3.Dot(axes[i], o), f = Vector3.Dot(axes[i], dir);
                if (Math.Abs(f) < 1e-9f)
                {
                    if (e < -half[i] || e > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - e) / f, t2 = (half[i] - e) / f;
                float sign = -1f;
                if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; sign = 1f; }
                if (t1 > tmin) { tmin = t1; hitAxis = i; hitSign = sign; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmin < 0f) return false;
            distance = tmin;
            normal = axes[hitAxis] * hitSign;
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c;
            Vector3[] axes;
            float[] half;
            GetBox(out c, out axes, out half);
            Vector3 d = p - c, q = c;
            for (int i = 0; i < 3; i++)
                q += axes[i] * Mathf.Clamp(Vector3.Dot(d, axes[i]), -half[i], half[i]);
            return q;
        }

        internal override void ExitFrom(Vector3 p, out Vector3 normal, out float depth)
        {
            Vector3 c;
            Vector3[] axes;
            float[] half;
            GetBox(out c, out axes, out half);
            Vector3 d = p - c;
            depth = float.PositiveInfinity;
            normal = Vector3.up;
            for (int i = 0; i < 3; i++)
            {
                float e = Vector3.Dot(d, axes[i]);
                float gap = half[i] - Math.Abs(e);
                if (gap < depth)
                {
                    depth = gap;
                    normal = axes[i] * (e < 0f ? -1f : 1f);
                }
            }
        }
    }

    public class BoxCollider : BoxShapeCollider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;


        internal override void LocalBox(out Vector3 c, out Vector3 s)
        {
            c = center;
            s = size;
        }
    }

    // The mesh is not tested triangle by triangle: the collider is the box of the mesh's bounds.
    public class MeshCollider : BoxShapeCollider
    {
        public Mesh sharedMesh;
        public bool convex;

        internal override void LocalBox(out Vector3 c, out Vector3 s)
        {
            Bounds b = sharedMesh != null ? sharedMesh.bounds : new Bounds();
            c = b.center;
            s = b.size;
        }
    }

    // Shared by the round shapes: a segment swept by a radius.
    public abstract class RoundCollider : Collider
    {
        internal override Bounds WorldBounds()
        {
            Vector3 a, b;
            float r;
            GetSegment(out a, out b, out r);
            Bounds bounds = new Bounds(a, new Vector3(r, r, r) * 2f);
            bounds.Encapsulate(new Bounds(b, new Vector3(r, r, r) * 2f));
            return bounds;
        }

        internal override bool RayShape(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
        {
            Vector3 a, b;
            float r;
            GetSegment(out a, out b, out r);
            return Physics.RayCapsule(origin, dir, a, b, r, out distance, out normal);
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 a, b;
            float r;
            GetSegment(out a, out b, out r);
            Vector3 s = Physics.ClosestOnSegment(a, b, p);
            Vector3 d = p - s;
            return d.magnitude <= r ? p : s + d.normalized * r;
        }

        internal override void ExitFrom(Vector3 p, out Vector3 normal, out float depth)
        {
            Vector3 a, b;
            float r;
            GetSegment(out a, out b, out r);
            Vector3 s = Physics.ClosestOnSegment(a, b, p);
            normal = Physics.SafeNormal(p - s);
            depth = r - (p - s).magnitude;
        }

        // Segment of a capsule along a local axis (0 x, 1 y, 2 z) in world space.
        internal void CapsuleSegment(Vector3 localCenter, float localRadius, float localHeight, int axis, out Vector3 a, out Vector3 b, out float r)
        {
            Transform t = transform;
            Vector3 c = t.TransformPoint(localCenter);
            r = localRadius * MaxScale(axis);
            Vector3 dirLocal = Vector3.zero;
            dirLocal[axis] = 1f;
            float half = Math.Max(0f, localHeight * Math.Abs(t.lossyScale[axis]) * 0.5f - r);
            Vector3 dir = t.TransformDirection(dirLocal);
            a = c - dir * half;
            b = c + dir * half;
        }
    }

    public class SphereCollider : RoundCollider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override bool GetSegment(out Vector3 a, out Vector3 b, out float r)
        {
            a = b = transform.TransformPoint(center);
            r = radius * MaxScale(-1);
            return true;
        }
    }

    public class CapsuleCollider : RoundCollider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        // 0 = X, 1 = Y, 2 = Z axis.
        public int direction = 1;

        internal override bool GetSegment(out Vector3 a, out Vector3 b, out float r)
        {
            CapsuleSegment(center, radius, height, direction, out a, out b, out r);
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
    }
}
