/*
 * Enlarges the object's x and y scale on screens wider than 1280:720 so the content spans the
 * extra width; on narrower or equal screens nothing changes.
 */
using UnityEngine;

public partial class ScaleRatio : MonoBehaviour {
    public static readonly float BASE_WIDTH = 1280f;
    public static readonly float BASE_HEIGHT = 720f;

    // Use this for initialization
    private void Start () {
        m_tranform = this.transform;
        SetScale();
    }

    private void SetScale()
    {
        if ((float)Screen.width / Screen.height > BASE_WIDTH / BASE_HEIGHT)
        {
            // For a 2340x1080 screen, baseRatio = 1.778 * 1080 = 1920 and percentScale = 2340 /
            // 1920 ≈ 1.22.
            baseRatio = (BASE_WIDTH / BASE_HEIGHT) * Screen.height;
            percentScale = Screen.width / baseRatio;
            m_tranform.localScale = new Vector3(m_tranform.localScale.x * percentScale, m_tranform.localScale.y * percentScale, 1);
        }
    }
}
