// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUIStyleState) and GL (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public static class GUI
    {
        public struct DrawnItem
        {
            public string text;
        }

        // The labels drawn this frame, for the host to read; the frame loop clears it before OnGUI.
        public static readonly List<DrawnItem> Drawn = new List<DrawnItem>();
        public static void BeginFrame() { Drawn.Clear(); }

        public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add(new DrawnItem { text = text }); }
    }

    public sealed class GL
    {
        public const int QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadPixelMatrix() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
    }
}
