/*
 * Places a map chunk in world space from its chunk coordinate, passes that coordinate to its
 * material, and keeps a 10×10 grid of tile objects keyed by local index. Awake places the chunk
 * through SetData. initBlock then creates the tiles, and resetBlockData works out tile world
 * coordinates again after the chunk moves. Tiles outside 0..1000 on either axis are set inactive.
 * RemoveData lifts the chunk to height 100 and clears isExitCollider.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapData : MonoBehaviour
{
    private void Awake()
    {
        SetData(ref m_Coordinate);
    }
    public virtual void SetBlockManager(MapManager _manager)
    {
        m_mapManager = _manager;
    }
    public virtual Material GetMaterial()
    {
        if (!m_renderer)
        {
            m_renderer = GetComponent<Renderer>();
        }
        return m_renderer.material;
    }
    public virtual Renderer GetRenderer()
    {
        if (!m_renderer)
        {
            m_renderer = GetComponent<Renderer>();
        }
        return m_renderer;
    }
    public virtual Vector2 GetCoord()
    {
        return m_Coordinate;
    }
    public virtual void SetData(ref Vector2 _coord)
    {
        SetCoord(ref _coord);
        // The material receives the chunk coordinate in x and y and the constant 6 in z and w.
        GetMaterial().SetVector("_Coord", new Vector4(m_Coordinate.x, m_Coordinate.y, 6, 6));
        isExitCollider = true;
    }
    public void RemoveAllBlock()
    {
        Dictionary<Vector2, GameObject>.Enumerator go = m_BlockList.GetEnumerator();
        while (go.MoveNext())
        {
            // Destroy takes effect at the end of the frame, while the keys are dropped at once by
            // the Clear below.
            Destroy(go.Current.Value);
        }
        m_BlockList.Clear();
    }
    public virtual void RemoveData()
    {
        Vector3 v3_pos = Vector3.zero;
        v3_pos.y = 100;
        transform.position = v3_pos;
        isExitCollider = false;
    }
    public virtual Err_Define SetCoord(ref Vector2 _coord)
    {
        Err_Define eResult = Err_Define.Err_None;
        m_Coordinate.x = _coord.x;
        m_Coordinate.y = _coord.y;
        // Each chunk spans 10 world units and is centred on its cell, so coordinate (2,3) lands at
        // (25, 0, 35).
        transform.position = CSharpUtils.Vector3Factory(10f * (m_Coordinate.x + 0.5f), 0, 10f * (m_Coordinate.y + 0.5f));

        return eResult;
    }
    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        // A tile counts as visible if its bounding box meets the camera frustum, even when only
        // partly inside.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
    /// <summary>
    /// 初始化区块，每个区块中生成10*10的基础地砖小方块
    /// </summary>
    public void initBlock()
    {
        for (int x = 0; x < 10; x++)
        {
            for (int z = 0; z < 10; z++)
            {
                // Local offsets run from -5 to 4, centring the grid on the chunk origin, while the
                // dictionary key keeps the plain 0..9 index.
                float _x = x - 5f;
                float _z = z - 5f;
                // World tile coordinate: chunk (2,3) with x=4, z=7 gives (24, 37).
                float _posX = m_Coordinate.x * 10f + x;
                float _posZ = m_Coordinate.y * 10f + z;

                GameObject _obj = GameObject.Instantiate(m_block);
                _obj.transform.SetParent(transform, false);
                Vector2 _key = CSharpUtils.Vector2Factory(x, z);
                _obj.transform.localPosition = CSharpUtils.Vector3Factory(_x, 0.02f, _z);
                // Dictionary.Add throws on a duplicate key, so initBlock can run again only after
                // RemoveAllBlock.
                m_BlockList.Add(_key, _obj);
                _obj.GetComponent<EmptyBlock>().coordinate = CSharpUtils.Vector2Factory(_posX, _posZ);
                // Both bounds are inclusive, so tiles at 0 and at 1000 stay active.
                if (_posX >= 0 && _posZ >= 0 && _posX <= 1000 && _posZ <= 1000)
                {
                    _obj.SetActive(true);
                }
                else
                {
                    _obj.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 区块中10*10的基础地砖刷新坐标信息
    /// </summary>
    public void resetBlockData()
    {
        foreach (KeyValuePair<Vector2, GameObject> _item in m_BlockList)
        {
            Vector2 _key = _item.Key;
            float _posX = m_Coordinate.x * 10f + _key.x;
            float _posZ = m_Coordinate.y * 10f + _key.y;
            GameObject _obj = _item.Value;
            _obj.GetComponent<EmptyBlock>().coordinate = CSharpUtils.Vector2Factory(_posX, _posZ);
            if (_posX >= 0 && _posZ >= 0 && _posX <= 1000 && _posZ <= 1000)
            {
                _obj.SetActive(true);
            }
            else
            {
                _obj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 隐藏区块中指定坐标的基础地砖
    /// </summary>
    public void hideBlock( Vector2 pos )
    {
        // The casts truncate toward zero, so 3.9 matches tile 3; only the first matching tile is
        // hidden.
        int _posX = (int)pos.x;
        int _posZ = (int)pos.y;
        foreach (KeyValuePair<Vector2, GameObject> _item in m_BlockList)
        {
            Vector2 _key = _item.Key;

            int _childX = (int)(m_Coordinate.x * 10f + _key.x);
            int _childZ = (int)(m_Coordinate.y * 10f + _key.y);

            if( _childX == _posX && _childZ == _posZ )
            {
                GameObject _obj = _item.Value;
                _obj.SetActive(false);
                break;
            }
        }
    }
}
