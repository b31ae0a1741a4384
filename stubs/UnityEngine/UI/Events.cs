// Stand-in for UnityEngine.Events' UnityEvent and UnityAction (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        internal UnityEventBase CloneInternal()
        {
            var c = (UnityEventBase)MemberwiseClone();
            c.calls = new List<Delegate>(calls);
            return c;
        }

        internal static T CloneOf<T>(T e) where T : UnityEventBase { return e == null ? null : (T)e.CloneInternal(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        /// <summary>
        /// Calls only listeners added with AddListener; Unity also calls the persistent listeners
        /// set in the Inspector.
        /// </summary>
        public void Invoke()
        {
            foreach (var d in calls.ToArray()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0)
        {
            foreach (var d in calls.ToArray()) ((UnityAction<T0>)d)(arg0);
        }
    }
}
