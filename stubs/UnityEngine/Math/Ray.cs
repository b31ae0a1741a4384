// Stand-in for UnityEngine's Ray (Unity is not on this machine).
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin, m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        /// <summary>
        /// Read-only here; Unity's Ray lets origin and direction be set.
        /// </summary>
        public Vector3 origin => m_Origin;
        public Vector3 direction => m_Direction;

        public override string ToString() => ToString(null);
        public string ToString(string format) => "Origin: " + m_Origin.ToString(format) + ", Dir: " + m_Direction.ToString(format);
    }
}
