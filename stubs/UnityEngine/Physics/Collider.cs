// Stand-in for UnityEngine's Collider, BoxCollider and SphereCollider (Unity is not on this machine).
using System;

namespace UnityEngine
{
    internal struct PhysShape
    {
        public bool sphere;
        public Vector3 c, a0, a1, a2, e;
        public float r;
    }

    public class Collider : Component
    {
        internal bool enabledField = true;
        internal bool isTriggerField;

        public bool enabled { get { return enabledField; } set { enabledField = value; } }
        public bool isTrigger { get { return isTriggerField; } set { isTriggerField = value; } }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        /// <summary>
        /// Always computed from the shape, even for a disabled collider or an inactive GameObject,
        /// unlike Unity, which then returns an empty bounding box.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                PhysShape s = WorldShapeInternal();
                if (s.sphere) return new Bounds(s.c, new Vector3(2 * s.r, 2 * s.r, 2 * s.r));
                float ex = PhysGeom.Radius(s, new Vector3(1, 0, 0)), ey = PhysGeom.Radius(s, new Vector3(0, 1, 0)), ez = PhysGeom.Radius(s, new Vector3(0, 0, 1));
                return new Bounds(s.c, new Vector3(2 * ex, 2 * ey, 2 * ez));
            }
        }

        internal virtual PhysShape WorldShapeInternal() { return BoxShape(Vector3.zero, new Vector3(1, 1, 1)); }

        internal PhysShape BoxShape(Vector3 localCenter, Vector3 localSize)
        {
            Transform t = transform;
            Vector3 ls = t.lossyScale;
            PhysShape s = new PhysShape();
            s.c = t.TransformPoint(localCenter);
            s.a0 = t.right; s.a1 = t.up; s.a2 = t.forward;
            s.e = new Vector3(Math.Abs(localSize.x * ls.x) * 0.5f, Math.Abs(localSize.y * ls.y) * 0.5f, Math.Abs(localSize.z * ls.z) * 0.5f);
            return s;
        }

        internal bool IsLiveInternal() { return this != null && enabledField && gameObject != null && gameObject.activeInHierarchy; }
    }

    public class BoxCollider : Collider
    {
        internal Vector3 centerField = Vector3.zero;
        internal Vector3 sizeField = new Vector3(1, 1, 1);
        public Vector3 center { get { return centerField; } set { centerField = value; } }
        public Vector3 size { get { return sizeField; } set { sizeField = value; } }
        internal override PhysShape WorldShapeInternal() { return BoxShape(centerField, sizeField); }
    }

    public class SphereCollider : Collider
    {
        /// <summary>
        /// There is no public center property here, unlike Unity's SphereCollider, so the sphere
        /// stays on the transform's origin unless this field is set directly.
        /// </summary>
        internal Vector3 centerField = Vector3.zero;
        internal float radiusField = 0.5f;
        public float radius { get { return radiusField; } set { radiusField = value; } }
        internal override PhysShape WorldShapeInternal()
        {
            Transform t = transform;
            Vector3 ls = t.lossyScale;
            PhysShape s = new PhysShape();
            s.sphere = true;
            s.c = t.TransformPoint(centerField);
            s.r = Math.Abs(radiusField) * Math.Max(Math.Abs(ls.x), Math.Max(Math.Abs(ls.y), Math.Abs(ls.z)));
            return s;
        }
    }
}
