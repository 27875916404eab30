using UnityEngine;

/// <summary>
/// The data half of RoleShaderChange: the role's renderer and the materials it switches between by
/// scene.
/// </summary>
public partial class RoleShaderChange
{
    public SkinnedMeshRenderer roleRender;
    public bool hasUiShowFx;
    public Material forgiveMaterial;
    public Material uiMaterial;
    public Material worldMaterial;
    private Material motonoMaterial;
    private ActorRendererMesh Rendermesh;
}
