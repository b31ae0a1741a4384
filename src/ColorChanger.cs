/*
 * Paints all vertices of this object's mesh one shared colour each frame, each channel pulsing at
 * its own rate and phased by distance from the world origin.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {
    private Mesh mesh;
    private Color[] meshColors;

    void Start() {
        mesh = GetComponent<MeshFilter>().mesh;
        meshColors = new Color[mesh.vertices.Length];
    }

    void Update() {
        float p = transform.position.magnitude/3;
        // The absolute value of a sine keeps each channel between 0 and 1.
        float r = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + p));
        float g = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * .45f + p));
        float b = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad * 1.2f + p));
        Color color = new Color(r, g, b);
        for (int i = 0; i < meshColors.Length; i++) {
            meshColors[i] = color;
        }
        mesh.colors = meshColors;
    }
}
