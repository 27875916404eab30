/// <summary>
/// The data half of RoleUiFxControl: the role whose flag shows or hides the UI effects.
/// </summary>
public partial class RoleUiFxControl
{
    private RoleShaderChange roleShaderChange;
}
