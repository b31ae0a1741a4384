// Stand-in for Unity's player loop (Unity is not on this machine): the host drives it frame by frame
// through EngineHost; scripts get their messages by name through reflection, as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static TextWriter Output = Console.Out;
        public static event Action BeforeUpdate;
        public static int Generation { get; private set; }

        public static void Reset()
        {
            Engine.Objects.Clear(); Engine.s_Scripts.Clear(); Engine.s_Pending.Clear(); Engine.s_Destroys.Clear();
            Engine.s_Routines.Clear(); Engine.s_Invokes.Clear(); Engine.s_Loading = true;
            BeforeUpdate = null; Generation++;
            Time.Reset(); Input.Reset(); Application.Reset(); Engine.s_Hover = null; Engine.s_Pressed = null;
            Engine.s_FixedAccum = 0f;
        }
        static void EndScene()
        {
            if (!Engine.s_Loading) return;
            Engine.s_Loading = false;
            foreach (var mb in Engine.s_Scripts.ToArray()) Engine.Wake(mb);
        }
        public static void Frame()
        {
            EndScene();
            Time.BeginFrame();
            Input.BeginFrame();
            Engine.s_FixedAccum += Time.deltaTime;
            while (Engine.s_FixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f)
            {
                Engine.s_FixedAccum -= Time.fixedDeltaTime;
                Time.s_InFixed = true;
                Engine.RunStarts();
                Engine.Call("FixedUpdate");
                Physics.SimulateInternal(Time.fixedDeltaTime);
                Time.s_InFixed = false;
            }
            if (Engine.s_FixedAccum < 0f) Engine.s_FixedAccum = 0f;
            Engine.MouseEvents();
            BeforeUpdate?.Invoke();
            Engine.RunStarts();
            Engine.Call("Update");
            Engine.StepRoutines();
            Engine.RunInvokes();
            Engine.RunStarts();
            Engine.Call("LateUpdate");
            // Called once a frame with layer 0 on every started, enabled and active script whose
            // object has an Animator, whereas Unity calls it during animation only for layers with
            // IK Pass enabled, passing each layer's index.
            Engine.Call("OnAnimatorIK", typeof(Animator), 0);
            Engine.Call("OnPostRender", typeof(Camera));
            GUI.BeginFrame();
            // Called once a frame here, unlike Unity, which calls OnGUI several times a frame,
            // once per GUI event such as layout and repaint.
            Engine.Call("OnGUI");
            Engine.RunDestroys();
        }
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Log(string s) { Output.WriteLine(s); }
    }

    static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> s_Pending = new List<MonoBehaviour>();
        internal static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> s_Routines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        internal static bool s_Loading = true;
        internal static float s_FixedAccum;
        internal static GameObject s_Hover, s_Pressed;

        internal class InvokeEntry { public MonoBehaviour owner; public string name; public float due; public bool dead; }

        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (s_Methods.TryGetValue((t, name), out var m)) return m;
            for (var ty = t; ty != null && m == null; ty = ty.BaseType)
                foreach (var mi in ty.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { if (m == null || mi.GetParameters().Length < m.GetParameters().Length) m = mi; }
            s_Methods[(t, name)] = m;
            return m;
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator) && IsMessage(m.Name)) StartCoroutine(mb, e);
                return r;
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Report(ex); }
            return null;
        }
        static bool IsMessage(string n) { return n == "Start" || n.StartsWith("OnTrigger") || n.StartsWith("OnCollision") || n.StartsWith("OnMouse"); }
        internal static void Report(Exception ex) { EngineHost.Log(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace); }

        internal static void Send(GameObject go, string name, object arg)
        {
            if (Object.IsNull(go)) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
                var m = FindMethod(c.GetType(), name);
                if (m == null) continue;
                if (!mb.m_Awoken && go.activeInHierarchy && !s_Loading) Wake(mb);
                Invoke(mb, m, arg);
            }
        }

        internal static void Register(Component c)
        {
            c.OnAddedInternal();
            if (!(c is MonoBehaviour mb)) return;
            s_Scripts.Add(mb);
            if (!s_Loading && c.m_GameObject.activeInHierarchy) Wake(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                var a = FindMethod(mb.GetType(), "Awake");
                if (a != null) Invoke(mb, a, null);
            }
            if (mb.m_Enabled && !mb.m_EnabledOnce && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_EnabledOnce = true;
                var e = FindMethod(mb.GetType(), "OnEnable");
                if (e != null) Invoke(mb, e, null);
                if (!mb.m_Started) s_Pending.Add(mb);
            }
        }

        internal static void ActivationChanged(GameObject go, bool on)
        {
            if (s_Loading) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (on) { if (mb.m_GameObject.activeInHierarchy) Wake(mb); }
                else if (mb.m_EnabledOnce)
                {
                    mb.m_EnabledOnce = false;
                    var m = FindMethod(mb.GetType(), "OnDisable"); if (m != null) Invoke(mb, m, null);
                    s_Routines.RemoveAll(r => r.m_Owner == mb);
                }
            }
        }

        internal static void RunStarts()
        {
            while (s_Pending.Count > 0)
            {
                var list = s_Pending.ToArray(); s_Pending.Clear();
                foreach (var mb in list)
                {
                    if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                    mb.m_Started = true;
                    var m = FindMethod(mb.GetType(), "Start");
                    if (m != null) Invoke(mb, m, null);
                }
            }
        }

        internal static void Call(string name, Type on = null, object arg = null)
        {
            foreach (var mb in s_Scripts.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_Enabled || !mb.m_GameObject.activeInHierarchy) continue;
                var m = FindMethod(mb.GetType(), name);
                if (m != null && (on == null || mb.m_GameObject.GetComponent(on) != null)) Invoke(mb, m, arg);
            }
        }

        internal static void MouseEvents()
        {
            var cam = Camera.main;
            GameObject hit = null;
            if (cam != null)
            {
                RaycastHit h;
                if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out h, Mathf.Infinity, cam.cullingMask & ~4)) hit = h.collider.gameObject;
            }
            if (!ReferenceEquals(hit, s_Hover))
            {
                if (s_Hover != null) Send(s_Hover, "OnMouseExit", null);
                s_Hover = hit;
                if (hit != null) Send(hit, "OnMouseEnter", null);
            }
            if (s_Hover != null) Send(s_Hover, "OnMouseOver", null);
            if (Input.GetMouseButtonDown(0) && s_Hover != null) { s_Pressed = s_Hover; Send(s_Pressed, "OnMouseDown", null); }
            else if (Input.GetMouseButton(0) && s_Pressed != null) Send(s_Pressed, "OnMouseDrag", null);
            if (Input.GetMouseButtonUp(0) && s_Pressed != null)
            {
                var p = s_Pressed; s_Pressed = null;
                Send(p, "OnMouseUp", null);
                if (ReferenceEquals(p, s_Hover)) Send(p, "OnMouseUpAsButton", null);
            }
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine { m_Routine = routine, m_Owner = owner };
            s_Routines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.m_Routine.MoveNext()) { Finish(co); return; }
                var y = co.m_Routine.Current;
                if (y is WaitForSeconds w) co.m_Wait = Time.time + w.m_Seconds;
                else if (y is IEnumerator inner) co.m_Wait = StartCoroutine(co.m_Owner, inner);
                else co.m_Wait = y;
            }
            catch (Exception ex) { Report(ex); Finish(co); }
        }
        static void Finish(Coroutine co) { co.m_Done = true; s_Routines.Remove(co); }
        internal static void StepRoutines()
        {
            foreach (var co in s_Routines.ToArray())
            {
                if (co.m_Done || !s_Routines.Contains(co)) continue;
                if (co.m_Owner.m_Destroyed) { Finish(co); continue; }
                var w = co.m_Wait;
                if (w is float due ? Time.time >= due - 1e-5f : !(w is Coroutine inner) || inner.m_Done) Advance(co);
            }
        }

        // Invoke
        internal static void AddInvoke(MonoBehaviour owner, string name, float time)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time });
        }
        internal static void RunInvokes()
        {
            foreach (var e in s_Invokes.ToArray())
            {
                if (e.dead || e.owner.m_Destroyed) { e.dead = true; continue; }
                if (Time.time < e.due - 1e-5f) continue;
                e.dead = true;
                var m = FindMethod(e.owner.GetType(), e.name);
                if (m != null) Invoke(e.owner, m, null);
            }
            s_Invokes.RemoveAll(e => e.dead);
        }

        // Destroy
        internal static void ScheduleDestroy(Object o, float t)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }
        internal static void RunDestroys()
        {
            foreach (var kv in s_Destroys.ToArray())
            {
                if (kv.Value > Time.time + 1e-5f) continue;
                s_Destroys.Remove(kv);
                if (!kv.Key.m_Destroyed) DestroyNow(kv.Key);
            }
        }
        /// <summary>
        /// A Transform destroys its whole GameObject here, unlike Unity, which refuses to destroy a
        /// Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                var t = go.m_Transform;
                if ((object)t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
                DestroyTree(go);
            }
            else if (o is Transform) DestroyNow(((Component)o).m_GameObject);
            else if (o is Component c) DestroyComponent(c);
            else o.m_Destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            foreach (var ch in go.m_Transform.m_Children.ToArray()) DestroyTree(ch.m_GameObject);
            foreach (var c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            if (ReferenceEquals(s_Hover, go)) s_Hover = null;
            if (ReferenceEquals(s_Pressed, go)) s_Pressed = null;
            go.m_Transform.m_Destroyed = true;
            go.m_Destroyed = true;
            Objects.Remove(go);
        }
        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_EnabledOnce) { mb.m_EnabledOnce = false; var m = FindMethod(mb.GetType(), "OnDisable"); if (m != null) Invoke(mb, m, null); }
                if (mb.m_Awoken) { var m = FindMethod(mb.GetType(), "OnDestroy"); if (m != null) Invoke(mb, m, null); }
                s_Scripts.Remove(mb);
                s_Routines.RemoveAll(r => r.m_Owner == mb);
            }
            c.OnRemovedInternal();
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }
    }
}
