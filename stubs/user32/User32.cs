// Stand-in for user32.dll's keybd_event: the native library built from user32.c (named user32.dll.so so that
// [DllImport("user32.dll")] finds it on Linux) calls back here, and the key goes to the engine stand-in's Input.
using System.Runtime.InteropServices;
using UnityEngine;

public static class User32
{
    delegate void KeyEvent(byte vk, int up);
    static readonly KeyEvent Handler = (vk, up) => Input.SetKey(Key(vk), up == 0);

    [DllImport("user32.dll", EntryPoint = "user32_set_handler")]
    static extern void SetHandler(KeyEvent f);

    // Registers the handler; the host calls it when it builds a scene that sends keys through keybd_event.
    public static void Hook() { SetHandler(Handler); }

    // Virtual-key codes: letters are 0x41..0x5A; Return, Escape, Space, Tab, Backspace and the digits share KeyCode's values.
    static KeyCode Key(byte vk) { return vk >= 0x41 && vk <= 0x5A ? KeyCode.A + (vk - 0x41) : (KeyCode)vk; }
}
