
/// <summary>
/// Defines nothing beyond its constructor, so it behaves exactly like BuffBase.
/// </summary>
public class ReflectDamageBuff : BuffBase
{
    public ReflectDamageBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel) { }
}
