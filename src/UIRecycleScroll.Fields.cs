using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list's inspector values (cell types, direction, margins, spacing) and the cells it shows or keeps.
/// </summary>
public partial class UIRecycleScroll
{
    public List<UIRecycleCell> m_Cells = new List<UIRecycleCell>();
    public Direction m_direction = Direction.Vertical;
    public float m_left = 0f;
    public float m_top = 0f;
    public float m_spacing = 0f;

    private ScrollRect m_ScrollRect;
    private RectTransform m_Rect;
    private LuaFunction CreateCellCall;

    /// <summary>
    /// The cell type of each row.
    /// </summary>
    private int[] m_typeArray;

    /// <summary>
    /// Shown and hidden cells by "index" + row; each row's start, centre and end by "beginPos"/"localPos"/"endPos" + row.
    /// </summary>
    private Dictionary<string, GameObject> m_usedObjectDic = new Dictionary<string, GameObject>();
    private Dictionary<string, GameObject> m_freedObjectDic = new Dictionary<string, GameObject>();
    private Dictionary<string, float> m_cellPosDic = new Dictionary<string, float>();
}
