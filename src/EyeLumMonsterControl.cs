/*
 * On Awake, if isEyeLum is set, gives the role its eye-lum look. It assigns eyeLumMaterial to the
 * first child skinned mesh. If a RoleShaderChange sits on the same object, it also replaces that
 * component's world material with the eye-lum world variant.
 */
using UnityEngine;

public partial class EyeLumMonsterControl : MonoBehaviour
{
	/// <summary>
	/// Searches the children again on every access and returns the first SkinnedMeshRenderer found,
	/// or null when there is none.
	/// </summary>
	private SkinnedMeshRenderer roleRender
	{
		get
		{
			SkinnedMeshRenderer skinnedMeshRenderer = null;
			SkinnedMeshRenderer[] componentsInChildren = base.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (SkinnedMeshRenderer childRenderer in componentsInChildren)
			{
				skinnedMeshRenderer = childRenderer;
				break;
			}
			return skinnedMeshRenderer;
		}
	}

	public void Awake()
	{
		if (base.GetComponent<RoleShaderChange>())
		{
			this.roleShaderChange = base.GetComponent<RoleShaderChange>();
		}
		this.ChangeToEyeLum(this.isEyeLum);
	}

	private void ChangeToEyeLum(bool eyeLum)
	{
		if (eyeLum)
		{
			if (this.roleRender)
			{
				// Setting sharedMaterial assigns the asset itself, without creating a per-renderer
				// instance.
				this.roleRender.sharedMaterial = this.eyeLumMaterial;
			}
			if (this.roleShaderChange)
			{
				this.roleShaderChange.worldMaterial = this.worldEyeLumMaterial;
			}
		}
	}
}
