using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// The carousel's inspector values (the curves items follow, the cell width, the tween time) and its state.
/// </summary>
public partial class EnhanceScrollView
{
    private static EnhanceScrollView instance;

    /// <summary>
    /// Item scale, x position, draw depth and y position along the view, each read at the item's curve value.
    /// </summary>
    public AnimationCurve scaleCurve = new AnimationCurve();
    public AnimationCurve positionCurve = new AnimationCurve();
    public AnimationCurve depthCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
    public AnimationCurve yPositionValue = new AnimationCurve();

    /// <summary>
    /// The item centred at start; out of range means the middle one.
    /// </summary>
    public int startCenterIndex = 0;
    public float cellWidth = 10f;
    public float lerpDuration = 0.2f;

    /// <summary>
    /// Curve units a dragged pixel moves the view.
    /// </summary>
    public float factor = 0.001f;

    private List<EnhanceItem> listEnhanceItems = new List<EnhanceItem>();
    private List<EnhanceItem> listSortedItems = new List<EnhanceItem>();
    private LuaFunction luaCallBack;

    private float totalHorizontalWidth = 500f;
    private float totalHorizontalHeight = 0f;
    private float curHorizontalValue = 0.5f;
    private float originHorizontalValue = 0.1f;
    private float dFactor = 0.2f;
    private float mCurrentDuration = 0f;
    private int mCenterIndex = 0;
    private int depthFactor = 5;
    private bool canChangeItem = true;
    private bool enableLerpTween = true;
    private EnhanceItem curCenterItem;
    private EnhanceItem preCenterItem;
}
