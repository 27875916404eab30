/*
 * Chooses a role's skinned-mesh material by active scene on Awake and sets hasUiShowFx, which
 * RoleUiFxControl reads. motonoMaterial is captured first, unless one is already assigned. It
 * comes from the MeshRenderer on an ActorRendererMesh's animator when that component is present,
 * and otherwise from the first child skinned mesh. SetForgiveMaterial and SetUnforgiveMaterial
 * swap the animator mesh between forgiveMaterial and that captured material. ChangeToUI switches
 * the skinned mesh back to the UI material.
 */
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;

[CustomLuaClass]
public partial class RoleShaderChange : MonoBehaviour
{
	public void Awake()
	{
		// Clearing the cache makes RoleShader search the children again.
		this.roleRender = null;
		if (this.motonoMaterial == null)
		{
			this.Rendermesh = base.GetComponent<ActorRendererMesh>();
			if (this.Rendermesh == null)
			{
				if (this.RoleShader != null)
				{
					// Reading .material creates this renderer's own instance, so motonoMaterial is
					// a per-role copy.
					this.motonoMaterial = this.RoleShader.material;
				}
			}
			else
			{
				this.motonoMaterial = this.Rendermesh.m_meshAnimator.GetComponent<MeshRenderer>().material;
			}
		}
		Scene activeScene = SceneManager.GetActiveScene();
		// The world map gets the world material; every other scene except TestFight and LordFight
		// gets the UI material and shows UI effects; those two fight scenes get motonoMaterial.
		if (activeScene.name == "WorldMapScene")
		{
			this.ChangeRoleMaterial(this.worldMaterial);
			this.hasUiShowFx = false;
		}
		else if (activeScene.name != "TestFight" && SceneManager.GetActiveScene().name != "LordFight")
		{
			this.ChangeRoleMaterial(this.uiMaterial);
			this.hasUiShowFx = true;
		}
		else if (this.motonoMaterial != null)
		{
			this.ChangeRoleMaterial(this.motonoMaterial);
			this.hasUiShowFx = false;
		}
	}

	public void SetForgiveMaterial()
	{
		if (this.Rendermesh != null)
		{
			this.Rendermesh.m_meshAnimator.GetComponent<MeshRenderer>().material = this.forgiveMaterial;
		}
	}

	public void SetUnforgiveMaterial()
	{
		if (this.Rendermesh != null)
		{
			this.Rendermesh.m_meshAnimator.GetComponent<MeshRenderer>().material = this.motonoMaterial;
		}
	}

	public void ChangeToUI()
	{
		this.ChangeRoleMaterial(this.uiMaterial);
	}

	/// <summary>
	/// Does nothing if either the skinned mesh or the material is missing.
	/// </summary>
	private void ChangeRoleMaterial(Material mat)
	{
		if (this.RoleShader && mat)
		{
			this.RoleShader.sharedMaterial = mat;
		}
	}

	/// <summary>
	/// Caches the first child SkinnedMeshRenderer. If no child has one, null is stored and the
	/// search runs again on the next access.
	/// </summary>
	private SkinnedMeshRenderer RoleShader
	{
		get
		{
			if (this.roleRender == null)
			{
				SkinnedMeshRenderer skinnedMeshRenderer = null;
				SkinnedMeshRenderer[] componentsInChildren = base.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
				foreach (SkinnedMeshRenderer childRenderer in componentsInChildren)
				{
					skinnedMeshRenderer = childRenderer;
					break;
				}
				this.roleRender = skinnedMeshRenderer;
				return this.roleRender;
			}
			return this.roleRender;
		}
	}
}
