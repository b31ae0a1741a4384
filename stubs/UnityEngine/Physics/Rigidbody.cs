// Stand-in for UnityEngine's Rigidbody, ForceMode and RigidbodyConstraints (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocityField = Vector3.zero;
        internal Vector3 accelInternal = Vector3.zero, deltaVInternal = Vector3.zero, impactVelocityInternal = Vector3.zero;
        internal float massField = 1f, dragField = 0f;
        internal bool useGravityField = true, isKinematicField;
        internal RigidbodyConstraints constraintsField;

        public Vector3 velocity { get { return velocityField; } set { velocityField = value; } }
        public float mass { get { return massField; } set { massField = Math.Max(1e-7f, value); } }
        public float drag { get { return dragField; } set { dragField = Math.Max(0f, value); } }
        public bool useGravity { get { return useGravityField; } set { useGravityField = value; } }
        public bool isKinematic { get { return isKinematicField; } set { isKinematicField = value; } }
        public RigidbodyConstraints constraints { get { return constraintsField; } set { constraintsField = value; } }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: accelInternal = accelInternal + force * (1f / massField); break;
                case ForceMode.Acceleration: accelInternal = accelInternal + force; break;
                case ForceMode.Impulse: deltaVInternal = deltaVInternal + force * (1f / massField); break;
                default: deltaVInternal = deltaVInternal + force; break;
            }
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

        internal void ClearForcesInternal() { accelInternal = Vector3.zero; deltaVInternal = Vector3.zero; }

        internal void IntegrateInternal(float dt)
        {
            Vector3 v = velocityField + accelInternal * dt + deltaVInternal;
            if (useGravityField) v = v + Physics.gravity * dt;
            if (dragField > 0) v = v * (1f / (1f + dragField * dt));
            if ((constraintsField & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraintsField & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraintsField & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            velocityField = v;
            ClearForcesInternal();
        }
    }
}
