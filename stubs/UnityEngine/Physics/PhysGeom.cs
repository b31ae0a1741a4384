// Stand-in helper for UnityEngine's physics geometry (Unity is not on this machine).
using System;

namespace UnityEngine
{
    internal static class PhysGeom
    {
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static float Len(Vector3 a) { return (float)Math.Sqrt(Dot(a, a)); }
        static float E(PhysShape s, int i) { return i == 0 ? s.e.x : i == 1 ? s.e.y : s.e.z; }
        static Vector3 A(PhysShape s, int i) { return i == 0 ? s.a0 : i == 1 ? s.a1 : s.a2; }

        public static float Radius(PhysShape s, Vector3 l)
        {
            if (s.sphere) return s.r;
            return s.e.x * Math.Abs(Dot(s.a0, l)) + s.e.y * Math.Abs(Dot(s.a1, l)) + s.e.z * Math.Abs(Dot(s.a2, l));
        }

        public static float BoundRadius(PhysShape s) { return s.sphere ? s.r : Len(s.e); }

        public static Vector3 Closest(PhysShape s, Vector3 p)
        {
            Vector3 d = p - s.c;
            if (s.sphere)
            {
                float l = Len(d);
                return l <= s.r ? p : s.c + d * (s.r / l);
            }
            Vector3 q = s.c;
            for (int i = 0; i < 3; i++)
            {
                float v = Dot(d, A(s, i)), e = E(s, i);
                q = q + A(s, i) * Math.Max(-e, Math.Min(e, v));
            }
            return q;
        }

        // Distance along the unit direction d to the shape's surface; inside origins give the exit face when backfaces.
        public static bool Ray(PhysShape s, Vector3 o, Vector3 d, bool backfaces, out float t, out Vector3 n)
        {
            t = 0; n = Vector3.zero;
            if (s.sphere)
            {
                Vector3 m = o - s.c;
                float b = Dot(m, d), cc = Dot(m, m) - s.r * s.r;
                if (cc > 0 && b > 0) return false;
                float disc = b * b - cc;
                if (disc < 0) return false;
                float sq = (float)Math.Sqrt(disc);
                if (cc > 0) t = Math.Max(0, -b - sq);
                else if (backfaces) t = -b + sq;
                else return false;
                n = s.r > 0 ? (o + d * t - s.c) * (1f / s.r) : -d;
                return true;
            }
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            Vector3 nmin = Vector3.zero, nmax = Vector3.zero;
            Vector3 rel = o - s.c;
            for (int i = 0; i < 3; i++)
            {
                Vector3 ax = A(s, i);
                float po = Dot(rel, ax), pd = Dot(d, ax), e = E(s, i);
                if (Math.Abs(pd) < 1e-9f)
                {
                    if (po < -e || po > e) return false;
                    continue;
                }
                float t1 = (-e - po) / pd, t2 = (e - po) / pd;
                Vector3 n1 = ax * -1f, n2 = ax;
                if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; Vector3 nn = n1; n1 = n2; n2 = nn; }
                if (t1 > tmin) { tmin = t1; nmin = n1; }
                if (t2 < tmax) { tmax = t2; nmax = n2; }
                if (tmin > tmax) return false;
            }
            if (tmax < 0) return false;
            if (tmin >= 0) { t = tmin; n = nmin; return true; }
            if (!backfaces) return false;
            t = tmax; n = nmax;
            return true;
        }

        // Signed penetration depth of a into b (negative: gap) and the unit direction that pushes a out of b.
        public static float Penetration(PhysShape a, PhysShape b, out Vector3 n)
        {
            if (a.sphere && b.sphere)
            {
                Vector3 d = a.c - b.c;
                float l = Len(d);
                n = l > 1e-6f ? d * (1f / l) : new Vector3(0, 1, 0);
                return a.r + b.r - l;
            }
            if (a.sphere) return SphereBox(a, b, out n);
            if (b.sphere)
            {
                float dep = SphereBox(b, a, out n);
                n = n * -1f;
                return dep;
            }
            float best = float.PositiveInfinity;
            n = new Vector3(0, 1, 0);
            Vector3 cd = b.c - a.c;
            for (int k = 0; k < 15; k++)
            {
                Vector3 l;
                if (k < 3) l = A(a, k);
                else if (k < 6) l = A(b, k - 3);
                else
                {
                    l = Cross(A(a, (k - 6) / 3), A(b, (k - 6) % 3));
                    float ll = Len(l);
                    if (ll < 1e-5f) continue;
                    l = l * (1f / ll);
                }
                float dist = Dot(cd, l);
                float ov = Radius(a, l) + Radius(b, l) - Math.Abs(dist);
                if (k < 6 ? ov < best : ov < best - 1e-4f)
                {
                    best = ov;
                    n = dist > 0 ? l * -1f : l;
                }
            }
            return best;
        }

        static float SphereBox(PhysShape s, PhysShape b, out Vector3 n)
        {
            Vector3 rel = s.c - b.c;
            bool inside = true;
            for (int i = 0; i < 3; i++) if (Math.Abs(Dot(rel, A(b, i))) > E(b, i)) inside = false;
            if (!inside)
            {
                Vector3 d = s.c - Closest(b, s.c);
                float l = Len(d);
                n = d * (1f / l);
                return s.r - l;
            }
            float bestGap = float.PositiveInfinity;
            n = new Vector3(0, 1, 0);
            for (int i = 0; i < 3; i++)
            {
                float p = Dot(rel, A(b, i)), gap = E(b, i) - Math.Abs(p);
                if (gap < bestGap) { bestGap = gap; n = p < 0 ? A(b, i) * -1f : A(b, i); }
            }
            return s.r + bestGap;
        }
    }
}
