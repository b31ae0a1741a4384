// Stand-in for UnityEngine's Material, Shader, Texture2D, TextAsset and ScreenCapture (Unity is not on this machine).
using System.IO;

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

    public static class ScreenCapture
    {
        // Writes a blank placeholder: a 1x1 black PNG.
        static readonly byte[] s_blank =
        {
            137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0, 58, 126, 155, 85,
            0, 0, 0, 10, 73, 68, 65, 84, 120, 156, 99, 96, 0, 0, 0, 2, 0, 1, 72, 175, 164, 113, 0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130
        };
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(filename, s_blank); }
    }
}
