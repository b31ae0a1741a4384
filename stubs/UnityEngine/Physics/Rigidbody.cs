// Stand-in for UnityEngine's Rigidbody and ForceMode (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        internal Vector3 velocityField = Vector3.zero;
        internal Vector3 accelInternal = Vector3.zero, deltaVInternal = Vector3.zero;
        internal float massField = 1f, dragField = 0f;
        internal bool useGravityField = true, isKinematicField;

        public Vector3 velocity { get { return velocityField; } set { velocityField = value; } }
        public bool useGravity { get { return useGravityField; } set { useGravityField = value; } }
        public bool isKinematic { get { return isKinematicField; } set { isKinematicField = value; } }

        /// <summary>
        /// Adds the force even when isKinematic is set, unlike Unity, which applies no force to a
        /// kinematic body; here the sum reaches velocity only when IntegrateInternal runs.
        /// </summary>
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
            velocityField = v;
            ClearForcesInternal();
        }
    }
}
