using UnityEngine;

/// <summary>
/// One item of an EnhanceScrollView: the view places it along its curves, and it reports taps back to the view.
/// </summary>
public class EnhanceItem : MonoBehaviour
{
    /// <summary>
    /// The item's place in the view's list, which sets its offset on the curves.
    /// </summary>
    public int CurveOffSetIndex { get; set; }

    /// <summary>
    /// The item's rank from left to right on screen, worked out when the view sorts its items.
    /// </summary>
    public int RealIndex { get; set; }

    /// <summary>
    /// How far along the curves this item sits from the centred one.
    /// </summary>
    public float CenterOffSet { get; set; }

    private void Start()
    {
        OnStart();
    }

    /// <summary>
    /// Moves and scales the item as the view computed, and sets its draw order from the depth curve.
    /// </summary>
    public void UpdateScrollViewItems(float xValue, float depthCurveValue, int depthFactor, float itemCount, float yValue, float scaleValue)
    {
        transform.localPosition = new Vector3(xValue, yValue, transform.localPosition.z);
        SetItemDepth(depthCurveValue, depthFactor, itemCount);
        transform.localScale = new Vector3(scaleValue, scaleValue, transform.localScale.z);
    }

    protected void OnClickEnhanceItem()
    {
        EnhanceScrollView.GetInstance.SetHorizontalTargetItemIndex(this);
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void SetItemDepth(float depthCurveValue, int depthFactor, float itemCount)
    {
    }

    public virtual void SetSelectState(bool isCenter)
    {
    }
}
