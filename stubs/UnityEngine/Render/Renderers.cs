// Stand-in for UnityEngine's Renderer, MeshRenderer, LineRenderer, MeshFilter and Mesh (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal Material _shared, _owned;

        public Material sharedMaterial { get { return _shared; } set { _shared = value; } }

        // The renderer's own copy: the first read copies the shared material (a default one if none), as Unity does.
        public Material material
        {
            get
            {
                if (_shared == null || !ReferenceEquals(_shared, _owned))
                {
                    var inst = _shared != null ? new Material(_shared) : new Material(Shader.Find("Standard")) { name = "Default-Material" };
                    inst.name += " (Instance)";
                    _shared = _owned = inst;
                }
                return _shared;
            }
            set { _shared = value; }
        }

        internal override void OnClonedInternal(Component source) { _owned = null; }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        internal Vector3[] _positions = { Vector3.zero, new Vector3(0, 0, 1) };

        public int positionCount
        {
            get { return _positions.Length; }
            set { var p = new Vector3[Math.Max(0, value)]; Array.Copy(_positions, p, Math.Min(p.Length, _positions.Length)); _positions = p; }
        }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= _positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            _positions[index] = position;
        }
        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= _positions.Length) { Debug.LogError("LineRenderer.GetPosition index out of bounds!"); return Vector3.zero; }
            return _positions[index];
        }
        public void SetPositions(Vector3[] positions)
        {
            if (positions == null) return;
            Array.Copy(positions, _positions, Math.Min(positions.Length, _positions.Length));
        }

        internal override void OnClonedInternal(Component source)
        {
            base.OnClonedInternal(source);
            _positions = (Vector3[])_positions.Clone();
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0];
        Color[] _colors = new Color[0];

        public Mesh() { name = ""; }
        internal Mesh(Mesh src)
        {
            name = src.name;
            _vertices = (Vector3[])src._vertices.Clone();
            _colors = (Color[])src._colors.Clone();
        }

        public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        /// <summary>
        /// Takes an array of any length, unlike Unity, which logs an error and ignores a colors
        /// array whose length differs from the vertex count.
        /// </summary>
        public Color[] colors { get { return (Color[])_colors.Clone(); } set { _colors = value == null ? new Color[0] : (Color[])value.Clone(); } }
    }

    public sealed class MeshFilter : Component
    {
        internal Mesh _sharedMesh;
        internal Mesh _owned;

        public Mesh sharedMesh { get { return _sharedMesh; } set { _sharedMesh = value; } }
        public Mesh mesh
        {
            get
            {
                if (_sharedMesh != null && ReferenceEquals(_sharedMesh, _owned)) return _sharedMesh;
                var m = _sharedMesh != null ? new Mesh(_sharedMesh) { name = _sharedMesh.name + " Instance" } : new Mesh();
                _sharedMesh = _owned = m;
                return m;
            }
        }

        internal override void OnClonedInternal(Component source) { _owned = null; }
    }
}
