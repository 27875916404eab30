/*
 * Looks up the main-camera object and the MapManager component once, caches them, and resolves
 * both in Start.
 */
using UnityEngine;

public partial class CWorldMap : MonoBehaviour
{
    public Transform m_uiRoot;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        GetCamera();
        GetMapManager();
    }

    GameObject GetCamera()
    {
        // Unity's overloaded bool also re-runs the lookup after a cached object is destroyed.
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
