using UnityEngine;

/// <summary>
/// Whether the monster uses the glowing-eye materials, and those materials.
/// </summary>
public partial class EyeLumMonsterControl : MonoBehaviour
{
    RoleShaderChange roleShaderChange;
    public bool isEyeLum;
    public Material eyeLumMaterial;
    public Material worldEyeLumMaterial;
}
