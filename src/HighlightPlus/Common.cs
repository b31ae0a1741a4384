using System;
using UnityEngine;

namespace HighlightPlus {
    // Declare events
    public delegate bool OnObjectHighlightStartEvent(GameObject obj);
    /// <summary>
    /// Only the start and renderer events return a bool; this one returns nothing.
    /// </summary>
    public delegate void OnObjectHighlightEndEvent(GameObject obj);
    public delegate bool OnRendererHighlightEvent(Renderer renderer);

    /// <summary>
    /// Serialized fields store these enums by position; add new entries at the end to keep saved
    /// values.
    /// </summary>
    public enum DetectionMethod {
        Stencil,
        CapsuleCast
    }

    public enum RayCastSource {
        MousePosition,
        CameraDirection
    }

    public enum GlowBlendMode {
        Additive,
        AlphaBlend
    }

    /// <summary>
    /// The parameters of each horizontal replication of the glow ring currently in use.
    /// </summary>
    [Serializable]
    public struct GlowPassData {
        /// <summary>
        /// Normalized offset indicating a ring on the glow texture. Starts in 0 (center of glow) and increases, each ring, until 1.0 (last ring).
        /// </summary>
        public float offset;
        /// <summary>
        /// Opacity of the ring on the glow texture.
        /// </summary>
        public float alpha;
        /// <summary>
        /// The color give by a specific brightness at the current ring.
        /// </summary>
        public Color color;
    }

    public enum QualityLevel {
        Fastest,
        High,
        Highest
    }

    public enum TargetOptions {
        Children,
        OnlyThisObject,
        RootToChildren,
        LayerInScene,
        LayerInChildren
    }

    public enum TriggerMode {
        ColliderEventsOnlyOnThisObject,
        RaycastOnThisObjectAndChildren
    }

    public enum SeeThroughMode {
        WhenHighlighted,
        AlwaysWhenOccluded,
        Never
    }

    public enum Visibility
    {
        Normal,
        AlwaysOnTop,
        OnlyWhenOccluded
    }

    /// <summary>
    /// Not marked Serializable, unlike GlowPassData, so Unity does not save it with a component.
    /// </summary>
    public struct MeshData {
        public Renderer renderer;
        public int subMeshCount;
    }

}
