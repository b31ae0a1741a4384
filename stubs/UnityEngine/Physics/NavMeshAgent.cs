// Stand-in for UnityEngine.AI's NavMeshAgent (Unity is not on this machine): no navmesh, it moves straight on its own height.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        internal float speedField = 3.5f, angularSpeedField = 120f, stoppingDistanceField = 0f;
        internal bool isStoppedField, hasPathField;
        internal Vector3 destinationField, velocityField;

        public bool isStopped { get { return isStoppedField; } set { isStoppedField = value; } }
        public Vector3 velocity { get { return velocityField; } }

        /// <summary>
        /// Always accepts the target and returns true, unlike Unity, which returns false when the
        /// agent is not placed on a NavMesh.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destinationField = target;
            hasPathField = true;
            return true;
        }

        Vector3 Flat()
        {
            Vector3 d = destinationField - transform.position;
            d.y = 0;
            return d;
        }

        internal void StepInternal(float dt)
        {
            velocityField = Vector3.zero;
            if (!hasPathField || isStoppedField || dt <= 0) return;
            Vector3 to = Flat();
            float dist = PhysGeom.Len(to);
            if (dist <= stoppingDistanceField || dist < 1e-6f) return;
            // Moves at full speed at once with no acceleration, unlike Unity's agent, which speeds
            // up gradually.
            float step = Math.Min(speedField * dt, dist - stoppingDistanceField);
            if (step <= 0) return;
            Vector3 dir = to * (1f / dist);
            transform.position = transform.position + dir * step;
            velocityField = dir * (step / dt);
            float yaw = (float)(Math.Atan2(dir.x, dir.z) * 180.0 / Math.PI);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0f, yaw, 0f), angularSpeedField * dt);
        }
    }
}
