/*
 * IsInView reports whether any tracked position falls inside the main camera's unit viewport and
 * between its clip planes. HideNoRenderingObject turns all listed MeshRenderers on or off and
 * records the state in isRendering.
 */
using UnityEngine;

public partial class ObjectRenderControl : MonoBehaviour
{
	static ObjectRenderControl()
	{
		ObjectRenderControl.rect = new Rect(0f, 0f, 1f, 1f);
	}

	private bool IsInView()
	{
		if (Camera.main == null)
		{
			return false;
		}
		foreach (Transform transform in this.mPoses)
		{
			Vector3 vector = Camera.main.WorldToViewportPoint(transform.position);
			// Rect.Contains uses only x and y. The z check is therefore needed to reject points
			// behind the camera or beyond the far plane; for example, (0.5, 0.5, -2) fails here.
			if (ObjectRenderControl.rect.Contains(vector) && vector.z >= Camera.main.nearClipPlane && vector.z <= Camera.main.farClipPlane)
			{
				return true;
			}
		}
		return false;
	}

	private void HideNoRenderingObject(bool isRender)
	{
		foreach (MeshRenderer meshRenderer in this.mRenders)
		{
			meshRenderer.enabled = isRender;
		}
		this.isRendering = isRender;
	}
}
