// Stand-in for the Unity engine's meshes and renderers: Mesh keeps its data (the arrays it hands
// out are copies, as in Unity), MeshFilter and Renderer hand out per-object copies of a shared mesh
// or material on first use of .mesh / .material. Nothing is drawn.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        Color[] m_Colors = new Color[0];
        int[] m_Triangles = new int[0];

        public Vector3[] vertices { get => (Vector3[])m_Vertices.Clone(); set => m_Vertices = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])m_Normals.Clone(); set => m_Normals = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])m_Uv.Clone(); set => m_Uv = (Vector2[])value.Clone(); }
        public Color[] colors { get => (Color[])m_Colors.Clone(); set => m_Colors = (Color[])value.Clone(); }
        /// <summary>Setting the triangles recalculates the bounds, as in Unity.</summary>
        public int[] triangles { get => (int[])m_Triangles.Clone(); set { m_Triangles = (int[])value.Clone(); RecalculateBounds(); } }
        public Bounds bounds { get; set; }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (var v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }

        /// <summary>Each vertex gets the normalised sum of its triangles' area-weighted normals.</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                var face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                n[a] += face; n[b] += face; n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_Normals = n;
        }

        internal override Object CloneObject()
        {
            var c = (Mesh)base.CloneObject();
            c.m_Vertices = vertices; c.m_Normals = normals; c.m_Uv = uv; c.m_Colors = colors; c.m_Triangles = triangles;
            return c;
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        [NonSerialized] bool m_Owned;

        public Mesh sharedMesh { get => m_Mesh; set { m_Mesh = value; m_Owned = false; } }

        /// <summary>This filter's own mesh: a copy of the shared one made on first use (a new mesh when none).</summary>
        public Mesh mesh
        {
            get
            {
                if (!m_Owned)
                {
                    m_Mesh = m_Mesh != null ? Instantiate(m_Mesh) : new Mesh();
                    m_Owned = true;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; m_Owned = true; }
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        [NonSerialized] bool m_Owned;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        public Material sharedMaterial { get => m_Material; set { m_Material = value; m_Owned = false; } }

        /// <summary>This renderer's own material: a copy of the shared one made on first use.</summary>
        public Material material
        {
            get
            {
                if (!m_Owned && m_Material != null)
                {
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
                    m_Owned = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_Owned = true; }
        }

        /// <summary>The world-space box around the mesh of the MeshFilter beside it; a point at the position without one.</summary>
        public Bounds bounds
        {
            get
            {
                var filter = GetComponent<MeshFilter>();
                if (filter == null || filter.sharedMesh == null) return new Bounds(transform.position, Vector3.zero);
                Bounds local = filter.sharedMesh.bounds;
                var world = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(new Vector3(
                        (i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z)));
                return world;
            }
        }
    }

    public class MeshRenderer : Renderer { }
}
