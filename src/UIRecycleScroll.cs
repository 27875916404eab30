/*
 * Runs a one-line scroll list that keeps live cells only for items overlapping the viewport; each
 * item index maps through m_typeArray to a template in m_Cells. Reload stores the types, destroys
 * all cells, computes each item's edge and centre offsets while sizing the content, and then
 * creates the first screenful. Each scroll event parks cells that leave the view in a freed
 * dictionary keyed by index, then revives or creates cells for the indices that enter it.
 */
using System;
using System.Collections.Generic;

using SLua;
using UnityEngine;
using UnityEngine.UI;

//滚动时判断当前可见范围，回收超出可见边界的cell，可见边界内缺少的cell优先重用已回收的，否则新生成，
//cell之间的间距由m_spacing控制。
//Reset()清空缓存，RefreshCells()初始显示cell，OnValueChanged()检测可视范围内的cell变化
public partial class UIRecycleScroll : MonoBehaviour
{


    /// <summary>
    /// Hides every template, locks the parent ScrollRect to the chosen axis and reruns visibility
    /// on each scroll change; a ScrollRect must exist in a parent.
    /// </summary>
    protected void Awake()
    {
        foreach (var cell in m_Cells)
        {
            if (cell.rectTrans == null)
            {
                continue;
            }
            cell.rectTrans.gameObject.SetActive(false);
        }
        m_ScrollRect = GetComponentInParent<ScrollRect>();
        m_ScrollRect.horizontal = m_direction == Direction.Horizontal;
        m_ScrollRect.vertical = m_direction == Direction.Vertical;
        m_ScrollRect.onValueChanged.AddListener((a) => { OnValueChanged(); });
        m_Rect = GetComponent<RectTransform>();
    }

    public void AddCallback(LuaFunction func)
    {
        CreateCellCall = func;
    }

    public void LuaReload(LuaTable typeList)
    {
        List<int> newList = new List<int>();
        foreach (var a in typeList)
        {
            newList.Add(Convert.ToInt32(a.value));
        }
        Reload(newList.ToArray());
    }

    /// <summary>
    /// The order matters: Reset empties the position table, SetContentSize refills it, and
    /// RefreshCells reads it to place cells.
    /// </summary>
    public void Reload(int[] typeList)
    {
        m_typeArray = typeList;
        Reset();
        SetContentSize();
        RefreshCells();
    }

    public void Reset()
    {
        foreach (var cell in m_usedObjectDic.Values)
        {
            Destroy(cell);
        }
        foreach (var cell in m_freedObjectDic.Values)
        {
            Destroy(cell);
        }
        m_usedObjectDic.Clear();
        m_freedObjectDic.Clear();
        // Clearing is required because GetPanelLength adds the same keys again, and Dictionary.Add
        // throws on duplicates.
        m_cellPosDic.Clear();
        Vector2 localPos = m_Rect.anchoredPosition;
        if (m_direction == Direction.Horizontal)
        {
            m_Rect.anchoredPosition = new Vector2(0, m_Rect.anchoredPosition.y);
        }
        else
        {
            m_Rect.anchoredPosition = new Vector2(m_Rect.anchoredPosition.x,0);
        }
    }

    private UIRecycleCell GetCellByType(int index)
    {
        var type = m_typeArray[index];
        if (type >= m_Cells.Count)
        {
            return null;
        }
        return m_Cells[type];
    }

    private void CreateCell(int index)
    {
        var StrRef = GetCellByType(index).LuaName;
        RectTransform newCell = null;
        
        if (CreateCellCall != null)
        {
            //使用lua的界面
            var idx = CreateCellCall.call(StrRef, index+1);
            newCell = ObjectIndexManager.Instance.GetGameObjectByIndex(Convert.ToInt32(idx)).GetComponent<RectTransform>();
        }

        // Clones the template when no callback is set or the returned object has no RectTransform.
        if (newCell == null)
        {
            //使用prefab默认样式的话
            newCell = Instantiate(GetCellByType(index).rectTrans);
        }
        
        newCell.SetParent(transform, false);
        newCell.sizeDelta = GetCellByType(index).rectTrans.sizeDelta;
        // Vertical cells go at m_top minus the centre offset so items run downward; with 100-high
        // cells, spacing 10 and m_top 0, item 1 lands at y = -170.
        newCell.localPosition = m_direction == Direction.Horizontal ? new Vector2(m_left + m_cellPosDic["localPos" + index], GetCellByType(index).rectTrans.localPosition.y) : new Vector2(GetCellByType(index).rectTrans.localPosition.x, m_top - m_cellPosDic["localPos" + index]);
        newCell.gameObject.SetActive(true);

        var key = "index" + index;
        m_usedObjectDic.Add(key, newCell.gameObject);
    }

    private void RefreshCells()
    {
        for (int i = 0; i < GetDisplayCount(); ++i)
        {
            CreateCell(i);
        }
    }

    //获取正常可视状态下最大的显示数量
    private int GetDisplayCount()
    {
        int count = 0;
        float testLength = 0;
        var viewSize = m_ScrollRect.GetComponent<RectTransform>().sizeDelta;
        for (int i = 0; i < m_typeArray.Length; ++i)
        {
            // The count includes the cell that crosses the view's end and ignores spacing: a 300
            // view with 120-long cells sums 0, 120, 240, giving 3.
            if (testLength < (m_direction == Direction.Horizontal ? viewSize.x : viewSize.y))
            {
                testLength += (m_direction == Direction.Horizontal ? GetCellByType(i).rectTrans.sizeDelta.x : GetCellByType(i).rectTrans.sizeDelta.y);
                ++count;
            }
            else
            {
                break;
            }
        }
        return count;
    }

    private void FreeCell(GameObject cell, int index)
    {
        cell.SetActive(false);
        var key = "index" + index;
        m_usedObjectDic.Remove(key);
        // An index lives in at most one of the two dictionaries, so a freed cell can later be
        // revived for the same item.
        m_freedObjectDic.Add(key, cell);
    }

    private void SetContentSize()
    {
        if (m_direction == Direction.Horizontal)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetPanelLength(), m_Rect.sizeDelta.y);
        }
        else
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(m_Rect.sizeDelta.x, GetPanelLength());
        }
    }

    private float GetPanelLength()
    {
        float panelLength = 0;
        for (int i = 0; i < m_typeArray.Length; i++)
        {
            float cellLength = m_direction == Direction.Horizontal ? GetCellByType(i).rectTrans.sizeDelta.x : GetCellByType(i).rectTrans.sizeDelta.y;
            // GetRowCount is fixed at 1, so each item adds its length plus one spacing. With
            // 100-long cells, spacing 10 and m_top 0, item 0 gets endPos 10, localPos 60 and
            // beginPos 110, and item 1 gets 120, 170 and 220; beginPos is the far edge.
            panelLength += (GetRowCount() * cellLength + m_spacing);
            m_cellPosDic.Add("beginPos" + i, panelLength + m_top);
            m_cellPosDic.Add("localPos" + i, panelLength - cellLength / 2);
            m_cellPosDic.Add("endPos" + i, panelLength + m_top - cellLength);
        }
        return panelLength + m_top;
    }

    private int GetRowCount()
    {
        return 1;
    }

    private void OnValueChanged()
    {
        var newPos = m_Rect.anchoredPosition;
        //innerPos表示内容相对scrollView起点的滚动偏移
        float innerPos = m_direction == Direction.Horizontal ? -newPos.x : newPos.y;
        var viewSize = m_ScrollRect.GetComponent<RectTransform>().sizeDelta;
        float viewLength = m_direction == Direction.Horizontal ? viewSize.x : viewSize.y;

        // Three keys are stored per item, so Count / 3 is the item count. This pass frees cells
        // wholly outside the view, whose far edge lies before the offset or whose near edge lies
        // past its end.
        for (int i = 0; i < m_cellPosDic.Count / 3; i++)
        {
            if (m_usedObjectDic.ContainsKey("index"+i))
            {
                var cell = m_usedObjectDic["index"+i];
                if (m_cellPosDic["beginPos" + i] < innerPos ||
                    m_cellPosDic["endPos" + i] > viewLength + innerPos)
                {
                    this.FreeCell(cell,i);
                }
            }
        }

        // The same example with offset 150 and view 300 fills items 1 to 4: item 0's far edge 110
        // is below 150 and item 4's near edge 450 just fits.
        for (int i = 0; i < m_cellPosDic.Count / 3; i++)
        {
            if (m_cellPosDic["beginPos" + i] >= innerPos && 
                m_cellPosDic["endPos" + i] <= viewLength + innerPos)
            {
                if (!m_usedObjectDic.ContainsKey("index" + i))
                {
                    if (!m_freedObjectDic.ContainsKey("index" + i))
                    {
                        CreateCell(i);
                    }
                    else
                    {
                        GameObject cell = m_freedObjectDic["index" + i];
                        cell.SetActive(true);
                        m_freedObjectDic.Remove("index" + i);
                        m_usedObjectDic.Add("index" + i,cell);
                    }
                }
            }
        }
    }

    public enum Direction
    {
        Horizontal,
        Vertical
    }


}
