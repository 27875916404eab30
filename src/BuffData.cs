/// <summary>
/// A configuration record for a buff. The arrays can be null if the loader does not fill them.
/// </summary>
public class BuffData
{
    public int ID;      //激活ID
    public int Name;        //名称
    public float Hit;       //命中裁决修正值
    public int BuffGroup;   //状态组
    public float Probability;   //应用几率
    public int PurgeType;       //驱散类型
    /// <summary>
    /// Purge types that cannot remove this buff.
    /// </summary>
    public int[] PurgedOnlyBy;  //免疫驱散类型
    public float ProbabilityGrow;   //几率年成长性
    public int AddTime;             //激活时间
    public int SaveType;            //存读档优化
    public int DamageNumType;       //伤害数字类型
    public int Condition;           //发动条件
    public int ConditionParam;      //发动条件参数
    public int BuffType;            //激活者状态类型
    public int TargetType;          //目标类型
    public int TargetTypeParam;     //目标类型参数
    public int TargetChoiceType;    //目标选择类型
    public int TargetAI;            //目标AI
    public int TargetAIParam;       //目标AI
    public int AoeType;             //AOE类型
    /// <summary>
    /// Parameters whose meaning depends on AoeType.
    /// </summary>
    public float[] AoeParam;        //AOE参数
    public int FunctionType;        //逻辑类型
    /// <summary>
    /// Parameters 1 to 5 are integers and 6 to 10 are floats; their meaning depends on
    /// FunctionType.
    /// </summary>
    public int FunctionParam1;      //逻辑参数
    public int FunctionParam2;
    public int FunctionParam3;
    public int FunctionParam4;
    public int FunctionParam5;
    public float FunctionParam6;
    public float FunctionParam7;
    public float FunctionParam8;
    public float FunctionParam9;
    public float FunctionParam10;
    /// <summary>
    /// The same integer and float split as the function parameters.
    /// </summary>
    public int UpgradeParam1;       //升级上限
    public int UpgradeParam2;
    public int UpgradeParam3;
    public int UpgradeParam4;
    public int UpgradeParam5;
    public float UpgradeParam6;
    public float UpgradeParam7;
    public float UpgradeParam8;
    public float UpgradeParam9;
    public float UpgradeParam10;
    /// <summary>
    /// Declared as a float, unlike the integer type fields.
    /// </summary>
    public float MonitorType;       //监听类型
    public int MonitorParam1;       //监听参数
    public int MonitorParam2;
    public int MonitorParam3;
    public int MonitorParam4;
    public int MonitorParam5;
    public float MonitorParam6;
    public int MaxTriggerTime;      //最大触发次数
    public float InternalCD;        //内置CD
    public int Event;               //触发时机
    public int[] TriggerBuff;       //触发状态
    public int TargetSelectType;    //目标选择类型
    public int TriBuffTargetType;   //目标类型
    public int TriBuffTargetAI;     //目标AI
    public int TriBuffTargetAIParam;    //目标AI参数
    public float Time;              //持续时间
    /// <summary>
    /// Growth values for duration and frequency, stored as arrays.
    /// </summary>
    public float[] TimeGrow;        //持续时间成长性
    public float Frequnce;          //作用频率
    public float[] FrequnceGrow;    //作用频率成长性
    public int StackType;           //叠加类型
    /// <summary>
    /// Used together with StackType.
    /// </summary>
    public int MaxStack;    
    public int[] BeginCallBuff;     //开始释放
    public int[] EndCallBuff;
    /// <summary>
    /// The effect arrays are parallel lists, one set of values per effect.
    /// </summary>
    public int[] EffectPos;         //特效位置
    public int[] EffectType;        //特效类型
    public int[] Effect;            //特效
    public float[] EffectDelay;     //特效延时
    public int[] Audio;             //音效
    public int[] AudioDelay;        //音效延时
    public int ColorChange;         //变色
    public int[] TextEffect;        //文字特效

    #region BuffData

    /// <summary>
    /// 获取当前BuffConfigDataID
    /// </summary>
    /// <returns></returns>
    public int GetID()
    {
        return ID;
    }
    #endregion
}
