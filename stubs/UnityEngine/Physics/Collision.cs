// Stand-in for UnityEngine's Collision and ContactPoint (Unity is not on this machine).
namespace UnityEngine
{
    public struct ContactPoint
    {
        internal Vector3 pointField;
        internal ContactPoint(Vector3 point) { pointField = point; }
        /// <summary>
        /// Only the point is kept here; Unity's ContactPoint also reports the normal, the
        /// separation and both colliders.
        /// </summary>
        public Vector3 point { get { return pointField; } }
    }

    public class Collision
    {
        internal Collider colliderField;
        internal Rigidbody rigidbodyField;
        internal ContactPoint[] contactsField;

        internal Collision(Collider other, Rigidbody otherBody, ContactPoint[] contacts)
        {
            colliderField = other; rigidbodyField = otherBody; contactsField = contacts;
        }

        public Collider collider { get { return colliderField; } }
        public GameObject gameObject { get { return colliderField != null ? colliderField.gameObject : null; } }
        public Transform transform { get { return rigidbodyField != null ? rigidbodyField.transform : colliderField != null ? colliderField.transform : null; } }
        public ContactPoint[] contacts { get { return contactsField; } }
    }
}
