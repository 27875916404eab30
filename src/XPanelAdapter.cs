/*
 * When CSharpUtils.IsiPhoneX returns true, insets the RectTransform by 66 units left and right and
 * 31 at the bottom.
 */
using UnityEngine;

public class XPanelAdapter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (CSharpUtils.IsiPhoneX())
        {
            RectTransform rect = this.gameObject.GetComponent<RectTransform>();
            rect.offsetMax = new Vector2(-66, 0) + rect.offsetMax;
            rect.offsetMin = new Vector2(66, 31) + rect.offsetMin;
        }
    }
}
