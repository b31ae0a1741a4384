// Stand-in for UnityEngine's Input, KeyCode, Time, Screen, Application, Debug and the SceneManagement namespace (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Prev = new HashSet<KeyCode>(), s_Next = new HashSet<KeyCode>(), s_Pressed = new HashSet<KeyCode>();
        static Vector3 s_Mouse, s_NextMouse, s_PrevMouse;
        static float s_NextScroll, s_Scroll;

        internal static void Reset()
        {
            s_Held.Clear(); s_Prev.Clear(); s_Next.Clear(); s_Pressed.Clear();
            s_Mouse = s_NextMouse = s_PrevMouse = Vector3.zero; s_Scroll = s_NextScroll = 0f;
        }
        internal static void BeginFrame()
        {
            s_Prev.Clear(); s_Prev.UnionWith(s_Held);
            s_Held.Clear(); s_Held.UnionWith(s_Next); s_Held.UnionWith(s_Pressed); s_Pressed.Clear();
            s_PrevMouse = s_Mouse; s_Mouse = s_NextMouse;
            s_Scroll = s_NextScroll; s_NextScroll = 0f;
        }

        // Host side: changes take effect at the start of the next frame; a key pressed and released before it is held for that frame.
        public static void SetKey(KeyCode key, bool down) { if (down) { s_Next.Add(key); s_Pressed.Add(key); } else s_Next.Remove(key); }
        public static void SetMousePosition(Vector3 p) { s_NextMouse = p; }
        // The pointer jumps there with no motion: the next frame's mouse axes read 0.
        public static void WarpMousePosition(Vector3 p) { s_NextMouse = s_Mouse = p; }
        public static void SetScroll(float v) { s_NextScroll = v; }

        /// <summary>
        /// Names outside this list and single letters or digits throw here, so some names Unity
        /// accepts, such as those of function or keypad keys, fail in this stub.
        /// </summary>
        public static KeyCode KeyFromName(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "space": return KeyCode.Space;
                case "return": case "enter": return KeyCode.Return;
                case "escape": return KeyCode.Escape;
                case "tab": return KeyCode.Tab;
                case "backspace": return KeyCode.Backspace;
                case "delete": return KeyCode.Delete;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
                case "left alt": return KeyCode.LeftAlt;
                case "right alt": return KeyCode.RightAlt;
                case "mouse 0": return KeyCode.Mouse0;
                case "mouse 1": return KeyCode.Mouse1;
                case "mouse 2": return KeyCode.Mouse2;
            }
            if (name.Length == 1)
            {
                char c = char.ToLowerInvariant(name[0]);
                if (c >= 'a' && c <= 'z') return KeyCode.A + (c - 'a');
                if (c >= '0' && c <= '9') return KeyCode.Alpha0 + (c - '0');
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Held.Contains(key) && !s_Prev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Held.Contains(key) && s_Prev.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return s_Mouse; } }

        /// <summary>
        /// Button names are fixed to these keyboard and mouse keys with no joystick bindings,
        /// unlike Unity, which reads them from the project's Input Manager settings.
        /// </summary>
        static bool Button(string name, Func<KeyCode, bool> f)
        {
            switch (name)
            {
                case "Fire1": return f(KeyCode.LeftControl) || f(KeyCode.Mouse0);
                case "Fire2": return f(KeyCode.LeftAlt) || f(KeyCode.Mouse1);
                case "Fire3": return f(KeyCode.LeftShift) || f(KeyCode.Mouse2);
                case "Jump": return f(KeyCode.Space);
                case "Submit": return f(KeyCode.Return);
                case "Cancel": return f(KeyCode.Escape);
            }
            throw new ArgumentException("Input Button " + name + " is not setup.");
        }
        public static bool GetButton(string name) { return Button(name, GetKey); }
        public static bool GetButtonDown(string name) { return Button(name, GetKeyDown); }
        public static bool GetButtonUp(string name) { return Button(name, GetKeyUp); }

        public static float GetAxisRaw(string name)
        {
            switch (name)
            {
                case "Horizontal": return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
                case "Vertical": return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
                case "Mouse X": return (s_Mouse.x - s_PrevMouse.x) * 0.1f;
                case "Mouse Y": return (s_Mouse.y - s_PrevMouse.y) * 0.1f;
                case "Mouse ScrollWheel": return s_Scroll;
            }
            throw new ArgumentException("Input Axis " + name + " is not setup.");
        }
        /// <summary>
        /// Returns the raw value, unlike Unity, whose GetAxis smooths keyboard axes over several
        /// frames.
        /// </summary>
        public static float GetAxis(string name) { return GetAxisRaw(name); }
    }

    public static class Time
    {
        internal static bool s_InFixed;
        static float s_Time, s_Unscaled, s_Delta, s_Level, s_Scale = 1f, s_Fixed = 0.02f;
        static int s_Frames;
        internal static void Reset() { s_Time = s_Unscaled = s_Delta = s_Level = 0f; s_Scale = 1f; s_Fixed = 0.02f; s_Frames = 0; s_InFixed = false; }
        internal static void BeginFrame()
        {
            // Every frame lasts a fixed 0.02 seconds times timeScale, unlike Unity, where
            // deltaTime measures the real frame time.
            s_Delta = 0.02f * s_Scale; s_Time += s_Delta; s_Level += s_Delta; s_Unscaled += 0.02f; s_Frames++;
        }
        public static float deltaTime { get { return s_InFixed ? s_Fixed : s_Delta; } }
        public static float fixedDeltaTime { get { return s_Fixed; } }
        public static float time { get { return s_Time; } }
        public static float unscaledTime { get { return s_Unscaled; } }
        public static float unscaledDeltaTime { get { return 0.02f; } }
        public static float timeSinceLevelLoad { get { return s_Level; } }
        public static float timeScale { get { return s_Scale; } set { s_Scale = value < 0f ? 0f : value; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080, unlike Unity, which reports the actual window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Application
    {
        public static bool QuitCalled { get; private set; }
        internal static void Reset() { QuitCalled = false; targetFrameRate = -1; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Only records the call and logs it, unlike Unity, which closes the built player.
        /// </summary>
        public static void Quit() { QuitCalled = true; EngineHost.Log("Application.Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Logged as a plain message, unlike Unity, which logs it at error level.
        /// </summary>
        public static void LogError(object message) { Log(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and call none of its members.
    public static class SceneManager { }
}
