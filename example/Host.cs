/*
 * Turns text lines into engine input and printed state. Build finds a scene class by name through
 * reflection, resets EngineHost, clears Verbs, lets the scene's static Build create its objects
 * and register extra verbs, then runs one frame; Run must only be called after that. Run splits
 * each line into a verb and the rest. Built-in verbs set Input or UI values and advance frames,
 * and any other verb is looked up in Verbs. F, N and V read and print numbers in the invariant
 * culture, so output does not depend on the machine's locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Plays the host's part for the scenes: runs the input lines of the README's table against the engine stand-in.
public static class Host
{
    /// <summary>
    /// Extra verbs keyed by the line's first word, each given the rest of the line; cleared on
    /// every Build before the new scene adds its own.
    /// </summary>
    public static readonly Dictionary<string, Action<string>> Verbs = new Dictionary<string, Action<string>>();

    // Builds a scene through the class NAMEScene (e.g. BoardScene) in the namespace Scenes.
    public static bool Build(string scene)
    {
        // "board" becomes Scenes.BoardScene and "hex" becomes Scenes.HexScene; the name needs at
        // least one character.
        var type = typeof(Host).Assembly.GetType("Scenes." + char.ToUpperInvariant(scene[0]) + scene.Substring(1) + "Scene");
        if (type == null) return false;
        EngineHost.Reset();
        Verbs.Clear();
        type.GetMethod("Build").Invoke(null, null);
        EngineHost.Frame(); // the scene's first frame: Awake, OnEnable and Start run
        return true;
    }

    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        int sp = line.IndexOf(' ');
        // "mouse 100 200" gives verb "mouse" and rest "100 200"; a line without a space is all
        // verb, with an empty rest.
        string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        switch (verb)
        {
            case "frames": EngineHost.Frames(int.Parse(rest)); break;
            // Press and release each get their own frame, so scripts see the key held in one frame
            // and released in the next; down and up split this across two lines.
            case "key": Input.SetKey(Key(rest), true); EngineHost.Frame(); Input.SetKey(Key(rest), false); EngineHost.Frame(); break;
            case "down": Input.SetKey(Key(rest), true); EngineHost.Frame(); break;
            case "up": Input.SetKey(Key(rest), false); EngineHost.Frame(); break;
            case "mouse":
                var p = rest.Split(' ');
                Input.SetMousePosition(new Vector3(F(p[0]), F(p[1]), 0f)); EngineHost.Frame(); break;
            case "click": Click(rest, 0); break;
            case "rclick": Click(rest, 1); break;
            case "type":
                int s2 = rest.IndexOf(' ');
                // Without text after the name the field is set to the empty string; a missing
                // object only prints Find's message, and a frame still runs.
                var field = Find(s2 < 0 ? rest : rest.Substring(0, s2))?.GetComponent<InputField>();
                // The EventSystem runs the field's listeners; an exception there is printed and play goes on, as in Unity.
                try { if (field != null) field.text = s2 < 0 ? "" : rest.Substring(s2 + 1); }
                catch (Exception ex) { Console.WriteLine(ex.GetType().Name + ": " + ex.Message); }
                EngineHost.Frame();
                break;
            case "show": Show(rest); break;
            case "labels": foreach (var l in GUI.Drawn) Console.WriteLine("label " + l.text.Replace("\n", " | ")); break;
            case "slide":
                var sl = rest.Split(' ');
                var slider = Find(sl[0])?.GetComponent<Slider>();
                if (slider != null) slider.value = F(sl[1]);
                EngineHost.Frame();
                break;
            case "scroll": Input.SetScroll(F(rest)); EngineHost.Frame(); break;
            case "drag":
                // drag NAME X Y: the EventSystem drags a UI object from its screen point to (X, Y), a frame a step.
                var d = rest.Split(' ');
                var dragged = Find(d[0]);
                if (dragged == null) break;
                Vector2 from = ScreenPoint(dragged);
                // Ten steps, each moving the pointer and running a frame, then one more frame
                // after the drop.
                EventSystemHost.Drag(dragged, from, new Vector2(F(d[1]), F(d[2])), 10, q => { Input.SetMousePosition(q); EngineHost.Frame(); });
                EngineHost.Frame();
                break;
            default:
                if (Verbs.TryGetValue(verb, out var act)) act(rest);
                else Console.WriteLine("unknown line: " + line);
                break;
        }
    }

    public static KeyCode Key(string name)
    {
        // The digit test matters because Enum.TryParse also accepts numbers, so "1" would become
        // KeyCode value 1 instead of the key that Input.KeyFromName names; letters match KeyCode
        // names in any case.
        if (Enum.TryParse(name, true, out KeyCode k) && !char.IsDigit(name[0])) return k;
        return Input.KeyFromName(name);
    }

    public static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Values nearer zero than 0.0005 print as 0, so no "-0" appears; others print with at most
    /// three decimals: 1.23456 gives "1.235", 2 gives "2".
    /// </summary>
    public static string N(float v) { return (Math.Abs(v) < 0.0005f ? 0f : v).ToString("0.###", CultureInfo.InvariantCulture); }
    public static string V(Vector3 v) { return "(" + N(v.x) + "," + N(v.y) + "," + N(v.z) + ")"; }

    public static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no object " + name);
        return go;
    }

    // The object's screen point: its collider's centre (or position) through the main camera.
    public static Vector3 ScreenPoint(GameObject go)
    {
        // A UI object without a collider already has a screen-space position, so it skips the
        // camera.
        if (go.GetComponent<RectTransform>() != null && go.GetComponent<Collider>() == null) return go.transform.position;
        var c = go.GetComponent<Collider>();
        var p = c != null ? c.bounds.center : go.transform.position;
        var s = Camera.main.WorldToScreenPoint(p);
        return new Vector3(s.x, s.y, 0f);
    }

    static void Click(string name, int button)
    {
        var go = Find(name);
        if (go == null) return;
        // UI objects without a collider go through the EventSystem; other objects get the pointer
        // warped onto them and a click with Mouse0 + button (so 1 gives Mouse1), pressed for one
        // frame and released in the next.
        if (go.GetComponent<Collider>() == null && go.GetComponent<RectTransform>() != null)
        {
            EventSystemHost.Click(go, button == 0 ? PointerEventData.InputButton.Left : PointerEventData.InputButton.Right);
            EngineHost.Frame();
            return;
        }
        Input.WarpMousePosition(ScreenPoint(go));
        Input.SetKey(KeyCode.Mouse0 + button, true); EngineHost.Frame();
        Input.SetKey(KeyCode.Mouse0 + button, false); EngineHost.Frame();
    }

    public static string Describe(GameObject go)
    {
        var t = go.transform;
        string s = go.name + " active=" + go.activeInHierarchy + " pos=" + V(t.position) + " euler=" + V(t.eulerAngles);
        var field = go.GetComponent<InputField>();
        var text = go.GetComponent<Text>();
        // An InputField's text wins over a Text on the same object.
        if (field != null) s += " text=\"" + field.text + "\"";
        else if (text != null) s += " text=\"" + text.text + "\"";
        return s;
    }

    static void Show(string name)
    {
        var go = GameObject.Find(name);
        Console.WriteLine(go == null ? "no object " + name : Describe(go));
    }
}
