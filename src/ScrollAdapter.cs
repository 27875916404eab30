/*
 * On Start, when the nearest CanvasScaler on this object or a parent matches width (0), adds to
 * this rect's height the vertical reference units the screen has beyond the reference height. E.g.
 * reference 1280x720 on a 1280x960 screen gives scale 1 and height h + 240.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollAdapter : MonoBehaviour {

    RectTransform rectCom;
    Vector2 finalSize = Vector2.zero;
	// Use this for initialization
	void Start () {
        CanvasScaler canvasScaler = transform.GetComponentInParent<CanvasScaler>();
        if (canvasScaler == null)
            return;
        if (canvasScaler.matchWidthOrHeight == 0)
        {
            rectCom = transform.GetComponent<RectTransform>();
            finalSize = rectCom.sizeDelta;
            float scale;

            Vector2 baseResolution = canvasScaler.referenceResolution;
            scale =  baseResolution.x / Screen.width;

            float height = Screen.height * scale -  canvasScaler.referenceResolution.y + finalSize.y;
            finalSize = new Vector2(finalSize.x, height);

            rectCom.sizeDelta = finalSize;
        }
	}	
}
