/*
 * Test helpers that load a scene through Host.Build, feed it input lines in order, find objects by
 * path, and compare vectors; the assembly attribute makes xUnit run tests one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene as the example does and runs input lines against it.
public static class Scene
{
    public static void Load(string name) { Assert.True(Host.Build(name)); }
    public static void Run(params string[] lines) { foreach (var l in lines) Host.Run(l); }
    public static GameObject Get(string path) { var go = GameObject.Find(path); Assert.True(go != null, "no object " + path); return go; }
    public static void Near(Vector3 expected, Vector3 actual, float tol = 0.01f)
    {
        // Euclidean distance, not per-axis: with the default 0.01, expected (0,0,0) passes against
        // (0.005,0.005,0) (distance about 0.007).
        Assert.True(Vector3.Distance(expected, actual) <= tol, "expected " + Host.V(expected) + " got " + Host.V(actual));
    }
}
