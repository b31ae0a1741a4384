/*
 * Colours each mesh vertex separately every frame with the same pulsing channels, phased by that
 * vertex's distance from the mesh's local origin.
 */
using UnityEngine;

public class ColorChangerVertex: MonoBehaviour {

    private Mesh mesh;
    private Color[] meshColors;

    void Start() {
        mesh = GetComponent<MeshFilter>().mesh;
        meshColors = new Color[mesh.vertices.Length];
    }

    void Update() {
        for (int i = 0; i < meshColors.Length; i++) {
            // These are local coordinates, so the pattern moves with the object rather than
            // changing with its world position.
            float p = mesh.vertices[i].magnitude;
            float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + p));
            float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * .45f + p));
            float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 1.2f + p));
            meshColors[i] = new Color(r, g, b);
        }
        mesh.colors = meshColors;
    }
}
