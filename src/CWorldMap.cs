/*
 * Holds the scene camera, the MapManager and the terrain and map sizes. Start fills in any
 * reference that was left empty in the inspector, using the MainCamera tag and an object named
 * MapManager.
 */
using UnityEngine;

public class CWorldMap : MonoBehaviour 
{

    public GameObject m_CameraObj;


    public MapManager m_mapManager;
    public int m_terrainCoordWidth = 102;
    public int m_terrainCoordHeight = 102;

    public int m_mapCoordWidth = 1024;
    public int m_mapCoordHeight = 1024;

    // 初始化 
    void Awake()
    {
    }

    // Use this for initialization
    void Start () 
    {
        GetCamera();

        GetMapManager();
    }

    GameObject GetCamera()
    {
        // Unity's bool test on an object is also false for a destroyed object, so a destroyed
        // camera is looked up again.
        if (!m_CameraObj)
        {
            m_CameraObj = GameObject.FindWithTag("MainCamera");
        }

        return m_CameraObj;
    }

    public MapManager GetMapManager()
    {
        if (!m_mapManager)
        {
			m_mapManager = GameObject.Find("MapManager").GetComponent<MapManager>();
        }
        return m_mapManager;
    }
	
}
