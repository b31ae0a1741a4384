// Stand-in for UnityEngine's Physics, RaycastHit and QueryTriggerInteraction (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        internal Collider colliderField;
        internal Vector3 pointField, normalField;
        internal float distanceField;
        public Vector3 point { get { return pointField; } }
        public Vector3 normal { get { return normalField; } }
        public float distance { get { return distanceField; } }
        public Collider collider { get { return colliderField; } }
    }

    public class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitBackfaces = false;
        public static bool queriesHitTriggers = true;
        const float ContactOffset = 0.01f;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit h;
            return Cast(origin, direction, out h, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        static bool Cast(Vector3 o, Vector3 dir, out RaycastHit hit, float maxDistance, int layerMask, QueryTriggerInteraction q)
        {
            hit = new RaycastHit();
            float len = PhysGeom.Len(dir);
            if (len < 1e-12f || float.IsNaN(len) || !(maxDistance >= 0)) return false;
            Vector3 d = dir * (1f / len);
            bool hitTriggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c == null || !c.IsLiveInternal()) continue;
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                if (c.isTriggerField && !hitTriggers) continue;
                float t; Vector3 n;
                if (!PhysGeom.Ray(c.WorldShapeInternal(), o, d, queriesHitBackfaces, out t, out n)) continue;
                if (t > best || (found && t == best)) continue;
                best = t; found = true;
                hit.colliderField = c; hit.distanceField = t; hit.pointField = o + d * t; hit.normalField = n;
            }
            return found;
        }

        class Pair
        {
            public Collider a, b;
            public Rigidbody ra, rb;
            public bool trigger;
            public Vector3 point;
        }

        static Dictionary<(int, int), Pair> pairs = new Dictionary<(int, int), Pair>();

        internal static void SimulateInternal(float dt)
        {
            foreach (AI.NavMeshAgent ag in Object.FindObjectsOfType<AI.NavMeshAgent>())
                if (ag != null && ag.isActiveAndEnabled) ag.StepInternal(dt);

            List<Collider> cols = new List<Collider>();
            List<Rigidbody> owners = new List<Rigidbody>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c == null || !c.IsLiveInternal()) continue;
                cols.Add(c);
                Rigidbody r = c.attachedRigidbody;
                owners.Add(r != null ? r : null);
            }

            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (rb == null || !rb.gameObject.activeInHierarchy) continue;
                if (rb.isKinematicField) { rb.ClearForcesInternal(); continue; }
                rb.IntegrateInternal(dt);
                List<Collider> mine = new List<Collider>();
                for (int i = 0; i < cols.Count; i++) if (owners[i] == rb && !cols[i].isTriggerField) mine.Add(cols[i]);
                Vector3 move = rb.velocityField * dt;
                float ml = PhysGeom.Len(move);
                int steps = 1;
                if (mine.Count > 0 && ml > 0)
                {
                    float minExt = float.PositiveInfinity;
                    foreach (Collider c in mine)
                    {
                        PhysShape s = c.WorldShapeInternal();
                        float m = s.sphere ? s.r : Math.Min(s.e.x, Math.Min(s.e.y, s.e.z));
                        if (m > 1e-3f) minExt = Math.Min(minExt, m);
                    }
                    // Splits the move into steps of at most half the smallest extent, capped at
                    // 50: a move of 3 with a smallest extent of 0.5 gives ceil(3 / 0.25) = 12
                    // steps. This differs from Unity's default discrete detection, which moves the
                    // body in one step.
                    if (!float.IsInfinity(minExt)) steps = (int)Math.Min(50, Math.Max(1, Math.Ceiling(ml / (0.5f * minExt))));
                }
                for (int k = 0; k < steps; k++)
                {
                    rb.transform.position = rb.transform.position + rb.velocityField * (dt / steps);
                    if (mine.Count > 0) Resolve(rb, mine, cols, owners);
                }
            }

            Dictionary<(int, int), Pair> cur = new Dictionary<(int, int), Pair>();
            PhysShape[] shapes = new PhysShape[cols.Count];
            for (int i = 0; i < cols.Count; i++) shapes[i] = cols[i].WorldShapeInternal();
            for (int i = 0; i < cols.Count; i++)
            {
                if (owners[i] == null) continue;
                for (int j = 0; j < cols.Count; j++)
                {
                    if (j == i || owners[j] == owners[i] || (owners[j] != null && j < i)) continue;
                    bool trig = cols[i].isTriggerField || cols[j].isTriggerField;
                    if (!trig && owners[i].isKinematicField && (owners[j] == null || owners[j].isKinematicField)) continue;
                    float tol = trig ? 1e-5f : ContactOffset;
                    Vector3 dc = shapes[i].c - shapes[j].c;
                    float br = PhysGeom.BoundRadius(shapes[i]) + PhysGeom.BoundRadius(shapes[j]) + tol;
                    if (PhysGeom.Dot(dc, dc) > br * br) continue;
                    Vector3 n;
                    float depth = PhysGeom.Penetration(shapes[i], shapes[j], out n);
                    if (depth <= -tol) continue;
                    int ia = cols[i].GetInstanceID(), ib = cols[j].GetInstanceID();
                    // Each pair gets a single contact point, the closest point on one shape to the
                    // other shape's centre, unlike Unity, which can report several contact points
                    // over the touching area.
                    Pair p = ia < ib
                        ? new Pair { a = cols[i], b = cols[j], ra = owners[i], rb = owners[j], point = PhysGeom.Closest(shapes[j], shapes[i].c) }
                        : new Pair { a = cols[j], b = cols[i], ra = owners[j], rb = owners[i], point = PhysGeom.Closest(shapes[i], shapes[j].c) };
                    p.trigger = trig;
                    cur[ia < ib ? (ia, ib) : (ib, ia)] = p;
                }
            }

            Dictionary<(int, int), Pair> prev = pairs;
            pairs = cur;
            foreach (KeyValuePair<(int, int), Pair> kv in cur)
            {
                Pair old;
                bool stay = prev.TryGetValue(kv.Key, out old) && old.trigger == kv.Value.trigger;
                if (old != null && !stay) Exit(old);
                Pair p = kv.Value;
                if (p.trigger) SendPair(p, stay ? "OnTriggerStay" : "OnTriggerEnter", false, true);
                else SendPair(p, stay ? "OnCollisionStay" : "OnCollisionEnter", true, true);
            }
            foreach (KeyValuePair<(int, int), Pair> kv in prev)
            {
                if (cur.ContainsKey(kv.Key)) continue;
                Pair p = kv.Value;
                // As Unity: no exit message when a collider is disabled, deactivated or destroyed while touching.
                if (p.a == null || p.b == null || !p.a.IsLiveInternal() || !p.b.IsLiveInternal()) continue;
                Exit(p);
            }
        }

        static void Exit(Pair p)
        {
            if (p.trigger) SendPair(p, "OnTriggerExit", false, false);
            else SendPair(p, "OnCollisionExit", true, false);
        }

        /// <summary>
        /// Moves only this body out along each contact normal and removes only the velocity
        /// pointing into the other shape. This differs from Unity's solver, which also applies
        /// bounciness and friction and can push the other body.
        /// </summary>
        static void Resolve(Rigidbody rb, List<Collider> mine, List<Collider> cols, List<Rigidbody> owners)
        {
            for (int iter = 0; iter < 4; iter++)
            {
                bool moved = false;
                foreach (Collider mc in mine)
                {
                    for (int j = 0; j < cols.Count; j++)
                    {
                        Collider o = cols[j];
                        if (owners[j] == rb || o.isTriggerField || o == mc) continue;
                        PhysShape sa = mc.WorldShapeInternal(), sb = o.WorldShapeInternal();
                        Vector3 dc = sa.c - sb.c;
                        float br = PhysGeom.BoundRadius(sa) + PhysGeom.BoundRadius(sb);
                        if (PhysGeom.Dot(dc, dc) > br * br) continue;
                        Vector3 n;
                        float depth = PhysGeom.Penetration(sa, sb, out n);
                        if (depth <= 1e-5f) continue;
                        rb.transform.position = rb.transform.position + n * depth;
                        float vn = PhysGeom.Dot(rb.velocityField, n);
                        if (vn < 0) rb.velocityField = rb.velocityField - n * vn;
                        moved = true;
                    }
                }
                if (!moved) break;
            }
        }

        static void SendPair(Pair p, string msg, bool collision, bool withContact)
        {
            object argA = p.b, argB = p.a;
            if (collision)
            {
                argA = new Collision(p.b, p.rb, withContact ? new[] { new ContactPoint(p.point) } : new ContactPoint[0]);
                argB = new Collision(p.a, p.ra, withContact ? new[] { new ContactPoint(p.point) } : new ContactPoint[0]);
            }
            Send(p.a, p.ra, msg, argA);
            Send(p.b, p.rb, msg, argB);
        }

        static void Send(Collider self, Rigidbody rb, string msg, object arg)
        {
            if (self == null) return;
            GameObject go = self.gameObject;
            if (go != null) go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
            if (rb != null && rb.gameObject != null && rb.gameObject != go) rb.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
