/*
 * Abstract base for a lord fight's flow, in which subclasses supply the start BGM, creation of the
 * first formations, the map resource ID, their original-property setup and the fight end. The
 * private fight type is initialized to Unknown and not reassigned in this class.
 */
using UnityEngine;

public abstract class LordFightController : InstanceObject
{
    private FightController.FightType m_fightType = FightController.FightType.Unknown;
	public LordFightController(FightManager manager)
        : base(manager)
	{ 
        
	}

    /// <summary>
    /// Returns the private field, which this class leaves at Unknown.
    /// </summary>
    public FightController.FightType GetFightType()
    {
        return m_fightType;
    }

    /// <summary>
    /// 播放战斗开始BGM
    /// </summary>
    public abstract void EnableBGM();
    /// <summary>
    /// 加载战斗初始士兵
    /// </summary>
    public abstract void CreateBeginFormations();
    /// <summary>
    /// 战斗加载地图资源
    /// </summary>
    /// <returns></returns>
    public abstract int GetMapResourceID();

    /// <summary>
    /// 首次战斗创建角色后需要更新士兵属性的一些私有属性
    /// </summary>
    public abstract void InitBeginFormationsOriginalProperty();
    /// <summary>
    /// 战斗结束
    /// </summary>
    public abstract void FightEnd();


}
