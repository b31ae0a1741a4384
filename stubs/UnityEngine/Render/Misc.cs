// Stand-in for UnityEngine's Light, ReflectionProbe, DepthTextureMode, CameraClearFlags and the UnityEngine.Rendering enums (Unity is not on this machine).
using System;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
    public enum ReflectionProbeMode { Baked = 0, Realtime = 1, Custom = 2 }
    public enum ReflectionProbeRefreshMode { OnAwake = 0, EveryFrame = 1, ViaScripting = 2 }
}

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

    public sealed class Light : Behaviour
    {
        internal Color _color = Color.white;
        internal float _intensity = 1f, _range = 10f, _spotAngle = 30f;
        internal LightType _type = LightType.Point;

        public Color color { get { return _color; } set { _color = value; } }
        public float intensity { get { return _intensity; } set { _intensity = value; } }
        public float range { get { return _range; } set { _range = value; } }
        public float spotAngle { get { return _spotAngle; } set { _spotAngle = value; } }
        public LightType type { get { return _type; } set { _type = value; } }
    }

    public sealed class ReflectionProbe : Behaviour
    {
        internal ReflectionProbeMode _mode = ReflectionProbeMode.Baked;
        internal ReflectionProbeRefreshMode _refreshMode = ReflectionProbeRefreshMode.OnAwake;
        internal int _renders;

        public ReflectionProbeMode mode { get { return _mode; } set { _mode = value; } }
        public ReflectionProbeRefreshMode refreshMode { get { return _refreshMode; } set { _refreshMode = value; } }
        public int RenderProbe() { return RenderProbe(null); }
        public int RenderProbe(RenderTexture targetTexture) { return ++_renders; }
        public bool IsFinishedRendering(int renderId) { return true; }
        public int renderCountInternal { get { return _renders; } }
    }
}
