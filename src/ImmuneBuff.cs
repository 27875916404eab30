/*
 * Collects up to ten function type values from the five FunctionParam and five UpgradeParam
 * fields, with zeros dropped. It then answers whether a given function type appears among them.
 */
using System.Collections.Generic;

public class ImmuneBuff : BuffBase
{
    private List<int> ImmuneFuncList = new List<int>();

    public ImmuneBuff(BuffData data, int skillLevel, int skillMaxLevel) : base(data, skillLevel, skillMaxLevel)
    {
        ImmuneFuncList.Add(data.FunctionParam1);
        ImmuneFuncList.Add(data.FunctionParam2);
        ImmuneFuncList.Add(data.FunctionParam3);
        ImmuneFuncList.Add(data.FunctionParam4);
        ImmuneFuncList.Add(data.FunctionParam5);

        ImmuneFuncList.Add(data.UpgradeParam1);
        ImmuneFuncList.Add(data.UpgradeParam2);
        ImmuneFuncList.Add(data.UpgradeParam3);
        ImmuneFuncList.Add(data.UpgradeParam4);
        ImmuneFuncList.Add(data.UpgradeParam5);
        // Because zeros are removed, IsImmuned(0) always returns false.
        ImmuneFuncList.RemoveAll(i => i == 0);
    }

    /// <summary>
    /// This is a linear scan, so duplicate entries make no difference.
    /// </summary>
    public bool IsImmuned(int functype)
    {
        foreach (int i in ImmuneFuncList)
        {
            if (i == functype)
            {
                return true;
            }
        }
        return false;
    }
}
