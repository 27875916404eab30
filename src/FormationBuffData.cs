//编队数据类
public class FormationBuffData
{
    //编号
    public int ID;
    //Buff名称
    public int Name;
    //Buff分组
    public int BuffGroup;
    //Buff产生概率
    public float Probability;
    //增加时机
    public int AddTime;
    //保存类型
    public int SaveType;
    //条件
    public int Condition;
    //条件参数
    public int ConditionParam;
    //Buff类型
    public int BuffType;
    //目标类型
    public int TargetType;
    //功能类型
    public int FunctionType;
    //功能参数1
    public int FunctionParam1;
    //功能参数2
    public int FunctionParam2;
    //功能参数3
    public int FunctionParam3;
    //功能参数4
    public int FunctionParam4;
    //功能参数5
    public int FunctionParam5;
    //功能参数6
    public int FunctionParam6;
    //功能参数7
    public int FunctionParam7;
    //功能参数8
    public int FunctionParam8;
    //功能参数9
    public int FunctionParam9;
    //功能参数10
    public int FunctionParam10;
    //升级参数1
    public float UpgradeParam1;
    //升级参数2
    public float UpgradeParam2;
    //升级参数3
    public float UpgradeParam3;
    //升级参数4
    public float UpgradeParam4;
    //监听类型
    public int MonitorType;
    //监听参数1
    public int MonitorParam1;
    //监听参数2
    public int MonitorParam2;
    //监听参数3
    public float MonitorParam3;
    //监听参数4
    public int MonitorParam4;
    //监听触发次数
    public int MaxTriggerTime;
    //监听内部CD
    public float InternalCD;
    //触发事件
    public int Event;
    //触发Buff
    public int[] TriggerBuff;
    //选取目标类型
    public int TargetSelectType;
    //触发Buff目标类型
    public int TriBuffTargetType;
    //触发Buff目标AI
    public int TriBuffTargetAI;
    //触发Buff目标AI参数
    public int TriBuffTargetAIParam;

    //持续时间
    public float Time;
    //施加频率
    public float Frequnce;
    //堆叠类型
    public int StackType;
    //最大堆叠数量
    public int MaxStack;
    //开始回调Buff
    public int[] BeginCallBuff;
    //结束回调Buff
    public int[] EndCallBuff;
    //特效位置
    public int[] EffectPos;
    //特效类型
    public int[] EffectType;
    //特效
    public int[] Effect;
    //声音
    public int Audio;
    //亮度变化
    public int ColorChange;
    //飘字特效
    public int[] TextEffect;

    /// <summary> buff的编号 </summary>
    public int GetID()
    {
        return ID;
    }
}
