// Stand-in for UnityEngine's Plane (Unity is not on this machine).
namespace UnityEngine
{
    public struct Plane
    {
        /// <summary>
        /// Unity exposes these as settable normal and distance; this stub has no accessors.
        /// </summary>
        Vector3 m_Normal;
        float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint) { m_Normal = Vector3.Normalize(inNormal); m_Distance = -Vector3.Dot(m_Normal, inPoint); }

        public float GetDistanceToPoint(Vector3 point) => Vector3.Dot(m_Normal, point) + m_Distance;
        public override string ToString() => "(normal:" + m_Normal.ToString() + ", distance:" + Mathf.Fmt(m_Distance, "F2") + ")";
    }
}
