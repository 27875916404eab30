/*
 * On Start, chooses which axis the CanvasScaler on this object matches: screens wider than the
 * reference resolution's ratio match height (1), others width (0). E.g. reference 1280x720 is
 * 1.78, and a 2340x1080 screen at 2.17 gets 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenAdapter : MonoBehaviour {
    static float BASE_WIDTH = 1280f;
    static float BASE_HEIGHT = 720f;
    private float baseRatio;
    private float percentScale;

    private Transform m_tranform;

    void Start () {
        m_tranform = transform;
        CheckScale();
    }

    void CheckScale()
    {
        float realRatio = Screen.width * 1.0f / Screen.height;

        CanvasScaler canvasScaler = gameObject.GetComponent<CanvasScaler>();

        if (canvasScaler != null) {
            Vector2 baseResolution = canvasScaler.referenceResolution;
            float baseRatio = baseResolution.x / baseResolution.y;
            if (realRatio > baseRatio)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
            else {
                canvasScaler.matchWidthOrHeight = 0;
            }
        }
    }
}
