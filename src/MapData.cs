/*
 * A map block made of a 10 by 10 grid of EmptyBlock cells, placed in the world by a block
 * coordinate. SetData moves the block to its coordinate at 10 units per step and sends the
 * coordinate to the material. It builds the cells the first time and renumbers them on later
 * calls. RemoveData parks the block out of view without destroying it, and hideBlock hides one
 * cell chosen by its global cell coordinate. Because Awake already calls SetData, m_block and a
 * Renderer must be present before the component wakes.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapData : MonoBehaviour
{
    public Renderer m_renderer;
    public MapManager m_mapManager;

    public GameObject mColliderObj;

    public GameObject m_block;

    public Dictionary<Vector2, GameObject> m_BlockList = new Dictionary<Vector2, GameObject>();

    public Vector2 m_Coordinate = Vector2.zero;

    public bool isExitCollider = true;
    void Awake()
    {
        // Awake places the block at its current coordinate and builds its cells straight away.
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
            // The Renderer is cached on first use. Its material property returns this object's own
            // instance, so each block can hold a different _Coord.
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
        GetMaterial().SetVector("_Coord", new Vector4(m_Coordinate.x, m_Coordinate.y, 6.0f, 6.0f));
        // The grid cells are built once and renumbered when the block is reused at another coordinate.
        if (m_BlockList.Count == 0)
        {
            initBlock();
        }
        else
        {
            resetBlockData();
        }

        // The flag is true while the block is placed and is cleared by RemoveData.
        isExitCollider = true;
    }
    public void RemoveAllBlock()
    {
        // Destroy takes effect later in the frame, but the dictionary is emptied now, so the next
        // SetData builds a fresh set of cells.
        foreach(var item in m_BlockList)
        {
            Destroy(item.Value);
        }
        m_BlockList.Clear();
    }

    public virtual void RemoveData()
    {
        Vector3 p = Vector3.zero;
        p.y = 100;
        // The block is moved to (0, 100, 0) and stays active. Its cells and coordinate are kept
        // for reuse.
        transform.position = p;

        isExitCollider = false;
    }

    public virtual Err_Define SetCoord(ref Vector2 _coord)
    {
        Err_Define _result = Err_Define.Err_None;
        m_Coordinate.x = _coord.x;
        m_Coordinate.y = _coord.y;


        // The block is centred in its 10-unit square, so coordinate (2, 3) puts it at (25, 0, 35).
        transform.position = CSharpUtils.Vector3Factory(10.0f * (m_Coordinate.x + 0.5f), 0.0f, 10.0f * (m_Coordinate.y + 0.5f));
        return _result;
    }

    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        // Frustum planes are recomputed on every call. A bounds box that only partly overlaps the
        // view still counts as visible.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }


    public void initBlock()
    {
        // This makes 100 cells keyed by (row, col), at local offsets from -5 to 4 on x and z, set
        // just above the block surface.
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 10; col++)
            {
                float j = row - 5;
                float k = col - 5;

                // The global cell number is the block coordinate times 10 plus the row or column,
                // so block (2, 3) at row 4, col 7 gives (24, 37).
                float twicej = (float)(m_Coordinate.x * 10) + row;
                float twicek = (float)(m_Coordinate.y * 10) + col;

                GameObject newobj = Instantiate(m_block);
                // With worldPositionStays set to false, the localPosition set below is taken as
                // given.
                newobj.transform.SetParent(transform, false);
                Vector2 vect_key = CSharpUtils.Vector2Factory(row, col);
                newobj.transform.localPosition = CSharpUtils.Vector3Factory(j, 0.02f, k);
                m_BlockList.Add(vect_key, newobj);

                newobj.GetComponent<EmptyBlock>().coordinate = CSharpUtils.Vector2Factory(twicej, twicek);

                // A cell is shown only when both global numbers lie between 0 and 1000 inclusive,
                // so every cell of block (-1, 0) is hidden because x runs from -10 to -1.
                if (twicej >= 0 && twicek >= 0 && twicej <= 1000 && twicek <= 1000)
                {
                    newobj.SetActive(true);
                }
                else
                {
                    newobj.SetActive(false);
                }
            }
        }
    }

    public void resetBlockData()
    {
        foreach (KeyValuePair<Vector2, GameObject> item in this.m_BlockList)
        {
            Vector2 keypos = item.Key;
            // The keys hold row and col, so this is the same numbering as in initBlock.
            float twicej = (float)(m_Coordinate.x * 10) + keypos.x;
            float twicek = (float)(m_Coordinate.y * 10) + keypos.y;

            GameObject emptyB = item.Value;
            emptyB.GetComponent<EmptyBlock>().coordinate = CSharpUtils.Vector2Factory(twicej, twicek);
            // A cell hidden by hideBlock becomes active again here whenever its number falls in
            // range.
            if (twicej >= 0 && twicek >= 0 && twicej <= 1000 && twicek <= 1000)
            {
                emptyB.SetActive(true);
            }
            else
            {
                emptyB.SetActive(false);
            }
        }
    }


    public void hideBlock(Vector2 pos)
    {
        // The target is truncated toward zero, so 24.9 matches cell 24.
        int lpos_x = (int)pos.x;
        int lpos_y = (int)pos.y;

        using (var e = m_BlockList.GetEnumerator())
        {
            while (e.MoveNext())
            {
                Vector2 curr_pos = e.Current.Key;
                int _x = (int)(m_Coordinate.x * 10 + curr_pos.x);
                int _y = (int)(m_Coordinate.y * 10 + curr_pos.y);
                if (_x == lpos_x && _y == lpos_y)
                {
                    GameObject emptyB = e.Current.Value;
                    emptyB.SetActive(false);
                    // Only the first matching cell is hidden, and it is deactivated rather than
                    // destroyed.
                    break;
                }
            }
        }

    }


}
