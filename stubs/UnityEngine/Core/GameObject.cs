// Stand-in for UnityEngine.GameObject (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal string m_Tag = "Untagged";
        internal int m_Layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null, true) { }
        internal GameObject(string name, Type transformType, bool register)
        {
            base.name = name;
            m_Transform = (Transform)Activator.CreateInstance(transformType ?? typeof(Transform), true);
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.Objects.Add(this);
        }

        public new string name { get { return base.name; } set { base.name = value; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public int layer { get { return m_Layer; } set { m_Layer = value; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_Transform; (object)t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf || t.m_GameObject.m_Destroyed) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now) Engine.ActivationChanged(this, now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == m_Transform.GetType()) return null;
                var nt = (Transform)Activator.CreateInstance(componentType, true);
                nt.m_GameObject = this;
                nt.m_LocalPosition = m_Transform.m_LocalPosition; nt.m_LocalRotation = m_Transform.m_LocalRotation; nt.m_LocalScale = m_Transform.m_LocalScale;
                nt.m_Parent = m_Transform.m_Parent;
                if ((object)nt.m_Parent != null) nt.m_Parent.m_Children[nt.m_Parent.m_Children.IndexOf(m_Transform)] = nt;
                foreach (var ch in m_Transform.m_Children) { ch.m_Parent = nt; nt.m_Children.Add(ch); }
                m_Components[m_Components.IndexOf(m_Transform)] = nt;
                m_Transform = nt;
                return nt;
            }
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour && componentType.Assembly != typeof(Object).Assembly) Clone.Defaults(c);
            Engine.Register(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) r.Add(t);
            return r.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var r = new List<T>();
            Collect(m_Transform, includeInactive, r);
            return r.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> r)
        {
            var go = t.m_GameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.m_Components) if (!c.m_Destroyed && c is T x) r.Add(x);
            foreach (var ch in t.m_Children) Collect(ch, includeInactive, r);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                var c = t.m_GameObject.GetComponent<T>();
                if (c != null && !(c is Object o && o == null)) return c;
            }
            return default(T);
        }

        /// <summary>
        /// The options are ignored and inactive objects still receive the call, unlike Unity, which
        /// skips inactive objects and logs an error under RequireReceiver when no method is found.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null); }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            if (rooted) name = name.Substring(1);
            int slash = name.IndexOf('/');
            string first = slash < 0 ? name : name.Substring(0, slash);
            string rest = slash < 0 ? null : name.Substring(slash + 1);
            foreach (var go in Engine.Objects)
            {
                if (go.m_Destroyed || go.m_Name != first || !go.activeInHierarchy) continue;
                if (rooted && (object)go.m_Transform.m_Parent != null) continue;
                if (rest == null) return go;
                var t = go.m_Transform.Find(rest);
                if ((object)t != null) return t.m_GameObject;
            }
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var r = new List<GameObject>();
            foreach (var go in Engine.Objects) if (!go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy) r.Add(go);
            return r.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            // Colliders differ from Unity's primitives: Plane and Quad get flat boxes instead of
            // mesh colliders, and Capsule and Cylinder get boxes instead of capsule colliders.
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Plane: go.AddComponent<BoxCollider>().size = new Vector3(10f, 0f, 10f); break;
                case PrimitiveType.Quad: go.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0f); break;
                case PrimitiveType.Capsule: case PrimitiveType.Cylinder: go.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f); break;
                default: go.AddComponent<BoxCollider>(); break;
            }
            return go;
        }
    }
}
