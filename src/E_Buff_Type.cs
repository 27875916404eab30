/// <summary>
/// The kinds of buff result a battle report holds (OneBufferResultInfo.BufferType), as the buffs record
/// them and the replay reads them back: ChangeHPOrMPBuff writes 0 for an HP change, ShieldBuff writes 4
/// for a new shield and 5 for a change of its value. An MP change is never recorded.
/// </summary>
public static class E_Buff_Type
{
    public const int E_BUFFER_TYPE_INJURY = 0;
    public const int E_BUFFER_TYPE_MP = 1;
    public const int E_BUFFER_TYPE_SHIELD = 4;
    public const int E_BUFFER_TYPE_SHIELD_CHANGE = 5;
}
