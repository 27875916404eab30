/// <summary>
/// 不可移动状态
/// </summary>
public class CantMoveBuff : BuffBase
{
    /// <summary>
    /// Adds no logic of its own beyond the BuffBase constructor.
    /// </summary>
    public CantMoveBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
    }
}
