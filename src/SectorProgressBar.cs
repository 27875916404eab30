/*
 * Draws a filled circular sector on this object's MeshFilter, plus two thin edge slivers on the
 * children named GameObject and GameObject2. Every frame, Update derives the start angle and
 * segment count from angleDegree, then asks three separate SectorMeshCreator instances for meshes.
 * Each creator rebuilds only when its arguments change beyond the precision thresholds, and
 * otherwise returns its cached mesh.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class SectorProgressBar : MonoBehaviour
{
    /// <summary>
    /// 半径
    /// </summary>
    public float radius = 2.0f;

    /// <summary>
    /// 开始角度
    /// </summary>
    public float startAngleDegree = 0.0f;

    /// <summary>
    /// 结束角度
    /// </summary>
    public float angleDegree = 100.0f;

    /// <summary>
    /// 多少个三角形
    /// </summary>
    public int segments = 10;

    /// <summary>
    /// Multiplies the angle difference in checkDiff, so with 1000 an angle change under 0.001
    /// degrees reuses the cached mesh. radiusPrecision does the same for radius.
    /// </summary>
    public int angleDegreePrecision = 1000;

    public int radiusPrecision = 1000;

    public Vector2[] m_uv = new Vector2[14];

    private MeshFilter meshFilter;
    private MeshFilter sideFliter1;
    private MeshFilter sideFliter2;

    private SectorMeshCreator creator = new SectorMeshCreator();
    private SectorMeshCreator sideCreator1 = new SectorMeshCreator();
    private SectorMeshCreator sideCreator2 = new SectorMeshCreator();
    
    
    [ExecuteInEditMode]
    void Awake()
    {
        this.meshFilter = GetComponent<MeshFilter>();
        sideFliter1 = transform.Find("GameObject").GetComponent<MeshFilter>();
        sideFliter2 = transform.Find("GameObject2").GetComponent<MeshFilter>();
    }




    void Update()
    {
        // Centres the arc on 90 degrees and overwrites any inspector value: an angle of 100 starts
        // at 40 and ends at 140.
        startAngleDegree = 90 - angleDegree / 2;
        // Uses six segments per started 60 degrees, also overwriting the inspector: 100 gives
        // (1+1)*6 = 12, 30 gives 6 and 120 gives 18.
        segments = ((int)angleDegree / 60 + 1) *6;
        // Each call has its own creator, so each call compares against its own previous
        // arguments.
        this.meshFilter.mesh = this.creator.CreateMesh(radius, startAngleDegree, angleDegree, segments, angleDegreePrecision, radiusPrecision);
        // Leading sliver: one segment spanning a fiftieth of the arc from its start, which is 2
        // degrees for a 100-degree arc.
        this.sideFliter1.mesh = this.sideCreator1.CreateMesh(radius, startAngleDegree, angleDegree / 50, 1, angleDegreePrecision, radiusPrecision);
        // Trailing sliver starts a fiftieth before the arc's end but spans a seventy-fifth, so for
        // 100 degrees it covers 138 to about 139.33.
        this.sideFliter2.mesh = this.sideCreator2.CreateMesh(radius, startAngleDegree + angleDegree - angleDegree / 50, angleDegree / 75, 1, angleDegreePrecision, radiusPrecision);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.gray;
        DrawMesh();
    }

    void OnDrawGizmosSelected()
    {

        Gizmos.color = Color.green;
        DrawMesh();
    }

    //------------------------
    // private
    //------------------------
    private void DrawMesh()
    {
        // Shares the main creator with Update's arguments, so this normally returns the cached
        // mesh instead of building one.
        Mesh mesh = creator.CreateMesh(radius, startAngleDegree, angleDegree, segments, angleDegreePrecision, radiusPrecision);
        DrawMeshLine(mesh);
    }

    private void DrawMeshLine(Mesh mesh)
    {
    }

    private Vector3 convert2World(Vector3 src)
    {
        return transform.TransformPoint(src);
    }

    class SectorMeshCreator
    {
        private float radius;
        private float startAngleDegree;
        private float angleDegree;
        private int segments;

        private Mesh cacheMesh;

        /// <summary>
        /// The stored arguments advance only when a new mesh is actually built.
        /// </summary>
        public Mesh CreateMesh(float radius, float startAngleDegree, float angleDegree, int segments,
            int angleDegreePrecision, int radiusPrecision)
        {
            if (this.checkDiff(radius, startAngleDegree, angleDegree, segments, angleDegreePrecision, radiusPrecision)
                )
            {
                Mesh mesh = Create(radius, startAngleDegree, angleDegree, segments);
                if (mesh != null)
                {
                    cacheMesh = mesh;
                    this.radius = radius;
                    this.startAngleDegree = startAngleDegree;
                    this.angleDegree = angleDegree;
                    this.segments = segments;
                }
            }
            return cacheMesh;
        }

        private Mesh Create(float radius, float startAngleDegree, float angleDegree, int segments)
        {
            if (segments == 0)
            {
                segments = 1;
            }

            Mesh m = new Mesh();
            // One centre vertex plus segments+1 rim points, so 12 segments give 14 vertices and 36
            // triangle indices. Rim points run from the arc's end angle back to its start.
            Vector3[] vertices = new Vector3[3 + (segments - 1)];
            vertices[0] = new Vector3(0, 0, 0);
            Vector2[] uv = new Vector2[vertices.Length];
            uv[0] = new Vector2(0.5f, 0.5f);

            //圆心角的弧度
            float angleRadius = Mathf.Deg2Rad * angleDegree;
            //开始角度的弧度
            float startAngleRadius = Mathf.Deg2Rad * startAngleDegree;
            float startCacheRaidus = angleRadius + startAngleRadius;
            float deltaAngle = angleRadius / segments;

            for (int i = 1; i < vertices.Length; i++)
            {
                float x = Mathf.Cos(startCacheRaidus);
                float y = Mathf.Sin(startCacheRaidus);

                vertices[i] = new Vector3(x * radius, y * radius, 0);

                // UVs use the unscaled unit-circle coordinates, so the texture maps the same way
                // for any radius.
                uv[i] = new Vector2(x * 0.5f + 0.5f, y * 0.5f + 0.5f);
                startCacheRaidus -= deltaAngle;
            }

            int[] triangles = new int[segments * 3];
            for (int loop = 0, cacheTriangle = 1; loop < triangles.Length; loop += 3)
            {
                // Each fan triangle (0, k, k+1) joins the centre to a pair of neighbouring rim
                // points.
                triangles[loop] = 0;

                triangles[loop + 1] = cacheTriangle;

                triangles[loop + 2] = cacheTriangle + 1;

                cacheTriangle++;
            }
            m.vertices = vertices;
            m.triangles = triangles;
            m.uv = uv;
            return m;
        }

        private bool checkDiff(float radius, float startAngleDegree, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
        {
            // The start-angle change is truncated to whole degrees, so 45.0 to 45.9 does not
            // rebuild. Angle and radius changes are multiplied by their precision first, so 100 to
            // 100.0005 with precision 1000 truncates 0.5 to 0.
            return (segments != this.segments
                         || (int)(startAngleDegree - this.startAngleDegree) != 0
                         || (int)((angleDegree - this.angleDegree) * angleDegreePrecision) != 0
                         || (int)((radius - this.radius) * radiusPrecision) != 0);
        }
    }

}
