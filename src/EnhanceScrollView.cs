/*
 * Lays out UI items along animation curves. Items are registered with insertEnhanceItem, and
 * initConfig gives each a fixed CenterOffSet and picks a centre. Every layout reads the position,
 * height, scale and depth curves at one shared horizontal value plus each item's offset, and the
 * item read at 0.5 is treated as the centre. Clicks and arrow buttons tween that value over
 * lerpDuration, while drags move it directly and snap on release. canChangeItem blocks new
 * selections until a tween ends, and the Lua callback stored by initConfig hears about centre
 * changes and repeated clicks.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.Events;

[CustomLuaClass]
public partial class EnhanceScrollView : MonoBehaviour
{
    #region Inspector Settings

    public void EnableDrag(bool isEnabled)
    {
        if(isEnabled)
        {
        }
        
    }
    
    #endregion
    public static EnhanceScrollView GetInstance
    {
        get { return instance; }
    }

    private void Awake()
    {
        // The static instance is whichever EnhanceScrollView woke last; items reach it through
        // GetInstance.
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {

    }

    public void insertEnhanceItem(RectTransform trans)
    {
        // Each registered transform must carry a MyUGUIEnhanceItem, and list order fixes
        // CurveOffSetIndex in initConfig.
        listEnhanceItems.Add(trans.gameObject.GetComponent<MyUGUIEnhanceItem>());
    }
    
    public void resetListItems()
    {
        listEnhanceItems.Clear();
        listSortedItems.Clear();
    }

    public void initConfig(LuaFunction callback)
    {

        luaCallBack = callback;
        canChangeItem = true;
        int itemCount = listEnhanceItems.Count;

        // normally divided into 10000, use 10000 base to make up the one item enhance scrollview
        dFactor = Mathf.RoundToInt((float)1 / itemCount * 10000f) * 0.0001f;
        mCenterIndex = itemCount / 2;
        if (itemCount % 2 == 0)
            mCenterIndex = itemCount / 2 - 1;

        int idx = 0;
        // Walking backwards, item i gets offset dFactor*(mCenterIndex - (count-1-i)); with 3
        // items, item 2 gets 0.3333, item 1 gets 0 and item 0 gets -0.3333.
        for (var i = itemCount - 1; i >= 0; i--)
        {
            var item = listEnhanceItems[i];
            item.CurveOffSetIndex = i;
            item.CenterOffSet = dFactor * (mCenterIndex - idx);

            item.SetSelectState(false);

            var trans = item.gameObject;
            var udragview = trans.GetComponent<UDragEnhanceView>();
            if (udragview != null)
            {
                udragview.SetScrollView(this);
            }

            idx++;
        }

        // An out-of-range start index falls back to the computed centre.
        if (startCenterIndex < 0 || startCenterIndex >= itemCount)
        {
            startCenterIndex = mCenterIndex;
        }
        listSortedItems = new List<EnhanceItem>(listEnhanceItems.ToArray());

        totalHorizontalWidth = cellWidth*itemCount;
        totalHorizontalHeight = 30*itemCount;
        curCenterItem = listEnhanceItems[startCenterIndex];
        // according to the the current center item , compare with half value
        curHorizontalValue = 0.5f - curCenterItem.CenterOffSet;
        // With 3 items and item 1 as the start centre this value is 0.5, so item 1 is read at 0.5;
        // the layout is applied at once without a tween.
        LerpTweenToTarget(0, curHorizontalValue);

        EnableDrag(true);
    }

    private void LerpTweenToTarget(float originValue, float targetValue, bool needTween = false)
    {
        // Without a tween, items are re-sorted, the layout jumps to targetValue and the selection
        // colours update. With a tween, only origin, target and timer are stored and Update
        // animates. Either way any tween in progress is replaced.
        if (!needTween)
        {
            // sort the enhance item first
            SortEnhanceItem();
            originHorizontalValue = targetValue;
            UpdateEnhanceScrollView(targetValue);
            OnTweenOver();
        }
        else
        {
            originHorizontalValue = originValue;
            curHorizontalValue = targetValue;
            mCurrentDuration = 0; // reset to zero
        }

        enableLerpTween = needTween;
    }

    public void DisableLerpTween()
    {
        enableLerpTween = false;
    }

    public void UpdateEnhanceScrollView(float fValue)
    {
        for (var i = 0; i < listEnhanceItems.Count; i++)
        {
            var scrollItem = listEnhanceItems[i];
            var posX = GetXPosValue(fValue, scrollItem.CenterOffSet);
            var posY = GetYPosValue(fValue, scrollItem.CenterOffSet);
            var itemScale = GetScaleValue(fValue, scrollItem.CenterOffSet);
            // Each curve is read at the shared value plus the item's offset; X is scaled by
            // cellWidth times count, and Y by 30 times count, minus 197.
            var itemDepth = depthCurve.Evaluate(fValue + scrollItem.CenterOffSet);
            scrollItem.UpdateScrollViewItems(posX, itemDepth, depthFactor, listEnhanceItems.Count, posY, itemScale);
        }
    }

    private void Update()
    {
        if (enableLerpTween)
        {
            TweenViewToTarget();
        }
    }

    /// <summary>
    ///  update enhance scroll view
    /// </summary>
    private void TweenViewToTarget()
    {
        // tween when duration greater than zero
        mCurrentDuration += Time.deltaTime;

        // limit time 
        if (mCurrentDuration > lerpDuration)
            mCurrentDuration = lerpDuration;

        // Progress is elapsed time over lerpDuration, capped at 1; e.g. a 0.2 duration is halfway
        // after 0.1 seconds. Reaching the end allows item changes again and applies the selection
        // colours.
        var sliderValue = mCurrentDuration / lerpDuration;
        var fValue = Mathf.Lerp(originHorizontalValue, curHorizontalValue, sliderValue);
        UpdateEnhanceScrollView(fValue);

        if (mCurrentDuration >= lerpDuration)
        {
            // change item
            canChangeItem = true;
            enableLerpTween = false;
            OnTweenOver();
        }
    }

    private void OnTweenOver()
    {
        if (preCenterItem != null)
        {
            preCenterItem.SetSelectState(false);
        }
		if (curCenterItem != null)
		{
			curCenterItem.SetSelectState(true);
        }
    }

    #region COMPUTE RESULT 

    private float GetScaleValue(float sliderValue, float added)
    {
        var value = scaleCurve.Evaluate(sliderValue + added);
        return value;
    }

    private float GetXPosValue(float sliderValue, float added)
    {
        var value = positionCurve.Evaluate(sliderValue + added) * totalHorizontalWidth;
        return value;
    }

    private float GetYPosValue(float sliderValue, float added)
    {
        var value = yPositionValue.Evaluate(sliderValue + added) * totalHorizontalHeight - 197f;
        return value;
    }

    #endregion

    private int GetMoveCurveFactorCount(EnhanceItem preCenterItem, EnhanceItem newCenterItem)
    {
        // Sorts by current x first so RealIndex follows on-screen order; the result is how many
        // slots apart the two items are.
        SortEnhanceItem();
        var diffIndex = Mathf.Abs(newCenterItem.RealIndex) - Mathf.Abs(preCenterItem.RealIndex);
        return Mathf.Abs(diffIndex);
    }

    /// <summary>
    ///  sort the item position x
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int SortPosition(EnhanceItem a, EnhanceItem b)
    {
        var vec = a.transform.localPosition;
        return vec.x.CompareTo(b.transform.localPosition.x);
    }

    /// <summary>
    /// refresh the item order
    /// </summary>
    private void SortEnhanceItem()
    {
        // RealIndex becomes each item's rank by local x, with 0 for the leftmost.
        listSortedItems.Sort(SortPosition);
        for (var i = listSortedItems.Count - 1; i >= 0; i--)
        {
            listSortedItems[i].RealIndex = i;
        }
    }

    /// <summary>
    /// for nitativise callback 
    /// </summary>
    /// <param name="id"></param>
    public void SetLuaCallback(int id, bool flag)
    {
        // luaCallBack is stored by initConfig, so this must not run before it.
        luaCallBack.call(id, flag);
    }
    
    public void SetHorizontalTargetItemIndex(EnhanceItem selectItem)
    {
        // Ignored while a tween or snap is still running.
        if (!canChangeItem)
            return;

        var isRepeat = curCenterItem == selectItem; // -- 重复点击
        // Clicking the current centre only notifies Lua with flag true, and only when no tween is
        // running.
        if (isRepeat)
        {
            if (enableLerpTween == false)
            {
                SetLuaCallback(selectItem.CurveOffSetIndex, true);
            }

            return;
        }

        canChangeItem = false;
        preCenterItem = curCenterItem;
        curCenterItem = selectItem;

        // compare with the center position to distinguish the direction
        float centerXValue = positionCurve.Evaluate(0.5f) * totalHorizontalWidth;
        bool direction = false;
        if (selectItem.transform.localPosition.x > centerXValue)
        {
            direction = true;
        }

        int moveFactor = GetMoveCurveFactorCount(preCenterItem, selectItem);
        float tempValue = curHorizontalValue;
        LerpTweenToTarget(tempValue, curHorizontalValue + (direction ? -1 : 1) * dFactor * moveFactor , true);
    }

    public void OnBtnRightClick()
    {
        if (!canChangeItem)
            return;
        // Steps CurveOffSetIndex up, wrapping from the last item to 0.
        var newIdx = curCenterItem.CurveOffSetIndex + 1;
        if (newIdx > listEnhanceItems.Count - 1)
            newIdx = 0;
        SetHorizontalTargetItemIndex(listEnhanceItems[newIdx]);

    }

    public void OnBtnLeftClick()
    {
        if (!canChangeItem)
            return;
        // Steps CurveOffSetIndex down, wrapping from 0 to the last item.
        var newIdx = curCenterItem.CurveOffSetIndex - 1;
        if (newIdx < 0)
            newIdx = listEnhanceItems.Count - 1;
        SetHorizontalTargetItemIndex(listEnhanceItems[newIdx]);

    }

    public void OnDragEnhanceViewMove(Vector2 delta)
    {
        if (Mathf.Abs(delta.x) > 0)
        {
            // A drag moves the value by delta.x times factor and lays out at once, which also
            // stops any running tween.
            curHorizontalValue += delta.x * factor;
            LerpTweenToTarget(0, curHorizontalValue);
        }
    }

    /// <summary>
    /// mainly deal with the horizontal value computation
    /// </summary>
    public void OnDragEnhanceViewEnd()
    {
        // Snaps to the item whose offset best fits the fractional part of the value, keeping the
        // whole part. With 3 items and value 0.8, item 0 (offset -0.3333) gives the smallest
        // difference, so the target is 0 + 0.5 + 0.3333 = 0.8333, where item 0 is read at 0.5.
        int closedItemIndex = 0; // the center index
        var diffValue = curHorizontalValue - (int) curHorizontalValue; // (-1.x)-(-1) or punish 1.x - 1
        var closestDiff = float.MaxValue; // delta value
        float baseNum = 0.5f * ((curHorizontalValue < 0) ? (-1) : 1);
        for (var i = 0; i < listEnhanceItems.Count; i++)
        {
            var diff = Mathf.Abs(Mathf.Abs(diffValue) - Mathf.Abs(baseNum - listEnhanceItems[i].CenterOffSet));
            if (diff < closestDiff)
            {
                closedItemIndex = i;
                closestDiff = diff;
            }
        }

        originHorizontalValue = curHorizontalValue;
        float targetValue = (int) curHorizontalValue + (baseNum - listEnhanceItems[closedItemIndex].CenterOffSet);
        preCenterItem = curCenterItem;
        curCenterItem = listEnhanceItems[closedItemIndex];
        LerpTweenToTarget(originHorizontalValue, targetValue, needTween: true);

        // Further selections wait until this snap tween finishes.
        canChangeItem = false;
    }
}
