/*
 * Sets the attached CanvasScaler to match height on screens wider than its reference resolution
 * and to match width otherwise, so the whole reference area stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ScreenAdapter : MonoBehaviour
{
	public static float BASE_WIDTH;

	public static float BASE_HEIGHT;

	static ScreenAdapter()
	{
		BASE_WIDTH = 1280f;
		BASE_HEIGHT = 720f;
	}

	private void Start()
	{
		m_tranform = base.transform;
		CheckScale();
	}

	private void CheckScale()
	{
		float screenRatio = (float)Screen.width / (float)Screen.height;
		CanvasScaler canvasScaler = base.gameObject.GetComponent<CanvasScaler>();
		if (canvasScaler != null)
		{
			Vector2 referenceResolution = canvasScaler.referenceResolution;
			float referenceRatio = referenceResolution.x / referenceResolution.y;
			// With a 1280x720 reference, a 2436x1125 screen gives about 2.17, above 1.78, so
			// height is matched.
			if (screenRatio > referenceRatio)
			{
				canvasScaler.matchWidthOrHeight = 1f;
			}
			else
			{
				canvasScaler.matchWidthOrHeight = 0f;
			}
		}
	}
}
