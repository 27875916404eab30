/*
 * Grows or shrinks this rect's height by the vertical space a width-matched canvas gains or loses
 * relative to its reference height.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ScrollAdapter : MonoBehaviour
{
	private void Start()
	{
		CanvasScaler canvasScaler = base.transform.GetComponentInParent<CanvasScaler>();
		if (canvasScaler == null)
		{
			return;
		}
		if (canvasScaler.matchWidthOrHeight == 0f)
		{
			rectCom = base.transform.GetComponent<RectTransform>();
			Vector2 sizeDelta = rectCom.sizeDelta;
			finalSize = sizeDelta;
			// With reference 1280x720 on a 1024x768 screen, scale is 1.25 and the height grows by
			// 768 x 1.25 - 720 = 240 units.
			float scale = canvasScaler.referenceResolution.x / (float)Screen.width;
			float height = (float)Screen.height * scale - canvasScaler.referenceResolution.y + finalSize.y;
			finalSize = new Vector2(finalSize.x, height);
			rectCom.sizeDelta = finalSize;
		}
	}
}
