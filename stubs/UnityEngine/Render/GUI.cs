// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, GUIContent, FontStyle, TextAnchor) and GL (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
        public Texture2D background { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyle() { normal = new GUIStyleState(); }
        public GUIStyle(GUIStyle other)
        {
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
            fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
            richText = other.richText; wordWrap = other.wordWrap; font = other.font; name = other.name;
        }
        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool richText { get; set; } = true;
        public bool wordWrap { get; set; }
        public Font font { get; set; }
    }

    public static class GUI
    {
        public struct DrawnItem
        {
            public string kind;
            public Rect position;
            public string text;
            public GUIStyle style;
            public override string ToString() { return kind + " " + position + " " + text; }
        }

        public static readonly List<DrawnItem> Drawn = new List<DrawnItem>();
        public static void BeginFrame() { Drawn.Clear(); }

        static void Record(string kind, Rect position, string text, GUIStyle style)
        {
            Drawn.Add(new DrawnItem { kind = kind, position = position, text = text, style = style == null ? null : new GUIStyle(style) });
        }

        public static void Label(Rect position, string text) { Record("Label", position, text, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }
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
