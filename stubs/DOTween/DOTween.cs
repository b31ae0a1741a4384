// Stand-in for DOTween (DG.Tweening), which is not served here: float tweens run by the engine
// stand-in's frame loop in scaled time with OutQuad easing; the start value is read when the tween starts.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    namespace Core
    {
        public delegate T DOGetter<out T>();
        public delegate void DOSetter<in T>(T pNewValue);
    }

    public class Tween
    {
        internal float m_Delay, m_Elapsed;
        internal bool m_Started, m_Done;
        internal virtual void Step(float dt) { }
    }

    public class Tweener : Tween
    {
        internal Core.DOGetter<float> m_Getter;
        internal Core.DOSetter<float> m_Setter;
        internal float m_From, m_To, m_Duration;

        internal override void Step(float dt)
        {
            m_Elapsed += dt;
            if (m_Elapsed < m_Delay) return;
            if (!m_Started) { m_Started = true; m_From = m_Getter(); }
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp01((m_Elapsed - m_Delay) / m_Duration);
            // The ease is fixed at OutQuad in this stub; OutQuad is also DOTween's default ease,
            // but real tweens can change it with SetEase.
            float e = -t * (t - 2f);
            m_Setter(m_From + (m_To - m_From) * e);
            if (t >= 1f) m_Done = true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = delay; return t; }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static int s_Generation = -1;

        public static Tweener To(Core.DOGetter<float> getter, Core.DOSetter<float> setter, float endValue, float duration)
        {
            if (s_Generation != EngineHost.Generation)
            {
                s_Generation = EngineHost.Generation;
                s_Tweens.Clear();
                EngineHost.BeforeUpdate += Update;
            }
            var t = new Tweener { m_Getter = getter, m_Setter = setter, m_To = endValue, m_Duration = duration };
            s_Tweens.Add(t);
            return t;
        }

        static void Update()
        {
            foreach (var t in s_Tweens.ToArray())
            {
                t.Step(Time.deltaTime);
                if (t.m_Done) s_Tweens.Remove(t);
            }
        }
    }
}
