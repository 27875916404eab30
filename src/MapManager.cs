/*
 * Keeps a 5x5 square of terrain blocks loaded around the view. Each frame, Update calls
 * UpdateMapData, which acts every second call and finds the live block under the "ViewAndCollider"
 * transform. When that block changes, it queues the 24 surrounding coordinates into m_CreateList
 * and unloads live blocks that are neither that block nor queued. Update then drains the queue a
 * few entries per frame through UseBlock, which registers each object in m_CurBlockList by grid
 * coordinate. InitBlockPool rebuilds the whole square around a given coordinate, either at once or
 * after a short camera tween.
 */
using System.Collections.Generic;
using DG.Tweening;
using globalDefine;
using SLua;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Queue of coordinates waiting to be built; values are always null placeholders and only the
    /// keys matter.
    /// </summary>
    public Dictionary<Vector2, GameObject> m_CreateList = new Dictionary<Vector2, GameObject>();
    /// <summary>
    /// Live blocks keyed by grid coordinate; UseBlock adds to it, and RemoveBlock and
    /// RemoveAllBlock take from it.
    /// </summary>
    public Dictionary<Vector2, GameObject> m_CurBlockList = new Dictionary<Vector2, GameObject>();


    /// <summary>
    /// Keys to drop from m_CreateList after Update's loop, since a Dictionary cannot be changed
    /// while it is being enumerated.
    /// </summary>
    public List<Vector2> removeInCreateList = new List<Vector2>();


    /// <summary>
    /// Handed to every block through SetBlockManager so blocks can reach this manager.
    /// </summary>
    private MapManager m_MapManager;


    private int createPerSec = 5;
    /// <summary>
    /// Carries over between frames and resets only when it exceeds createPerSec, so with the
    /// default 5 a batch stops after the sixth creation.
    /// </summary>
    private int createCount = 0;

    private const float updateInterval = 0.5f;
    private int frames = 0;
    private double lastInterval;
    void Awake()
    {
        m_MapManager = gameObject.GetComponent<MapManager>();
    }

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
        
    }

    public int CreatePerSec
    {
        get
        {
            return createPerSec;
        }

        set
        {
            createPerSec = value;
        }
    }

    #region init

    Transform m_veiwController;

    private Transform GetViewController()
    {
        if (m_veiwController == null)
        {
            // Looked up by name on first use and cached for later calls.
            m_veiwController = GameObject.Find("ViewAndCollider").transform;
        }
        return m_veiwController;
    }
    #endregion

    #region used
    /// <summary>
    /// UpdateMapData works only when its counter reaches this value, so with 2 it runs on every
    /// second frame.
    /// </summary>
    private const int m_updateInterval = 2;
    /// <summary>
    /// Clears all blocks, centres the camera rig on the coordinate and builds the 25 blocks around
    /// it. Without animation, func runs before the blocks are built; with animation, it runs after
    /// they are built.
    /// </summary>
    public virtual void InitBlockPool(ref Vector2 _coord, bool animated = true, LuaFunction func = null)
    {
        // Grid coordinates become world x/z at 10 units per block, matching BLOCK_WIDTH and
        // BLOCK_HEIGHT; coordinate (3,4) centres at (30,40).
        Vector2 centerPos = new Vector2(_coord.x * 10, _coord.y * 10);
        if (!animated)
        {
            RemoveAllBlock();
            Camera.main.transform.parent.transform.position = new Vector3(centerPos.x, Camera.main.transform.parent.transform.position.y, centerPos.y);
            if (func != null)
            {
                func.call();
            }

            // Shifting by 2 lets i and j run 0..4 over coord-2..coord+2; for (3,4) that is (1,2)
            // through (5,6).
            Vector2 centerCoord = _coord - new Vector2(2, 2);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    GameObject _obj = null;
                    Vector2 _pos = new Vector2(i, j) + centerCoord;
                    UseBlock(ref _obj, ref _pos);
                }
            }
        }
        else
        {
            Vector2 cverPos = new Vector2(Camera.main.transform.parent.transform.position.x, Camera.main.transform.parent.transform.position.z);
            Vector2 offset = new Vector2(cverPos.x - centerPos.x, cverPos.y - centerPos.y);
            float length = offset.magnitude;
            // The cast applies to length before the integer division, so any distance under 250
            // world units gives 0.
            int lineStep = (int)length / 250;

            // Moves 4 units further out along the centre-to-camera line; with the camera at
            // (500,0) and the centre at (0,0), the tween goes to (504,0) before snapping to the
            // centre.
            Vector2 startPos = cverPos + offset.normalized * 4.0f;
            if (lineStep == 0)
            {
                startPos = centerPos;
            }
            // A ref parameter cannot be captured by the OnComplete lambda, so the coordinate is
            // copied first.
            var coord = _coord;
            Camera.main.transform.parent.transform.DOMove(new Vector3(startPos.x, Camera.main.transform.parent.transform.position.y, startPos.y), 0.4f).OnComplete(() =>
            {
                RemoveAllBlock();
                Camera.main.transform.parent.transform.position = new Vector3(centerPos.x, Camera.main.transform.parent.transform.position.y, centerPos.y);

                Vector2 centerCoord = coord - new Vector2(2, 2);
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        GameObject _obj = null;
                        Vector2 _pos = new Vector2(i, j) + centerCoord;
                        UseBlock(ref _obj, ref _pos);
                    }
                }
                if (func != null)
                {
                    func.call();
                }
            });

            
        }


    }

    void Update()
    {
        UpdateMapData();
        // Coordinates that are already live are dropped from the queue without counting toward the
        // batch.
        foreach (var item in m_CreateList)
        {
            Vector2 pos = item.Key;
            GameObject _obj = null;
            if (m_CurBlockList.ContainsKey(pos))
            {
                removeInCreateList.Add(pos);
                continue;
            }
            UseBlock(ref _obj, ref pos);
            removeInCreateList.Add(pos);
            createCount++;
            if (createCount > createPerSec)
            {
                createCount = 0;
                break;
            }
        }

        // Removals happen here, after the enumeration above has finished.
        foreach (var item in removeInCreateList)
        {
            m_CreateList.Remove(item);
        }
        removeInCreateList.Clear();
    }
    /// <summary>
    /// 先做属性，再子类去参考原实现
    /// </summary>
    public virtual void GetBlock(ref GameObject _obj)
    {
        // The base version always loads the same terrain prefab; subclasses may override it to
        // pick another.
        _obj = AssetManager.LoadPrefab("world01_terrain.prefab");
    }

    private void RemoveBlock(Vector2 pos)
    {
        GameObject _obj = null;
        if (m_CurBlockList.ContainsKey(pos))
        {
            _obj = m_CurBlockList[pos];
        }
        // Remove is harmless on an absent key; RemoveData and the unload run only when an object
        // was stored.
        m_CurBlockList.Remove(pos);
        if (_obj == null)
        {
            return;
        }
        _obj.GetComponent<MapData>().RemoveData();
        AssetManager.UnloadPrefab(_obj);
    }

    public void UseBlock(ref GameObject _obj, ref Vector2 _coord)
    {
        GetBlock(ref _obj);
        _obj.transform.parent = gameObject.transform;
        _obj.GetComponent<MapData>().SetData(ref _coord);
        _obj.GetComponent<MapData>().SetBlockManager(m_MapManager);

        // When the coordinate is already live, the new object is still parented and set up but is
        // not recorded here.
        if (!m_CurBlockList.ContainsKey(_coord))
        {
            m_CurBlockList.Add(_coord, _obj);
        }
    }

    public virtual void RemoveAllBlock()
    {
        // Unloads each live block without calling MapData.RemoveData, unlike RemoveBlock.
        foreach (var item in m_CurBlockList)
        {
            AssetManager.UnloadPrefab(item.Value);
        }
        m_CurBlockList.Clear();
    }

    public virtual Err_Define Add2Create(Vector2 _pos)
    {
        // Duplicate coordinates are ignored, and the result is always Err_None.
        if (!m_CreateList.ContainsKey(_pos))
        {
            m_CreateList.Add(_pos, null);
        }
        return Err_Define.Err_None;
    }
    #endregion



    /**
     * 修正block Data.
     */
    public void hideEmptyBlock(Vector2 pos)
    {
        // Forwards the position to every live block's hideBlock.
        foreach (var item in m_CurBlockList.Keys)
        {
            GameObject _obj = m_CurBlockList[item];
            _obj.GetComponent<MapData>().hideBlock(pos);
        }
    }

    List<Vector2> m_removeInCurList = new List<Vector2>();
    private int m_updateCount = 0;
    MapData m_lastMapData = null;
    void UpdateMapData()
    {
        Transform controller = GetViewController();
        if (controller == null)
        {
            return;
        }
        m_updateCount++;
        if (m_updateCount < m_updateInterval)
        {
            return;
        }
        m_updateCount = 0;
        MapData data = GetCurMapDataByViewController(controller.position);
        if (data == null)
        {
            return;
        }
        // Nothing is queued while the view stays on the same block, so work happens only on
        // entering a new one.
        if (data == m_lastMapData)
        {
            return;
        }
        m_lastMapData = data;
        Vector2 curCoord = data.GetCoord();

        // These 24 offsets cover every cell with x and y offsets in -2..2 except the centre, so
        // together with it they form the 5x5 square.
        Add2Create(curCoord + Vector2.left);
        Add2Create(curCoord + Vector2.right);
        Add2Create(curCoord + Vector2.up);
        Add2Create(curCoord + Vector2.down);

        Add2Create(curCoord + Vector2.left + Vector2.up);
        Add2Create(curCoord + Vector2.left + Vector2.up * 2);
        Add2Create(curCoord + Vector2.left * 2 + Vector2.up);
        Add2Create(curCoord + Vector2.left * 2 + Vector2.up * 2);

        
        Add2Create(curCoord + Vector2.left + Vector2.down);
        Add2Create(curCoord + Vector2.left * 2 + Vector2.down);
        Add2Create(curCoord + Vector2.left + Vector2.down * 2);
        Add2Create(curCoord + Vector2.left * 2 + Vector2.down * 2);



        Add2Create(curCoord + Vector2.right + Vector2.up);
        Add2Create(curCoord + Vector2.right * 2 + Vector2.up * 2);
        Add2Create(curCoord + Vector2.right + Vector2.up * 2);
        Add2Create(curCoord + Vector2.right * 2 + Vector2.up);


        Add2Create(curCoord + Vector2.right + Vector2.down);
        Add2Create(curCoord + Vector2.right * 2 + Vector2.down);
        Add2Create(curCoord + Vector2.right + Vector2.down * 2);
        Add2Create(curCoord + Vector2.right * 2 + Vector2.down * 2);

        Add2Create(curCoord + Vector2.left * 2);
        Add2Create(curCoord + Vector2.right * 2);
        Add2Create(curCoord + Vector2.up * 2);
        Add2Create(curCoord + Vector2.down * 2);

        UpdateMapForRemove(curCoord);
    }

    void UpdateMapForRemove(Vector2 curCoord)
    {
        m_removeInCurList.Clear();
        // Keeps the current block and anything still queued, including entries left from an
        // earlier ring; every other live block is unloaded.
        foreach (var item in m_CurBlockList)
        {
            Vector2 coord = item.Key;
            if (coord.Equals(curCoord))
            {
                continue;
            }
            if (m_CreateList.ContainsKey(coord))
            {
                continue;
            }
            m_removeInCurList.Add(coord);
        }
        // Removal runs in a second loop because RemoveBlock changes m_CurBlockList.
        foreach (var item in m_removeInCurList)
        {
            RemoveBlock(item);
        }

    }

    MapData GetCurMapDataByViewController(Vector3 pos)
    {
        // Footprints are centred on each block's position with inclusive edges, and the first
        // match wins. A block at (20,30) covers x 15..25 and z 25..35, so a point on a shared edge
        // belongs to whichever block enumerates first.
        foreach (var item in m_CurBlockList)
        {
            var bl = item.Value.gameObject.transform;
            if (bl.position.x - global.BLOCK_WIDTH / 2 <= pos.x)
            {
                if (bl.position.x + global.BLOCK_WIDTH / 2 >= pos.x)
                {
                    if (bl.position.z - global.BLOCK_HEIGHT / 2 <= pos.z)
                    {
                        if (bl.position.z + global.BLOCK_HEIGHT / 2 >= pos.z)
                        {
                            return item.Value.GetComponent<MapData>();
                        }
                    }
                }
            }
        }
        return null;
    }


}
