/*
 * Draws a flat arrow path between two points. SetStartAndEnd places and aims the object, records
 * the distance and rebuilds the full-length mesh on the child ArrowNav. SetMoveDistance rebuilds a
 * shorter progress mesh on the child ArrowNav_Progress. SetStartAndEnd must come first, since both
 * meshes take their length from m_maxDistance.
 */
using UnityEngine;

// 动态绘制箭头导航的类
public partial class ArrowNav : MonoBehaviour
{
    private void Awake()
    {
        // Render queue components are collected once here and reapplied after each SetStartAndEnd.
        m_renderQueueSetting = GetComponentsInChildren<RenderQueueSetting>();
    }

    //两个坐标，箭头导航出增加的方法
    public void SetStartAndEnd(Vector3 start, Vector3 end) 
    {
        m_maxDistance = Vector3.Distance(end, start);
        gameObject.transform.position = start;
        // LookAt turns the object toward end, and the child meshes turn with it.
        gameObject.transform.LookAt(end);
        ScaleArrowNav();

        if (m_renderQueueSetting != null && m_renderQueueSetting.Length > 0)
        {
            for (int i = 0; i < m_renderQueueSetting.Length; i++)
            {
                m_renderQueueSetting[i].SetRenderQueue();
            }
        }
    }

    //设置移动距离
    public void SetMoveDistance(float percent) 
    {
        // The distance is clamped to 0 to 3 times the full length, and the progress mesh follows
        // the clamped value.
        m_moveDistance = percent * m_maxDistance * 3;
        // Example: with a length of 4 and percent 0.5, m_moveDistance is 6 and the progress mesh
        // is 2 long; with percent 2, m_moveDistance stops at 12 and the mesh stops at the full 4.
        if (m_moveDistance > m_maxDistance * 3)
            m_moveDistance = m_maxDistance * 3;
        else if (m_moveDistance < 0)
            m_moveDistance = 0;

        ChangeMoveDistance(Mathf.Clamp01(percent));
    }

    private void ScaleArrowNav()
    {
        // Builds a 0.25-wide quad along the child's local y axis from 0 to the full length; the v
        // coordinate runs up to the length itself, so texture coordinates grow with the length and
        // are not stretched to 0..1.
        MeshFilter meshFilter= gameObject.transform.Find("ArrowNav").GetComponent<MeshFilter>();
        Mesh mesh = meshFilter.mesh;
        mesh.Clear();
        Vector3[] newVertices = new Vector3[4];
        newVertices[0] = new Vector3(0,0, 0);
        newVertices[1] = new Vector3(0, m_maxDistance, 0);
        newVertices[2] = new Vector3(0.25f, m_maxDistance, 0);
        newVertices[3] = new Vector3(0.25f, 0, 0);

        Vector2[] newUV = new Vector2[4];
        newUV[0] = new Vector2(0, 0);
        newUV[1] = new Vector2(0, m_maxDistance);
        newUV[2] = new Vector2(1, m_maxDistance);
        newUV[3] = new Vector2(1, 0);

        // Two triangles, 0-2-1 and 0-3-2, cover the quad.
        int[] newTriangles = new int[6];
        newTriangles[0] = 0;
        newTriangles[1] = 2;
        newTriangles[2] = 1;
        newTriangles[3] = 0;
        newTriangles[4] = 3;
        newTriangles[5] = 2;

        mesh.vertices = newVertices;
        mesh.uv = newUV;
        mesh.triangles = newTriangles;

        // sharedMaterial is changed, so every renderer using that material sees the new tiling.
        gameObject.transform.Find("ArrowNav").GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_UvTiling", 1);
    }

    public void SetArrColor(int colorIndex)
    { }

    private void ChangeMoveDistance(float progress) 
    {
        MeshFilter meshFilter = gameObject.transform.Find("ArrowNav_Progress").GetComponent<MeshFilter>();
        Mesh mesh = meshFilter.mesh;
        mesh.Clear();
        Vector3[] newVertices = new Vector3[4];
        newVertices[0] = new Vector3(0, 0, 0);
        // Same quad as in ScaleArrowNav, cut to progress times the full length.
        newVertices[1] = new Vector3(0, m_maxDistance * progress, 0);
        newVertices[2] = new Vector3(0.25f, m_maxDistance * progress, 0);
        newVertices[3] = new Vector3(0.25f, 0, 0);

        Vector2[] newUV = new Vector2[4];
        newUV[0] = new Vector2(0, 0);
        newUV[1] = new Vector2(0, m_maxDistance * progress);
        newUV[2] = new Vector2(1, m_maxDistance * progress);
        newUV[3] = new Vector2(1, 0);

        int[] newTriangles = new int[6];
        newTriangles[0] = 0;
        newTriangles[1] = 2;
        newTriangles[2] = 1;
        newTriangles[3] = 0;
        newTriangles[4] = 3;
        newTriangles[5] = 2;

        mesh.vertices = newVertices;
        mesh.uv = newUV;
        mesh.triangles = newTriangles;

        gameObject.transform.Find("ArrowNav_Progress").GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_UvTiling", 1);
    }
}
