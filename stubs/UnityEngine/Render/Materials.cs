// Stand-in for UnityEngine's Material, Shader, Texture2D, TextAsset and ScreenCapture (Unity is not on this machine).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        Shader() { }
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = ""; }
        public Material(Material source) { name = source.name; color = source.color; }

        public Color color { get; set; } = Color.white;
        public bool SetPass(int pass) { return true; }
    }

    // GUIStyleState.background takes one; the scripts only clear it.
    public sealed class Texture2D : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { name = ""; this.text = text ?? ""; }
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

        public static byte[] Encode(int w, int h)
        {
            w = Math.Max(1, w); h = Math.Max(1, h);
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    raw.WriteByte(0); raw.WriteByte(0); raw.WriteByte(0); raw.WriteByte(255);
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
        // Writes a blank (black) image of the screen's size.
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(filename, Png.Encode(Screen.width, Screen.height)); }
    }
}
