// Stand-in for UnityEngine's Color (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public struct Color : IEquatable<Color>, IFormattable
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color blue => new Color(0f, 0f, 1f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);

        public override bool Equals(object other) => other is Color c && Equals(c);
        public bool Equals(Color other) => r == other.r && g == other.g && b == other.b && a == other.a;
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => ToString(null, null);
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format)) format = "F3";
            return "RGBA(" + Mathf.Fmt(r, format) + ", " + Mathf.Fmt(g, format) + ", " + Mathf.Fmt(b, format) + ", " + Mathf.Fmt(a, format) + ")";
        }
    }

    /// <summary>
    /// Unity's Color32 also has a four-byte constructor and implicit conversions to and from Color,
    /// but this stub has neither.
    /// </summary>
    public struct Color32 : IFormattable
    {
        public byte r, g, b, a;

        public override string ToString() => ToString(null, null);
        public string ToString(string format, IFormatProvider formatProvider) => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }
}
