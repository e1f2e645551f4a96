// Stand-in for HOTween (Holoville's tween engine): the path plugin. A Vector3 property tweened with a
// PlugVector3Path moves from its current value through the given points, in straight lines (Linear) or
// on a Catmull-Rom curve through them (Curved); OrientToPath turns the target along the path.
using UnityEngine;

namespace Holoville.HOTween.Plugins.Core
{
    /// <summary>
    /// In HOTween, ABSTweenPlugin carries the members a tween uses to drive its plugin, but this
    /// stub's class is empty, so PlugVector3Path inherits nothing from it.
    /// </summary>
    public abstract class ABSTweenPlugin
    {
    }
}

namespace Holoville.HOTween.Plugins
{
    public class PlugVector3Path : Holoville.HOTween.Plugins.Core.ABSTweenPlugin
    {
        private readonly Vector3[] path;
        private readonly bool isRelative;
        private readonly PathType pathType;
        private Vector3[] points;
        private bool orientToPath;
        private Axis lockRotationAxis;

        public PlugVector3Path(Vector3[] path, PathType pathType)
            : this(path, false, pathType)
        {
        }

        public PlugVector3Path(Vector3[] path, bool isRelative, PathType pathType)
        {
            this.path = path;
            this.isRelative = isRelative;
            this.pathType = pathType;
        }

        // Rotations about the locked axes are kept.
        public PlugVector3Path OrientToPath(Axis lockRotationAxis)
        {
            orientToPath = true;
            this.lockRotationAxis = lockRotationAxis;
            return this;
        }

        // The path starts at the property's value when the tween starts.
        internal void Init(Vector3 start)
        {
            points = new Vector3[path.Length + 1];
            points[0] = start;

            for (int i = 0; i < path.Length; i++)
            {
                points[i + 1] = isRelative ? start + path[i] : path[i];
            }
        }

        internal Vector3 GetPoint(float t)
        {
            int segments = points.Length - 1;

            if (segments < 1)
            {
                return points[0];
            }

            float scaled = Mathf.Clamp01(t) * segments;
            int index = Mathf.Min((int)scaled, segments - 1);
            float u = scaled - index;
            Vector3 p1 = points[index];
            Vector3 p2 = points[index + 1];

            if (pathType == PathType.Linear)
            {
                return p1 + (p2 - p1) * u;
            }

            Vector3 p0 = points[Mathf.Max(index - 1, 0)];
            Vector3 p3 = points[Mathf.Min(index + 2, segments)];

            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
                           + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }

        internal void Orient(Transform target, float t)
        {
            if (!orientToPath || target == null)
            {
                return;
            }

            Vector3 direction = t < 1f ? GetPoint(t + 0.01f) - GetPoint(t) : GetPoint(1f) - GetPoint(0.99f);

            if (direction == Vector3.zero)
            {
                return;
            }

            Vector3 euler = Quaternion.LookRotation(direction).eulerAngles;
            Vector3 current = target.eulerAngles;

            if ((lockRotationAxis & Axis.X) != 0)
            {
                euler.x = current.x;
            }
            if ((lockRotationAxis & Axis.Y) != 0)
            {
                euler.y = current.y;
            }
            if ((lockRotationAxis & Axis.Z) != 0)
            {
                euler.z = current.z;
            }

            target.eulerAngles = euler;
        }
    }
}
