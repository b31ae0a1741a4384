// Stand-in for UnityEngine's Light, ReflectionProbe, DepthTextureMode and the UnityEngine.Rendering namespace (Unity is not on this machine).
using System;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    // The scripts import this namespace and call none of its members.
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public sealed class Light : Behaviour
    {
        internal Color _color = Color.white;

        public Color color { get { return _color; } set { _color = value; } }
    }

    public sealed class ReflectionProbe : Behaviour
    {
        internal int _renders;

        public int RenderProbe() { return ++_renders; }
        public int renderCountInternal { get { return _renders; } }
    }
}
