/*
 * Keeps a camera that is a child of another camera in step with its parent. On enable it finds
 * both cameras and turns this one on. Each frame it then copies the parent's field of view and
 * enabled state.
 */
using UnityEngine;

public partial class TextCameraSetting : MonoBehaviour
{
	private void OnEnable()
	{
		if (base.transform.parent != null && base.transform.parent.GetComponent<Camera>())
		{
			this.mainCamera = base.transform.parent.GetComponent<Camera>();
		}
		this.textCamera = base.GetComponent<Camera>();
		// After these lines the camera is always enabled, whatever state it was in before.
		this.textCamera.enabled = false;
		if (!this.textCamera.enabled)
		{
			this.textCamera.enabled = true;
		}
	}

	private void Update()
	{
		// mainCamera is only assigned when the parent has a Camera; Update depends on that.
		if (this.textCamera.fieldOfView != this.mainCamera.fieldOfView)
		{
			this.textCamera.fieldOfView = this.mainCamera.fieldOfView;
		}
		if (this.textCamera.enabled != this.mainCamera.enabled)
		{
			this.textCamera.enabled = this.mainCamera.enabled;
		}
	}
}
