// Stand-in for UnityEngine.Mesh, MeshFilter and CombineInstance: a mesh keeps its vertex data (arrays are copied in
// and out, as Unity does), its bounds follow its vertices, and CombineMeshes really merges meshes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0], m_normals = new Vector3[0];
        Vector2[] m_uv = new Vector2[0], m_uv2 = new Vector2[0];
        Color[] m_colors = new Color[0];
        int[] m_triangles = new int[0];
        internal MeshFilter m_owner;   // the filter that made this copy through MeshFilter.mesh

        public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])m_normals.Clone(); } set { m_normals = PerVertex(value, "normals"); } }
        public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = PerVertex(value, "uv"); } }
        public Vector2[] uv2 { get { return (Vector2[])m_uv2.Clone(); } set { m_uv2 = PerVertex(value, "uv2"); } }
        public Color[] colors { get { return (Color[])m_colors.Clone(); } set { m_colors = PerVertex(value, "colors"); } }
        public int[] triangles
        {
            get { return (int[])m_triangles.Clone(); }
            set
            {
                if (value.Length % 3 != 0) { Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3."); return; }
                foreach (int i in value)
                    if (i < 0 || i >= m_vertices.Length) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
                m_triangles = (int[])value.Clone();
            }
        }

        T[] PerVertex<T>(T[] value, string what)
        {
            if (value.Length != 0 && value.Length != m_vertices.Length)
            {
                Debug.LogError("Mesh." + what + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array.");
                return what == "uv" ? (T[])(object)m_uv : what == "uv2" ? (T[])(object)m_uv2 : what == "colors" ? (T[])(object)m_colors : (T[])(object)m_normals;
            }
            return (T[])value.Clone();
        }

        public Bounds bounds
        {
            get
            {
                if (m_vertices.Length == 0) return new Bounds();
                Bounds b = new Bounds(m_vertices[0], Vector3.zero);
                foreach (Vector3 v in m_vertices) b.Encapsulate(v);
                return b;
            }
        }

        public void Clear()
        {
            m_vertices = new Vector3[0]; m_normals = new Vector3[0];
            m_uv = new Vector2[0]; m_uv2 = new Vector2[0];
            m_colors = new Color[0]; m_triangles = new int[0];
        }

        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }

        /// <summary>Appends every instance's mesh, moved by its transform when useMatrices is set. Vertex channels a
        /// part lacks are filled with zeros when another part has them. All triangles end up in one list.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // mergeSubMeshes is ignored here, so the parts always end up merged; in Unity, passing
            // false keeps one submesh for each instance.
            var verts = new List<Vector3>(); var norms = new List<Vector3>();
            var uvs = new List<Vector2>(); var uvs2 = new List<Vector2>();
            var cols = new List<Color>(); var tris = new List<int>();
            bool hasN = false, hasUv = false, hasUv2 = false, hasC = false;
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                hasN |= ci.mesh.m_normals.Length > 0; hasUv |= ci.mesh.m_uv.Length > 0;
                hasUv2 |= ci.mesh.m_uv2.Length > 0; hasC |= ci.mesh.m_colors.Length > 0;
            }
            foreach (CombineInstance ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int offset = verts.Count, n = m.m_vertices.Length;
                foreach (Vector3 v in m.m_vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                for (int i = 0; i < n && hasN; i++)
                    norms.Add(i < m.m_normals.Length ? (useMatrices ? ci.transform.MultiplyVector(m.m_normals[i]).normalized : m.m_normals[i]) : Vector3.zero);
                for (int i = 0; i < n && hasUv; i++) uvs.Add(i < m.m_uv.Length ? m.m_uv[i] : Vector2.zero);
                for (int i = 0; i < n && hasUv2; i++) uvs2.Add(i < m.m_uv2.Length ? m.m_uv2[i] : Vector2.zero);
                for (int i = 0; i < n && hasC; i++) cols.Add(i < m.m_colors.Length ? m.m_colors[i] : Color.clear);
                foreach (int t in m.m_triangles) tris.Add(t + offset);
            }
            m_vertices = verts.ToArray(); m_normals = norms.ToArray();
            m_uv = uvs.ToArray(); m_uv2 = uvs2.ToArray();
            m_colors = cols.ToArray(); m_triangles = tris.ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }
        /// <summary>This filter's own mesh: the shared one is copied the first time it is asked for (a new empty mesh
        /// when there is none).</summary>
        public Mesh mesh
        {
            get
            {
                if (m_mesh == null) m_mesh = new Mesh { m_owner = this };
                else if (!ReferenceEquals(m_mesh.m_owner, this))
                {
                    Mesh copy = (Mesh)m_mesh.CloneAsset();
                    copy.name = m_mesh.name + " Instance";
                    copy.m_owner = this;
                    m_mesh = copy;
                }
                return m_mesh;
            }
            set { m_mesh = value; }
        }
    }
}
