/*
 * Connects a UGUI Image and Button to the scroll view item logic. A click is forwarded to
 * OnClickEnhanceItem, and depth becomes sibling order. Selection tints the image white or gray and
 * reports a new centre to Lua.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MyUGUIEnhanceItem : EnhanceItem
{
    // Use this for initialization
    protected override void OnStart()
    {
        rawImage = GetComponent<Image>();
        uButton = GetComponent<Button>();
        uButton.onClick.AddListener(OnClickUGUIButton);
    }

    private void OnClickUGUIButton()
    {
        OnClickEnhanceItem();
    }

    protected override void SetItemDepth(float depthCurveValue, int depthFactor, float itemCount)
    {
        // The sibling index is the depth value times the item count, truncated; e.g. 0.5 with 5
        // items gives index 2, and later siblings draw on top.
        var beforeCount = (int) (depthCurveValue * itemCount);
        transform.SetSiblingIndex(beforeCount);
    }

    /// <summary>
    /// change color
    /// </summary>
    /// <param name="isCenter"></param>
    public override void SetSelectState(bool isCenter)
    {
        // Fetches the Image here when OnStart has not set it yet.
        if (rawImage == null)
        {
            rawImage = GetComponent<Image>();
        }

        rawImage.color = (isCenter) ? Color.white : Color.gray;
        if (isCenter)
        {
            EnhanceScrollView.GetInstance.SetLuaCallback(CurveOffSetIndex, false);
        }
    }
}
