/*
 * On enable, converts this RectTransform's bottom-left and top-right world corners into viewport
 * coordinates of the camera named UICamera. It publishes them as the global shader vector
 * _ClipArea in the order (xMin, xMax, yMin, yMax).
 */
using UnityEngine;

public partial class UGUIClipParticle : MonoBehaviour
{
	private void OnEnable()
	{
		if (GameObject.Find("UICamera"))
		{
			this.uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
		}
		this.mRect = (base.transform as RectTransform);
		this.mRect.GetWorldCorners(this.corners);
		// Without a UICamera, the viewPos values already stored are used for the clip area.
		if (this.uiCamera)
		{
			this.viewPos[0] = this.uiCamera.WorldToViewportPoint(this.corners[0]);
			// GetWorldCorners returns corners in the order bottom-left, top-left, top-right,
			// bottom-right, so indices 0 and 2 are opposite corners.
			this.viewPos[1] = this.uiCamera.WorldToViewportPoint(this.corners[2]);
		}
		this.clipArea = new Vector4(this.viewPos[0].x, this.viewPos[1].x, this.viewPos[0].y, this.viewPos[1].y);
		Shader.SetGlobalVector("_ClipArea", this.clipArea);
	}
}
