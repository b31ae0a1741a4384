// Stand-in for UnityEngine's Material, Shader, Texture, Texture2D, RenderTexture, Sprite, Font and TextAsset (Unity is not on this machine).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_found = new Dictionary<string, Shader>();
        Shader() { }
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            if (!s_found.TryGetValue(name, out s)) { s = new Shader { name = name }; s_found[name] = s; }
            return s;
        }
    }

    public class Material : Object
    {
        internal Shader _shader;
        internal Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        internal Dictionary<string, float> _floats = new Dictionary<string, float>();
        internal Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        internal int _renderQueue = -1;

        public Material(Shader shader)
        {
            _shader = shader;
            name = "";
            _colors["_Color"] = Color.white;
        }

        public Material(Material source)
        {
            _shader = source._shader;
            name = source.name;
            _colors = new Dictionary<string, Color>(source._colors);
            _floats = new Dictionary<string, float>(source._floats);
            _textures = new Dictionary<string, Texture>(source._textures);
            _renderQueue = source._renderQueue;
        }

        public Shader shader { get { return _shader; } set { _shader = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string name, Color value) { _colors[name] = value; }
        public Color GetColor(string name) { Color c; return _colors.TryGetValue(name, out c) ? c : default(Color); }
        public void SetFloat(string name, float value) { _floats[name] = value; }
        public float GetFloat(string name) { float f; return _floats.TryGetValue(name, out f) ? f : 0f; }
        public bool SetPass(int pass) { return true; }
    }

    public class Texture : Object
    {
        internal int _width, _height;
        public virtual int width { get { return _width; } set { _width = value; } }
        public virtual int height { get { return _height; } set { _height = value; } }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14, RGBAFloat = 20 }

    public sealed class Texture2D : Texture
    {
        Color[] _pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            name = "";
            _width = width; _height = height;
            format = textureFormat;
            _pixels = new Color[Math.Max(0, width * height)];
            for (int i = 0; i < _pixels.Length; i++) _pixels[i] = new Color(0.804f, 0.804f, 0.804f, 0.804f);
        }

        public TextureFormat format { get; private set; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < _width && y < _height) _pixels[y * _width + x] = color; }
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, Color.black);
        }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { name = ""; _width = width; _height = height; this.depth = depth; }
        public bool Create() { return true; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = "" }; }
    }

    public sealed class Font : Object
    {
        public Font() { name = ""; }
        public Font(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { name = ""; _bytes = Encoding.UTF8.GetBytes(text ?? ""); this.text = text ?? ""; }
        public string text { get; }
        public override string ToString() { return text; }
    }

    internal static class Png
    {
        static readonly uint[] s_crc = MakeCrc();
        static uint[] MakeCrc()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
            return t;
        }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[4]; WriteBE(head, 0, (uint)data.Length); s.Write(head, 0, 4);
            var td = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, td, 0);
            Array.Copy(data, 0, td, 4, data.Length);
            s.Write(td, 0, td.Length);
            uint c = 0xFFFFFFFFu;
            foreach (var b in td) c = s_crc[(c ^ b) & 0xFF] ^ (c >> 8);
            WriteBE(head, 0, c ^ 0xFFFFFFFFu); s.Write(head, 0, 4);
        }
        static void WriteBE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static byte B(float f) { return (byte)Math.Clamp((int)Math.Round(f * 255f), 0, 255); }

        public static byte[] Encode(int w, int h, Color[] pixels)
        {
            w = Math.Max(1, w); h = Math.Max(1, h);
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    int i = y * w + x;
                    Color c = pixels != null && i < pixels.Length ? pixels[i] : new Color(0, 0, 0, 1);
                    raw.WriteByte(B(c.r)); raw.WriteByte(B(c.g)); raw.WriteByte(B(c.b)); raw.WriteByte(B(c.a));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)w); WriteBE(ihdr, 4, (uint)h);
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(ms, "IHDR", ihdr);
            Chunk(ms, "IDAT", z.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int k = Math.Max(1, superSize);
            File.WriteAllBytes(filename, Png.Encode(Screen.width * k, Screen.height * k, null));
        }
    }
}
