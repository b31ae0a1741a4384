using System;
using UnityEngine;

// Small helpers for the scene builders: they make the objects a scene's scripts look up.
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, Vector3? pos = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (pos.HasValue) go.transform.position = pos.Value;
        return go;
    }

    // A UI object: an object with a RectTransform (the Canvas too).
    public static GameObject Ui(string name, Transform parent = null, Vector3? pos = null)
    {
        var go = Obj(name, parent, pos);
        go.AddComponent<RectTransform>();
        return go;
    }

    public static GameObject Prim(PrimitiveType type, string name, Transform parent = null, Vector3? pos = null, Vector3? scale = null)
    {
        var go = GameObject.CreatePrimitive(type);
        go.name = name;
        if (parent != null) go.transform.SetParent(parent, false);
        if (pos.HasValue) go.transform.position = pos.Value;
        if (scale.HasValue) go.transform.localScale = scale.Value;
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
    {
        var c = go.AddComponent<T>();
        init?.Invoke(c);
        return c;
    }

    // Adds the script whose class has this name (the scene's tiles carry classes named like the tile).
    public static Component AddNamed(GameObject go, string className)
    {
        var t = typeof(weizload).Assembly.GetType(className);
        return t == null ? null : go.AddComponent(t);
    }

    public static Camera MainCamera(Vector3 pos, Vector3 euler)
    {
        var go = Obj("Main Camera", null, pos);
        go.tag = "MainCamera";
        go.transform.eulerAngles = euler;
        return go.AddComponent<Camera>();
    }
}
