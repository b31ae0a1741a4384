// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour (Unity is not on this machine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        internal virtual void OnAddedInternal() { }
        internal virtual void OnRemovedInternal() { }
        internal virtual void OnClonedInternal(Component source) { }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        /// <summary>
        /// Read-only in this stub, unlike Unity, where setting enabled calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get { return m_Enabled; } }
        public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator m_Routine;
        internal MonoBehaviour m_Owner;
        internal object m_Wait;
        internal bool m_Done;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnabledOnce;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }
}
