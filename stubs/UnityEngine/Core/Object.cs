// Stand-in for UnityEngine.Object and the inspector attributes (Unity is not on this machine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        internal string m_Name = "";
        static int s_NextId;
        readonly int m_Id = ++s_NextId;

        public string name
        {
            get { return this is Component c && (object)c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set { if (this is Component c && (object)c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        public int GetInstanceID() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && IsNull(this)); }
        public override int GetHashCode() { return m_Id; }

        internal static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
        /// <summary>
        /// The body is empty, so nothing is marked or kept here, whereas Unity keeps the target
        /// alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var a = FindObjectsOfType(typeof(T)); var r = new T[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = (T)a[i];
            return r;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (var go in Engine.Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { r.Add(go); continue; }
                foreach (var c in go.m_Components)
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed && (!(c is Behaviour b) || b.enabled)) r.Add(c);
            }
            return r.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone.Copy(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone.Copy(original, parent, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone.Copy(original, null, position, rotation); }
    }

    static class Clone
    {
        internal static Object Copy(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            // An Object that is neither a GameObject nor a Component is returned as the same
            // instance here, whereas Unity's Instantiate makes a new copy, for example of a
            // ScriptableObject.
            if (IsPlain(original)) return original;
            GameObject src = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = Make(src, map);
            var created = new List<Component>();
            Fill(src, map, created);
            var t = copy.transform;
            if (parent != null) t.SetParent(parent, false);
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            else if (parent == null) { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            copy.name = src.name + "(Clone)";
            foreach (var c in created) Engine.Register(c);
            return map.TryGetValue(original, out var r) ? (Object)r : copy;
        }

        static bool IsPlain(Object o) { return !(o is GameObject) && !(o is Component); }

        static GameObject Make(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform.GetType() == typeof(Transform) ? null : src.transform.GetType(), false);
            go.m_ActiveSelf = src.m_ActiveSelf; go.m_Tag = src.m_Tag; go.m_Layer = src.m_Layer;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = go; go.m_Components.Add(nc); map[c] = nc;
            }
            foreach (Transform ch in src.transform.m_Children.ToArray())
            {
                if (ch.gameObject.m_Destroyed) continue;
                var cc = Make(ch.gameObject, map);
                cc.transform.m_Parent = go.transform; go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        static void Fill(GameObject src, Dictionary<object, object> map, List<Component> created)
        {
            var go = (GameObject)map[src];
            foreach (var c in src.m_Components)
            {
                if (!map.TryGetValue(c, out var o)) continue;
                var nc = (Component)o;
                if (c is Transform)
                {
                    for (var ty = c.GetType(); ty != typeof(Transform); ty = ty.BaseType)
                        foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(nc, Remap(f.GetValue(c), map));
                    continue;
                }
                if (c is MonoBehaviour && c.GetType().Assembly != typeof(Object).Assembly)
                {
                    ((Behaviour)nc).m_Enabled = ((Behaviour)c).m_Enabled;
                    foreach (var f in Serialized(c.GetType())) f.SetValue(nc, DeepCopy(f.GetValue(c), f.FieldType, map));
                }
                else
                {
                    for (var ty = c.GetType(); ty != typeof(Component) && ty != null; ty = ty.BaseType)
                        foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(nc, Remap(f.GetValue(c), map));
                    nc.OnClonedInternal(c);
                }
                created.Add(nc);
            }
            foreach (Transform ch in src.transform.m_Children)
                if (!ch.gameObject.m_Destroyed) Fill(ch.gameObject, map, created);
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            return v != null && map.TryGetValue(v, out var r) ? r : v;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        internal static List<FieldInfo> Serialized(Type type)
        {
            if (s_Fields.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (var ty = type; ty != null && ty != typeof(MonoBehaviour) && ty != typeof(object); ty = ty.BaseType)
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!SerializableType(f.FieldType)) continue;
                    list.Add(f);
                }
            s_Fields[type] = list;
            return list;
        }

        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsSerializable;
            if (t.IsGenericType || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null;
        }

        static object DeepCopy(object v, Type t, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) return Remap(v, map);
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(DeepCopy(a.GetValue(i), t.GetElementType(), map), i);
                return na;
            }
            if (v is IList l && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                var et = t.GetGenericArguments()[0];
                foreach (var e in l) nl.Add(DeepCopy(e, et, map));
                return nl;
            }
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
            var copy = t.IsValueType ? v : Activator.CreateInstance(t);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsNotSerialized && SerializableType(f.FieldType))
                    f.SetValue(copy, DeepCopy(f.GetValue(v), f.FieldType, map));
            return copy;
        }

        internal static void Defaults(Component c)
        {
            foreach (var f in Serialized(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// Unity's RequireComponent also has constructors that take two or three types, stored in
    /// m_Type1 and m_Type2, but this stub accepts only one type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    /// <summary>
    /// Unity's SpaceAttribute also takes a height argument and derives from PropertyAttribute, but
    /// this stub has only the parameterless form and derives from Attribute directly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } }
    /// <summary>
    /// Unity's TextAreaAttribute also accepts minimum and maximum line counts and derives from
    /// PropertyAttribute, but only the parameterless form exists here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } }
}
