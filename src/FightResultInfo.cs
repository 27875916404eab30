/*
 * Holds the settlement data of one fight. FightResultHeroInfo carries one hero's experience gain
 * and damage. FightResultInfo collects the star rating, the player's experience and gold, the
 * fight outcome, the heroes in the order they were added, and the dropped props merged by ID.
 * Setters fill it, and getters read it back for the result display.
 */
using System.Collections.Generic;

public class FightResultHeroInfo
{
	private HeroVo m_hero;
	private int m_heroAddExp;
	private int m_heroDamage;
	private bool m_isFullExpBeforeAddExp;				// 加经验前已满级
	
	public FightResultHeroInfo(HeroVo hero , int addExp , int damage)
	{
		m_hero = hero;
		m_heroAddExp = addExp;
		m_heroDamage = damage;
	}
	
	/// <summary>
	/// 获得加的经验
	/// </summary>
	public int GetHeroAddExp()
	{
		return m_heroAddExp;
	}
	
	/// <summary>
	/// 获得对BOSS伤害
	/// </summary>
	public int GetHeroDamage()
	{
		return m_heroDamage;
	}
	
	public HeroVo GetHeroVo()
	{
		return m_hero;
	}
	
	public bool IsFullExpBeforeAddExp()
	{
		return m_isFullExpBeforeAddExp;
	}
}
/// <summary>
/// 关卡战斗结算的英雄信息类
/// 只存储游戏功能需要的数据
/// 为了动画效果，由其它类保存动画中需要动态变化的参数
/// 此类数据修改后存盘
/// </summary>
public class FightResultInfo
{
	private int m_star;							// 关卡星级
	private int m_masterAddExp;					// 玩家加的EXP
	private int m_masterAddGold;				// 玩家加的钱
	private bool m_isCanGoOn;					// 是否可以继续战斗
	private bool m_isShowStar;
	private FightSceneManager.FightResult m_fightResult;		// 战斗结果
	private List<FightResultHeroInfo> m_fightHeros = new List<FightResultHeroInfo>();
	private Dictionary<int , Prop> m_fightDrops = new Dictionary<int, Prop>();
	
	public FightResultInfo()
	{
	}
	
	public void SetIsShowStar(bool val)
	{
		m_isShowStar = val;
	}
	
	public bool IsShowStar()
	{
		return m_isShowStar;
	}
	
	public void SetIsCanGoOn(bool val)
	{
		m_isCanGoOn = val;
	}
	
	public bool IsCanGoOn()
	{
		return m_isCanGoOn;
	}
	
	public void SetStar(int val)
	{
		m_star = val;
	}
	
	public int GetStar()
	{
		return m_star;
	}
	
	public void SetMaterAddExp(int val)
	{
		m_masterAddExp = val;
	}

	public int GetMasterAddExp()
	{
		return m_masterAddExp;
	}

	public void SetMasterAddGold(int val)
	{
		m_masterAddGold = val;
	}
	
	public int GetMasterAddGold()
	{
		return m_masterAddGold;
	}

	public void SetFightResult(FightSceneManager.FightResult fightResult)
	{
		m_fightResult = fightResult;
	}
	
	public FightSceneManager.FightResult GetFightResult()
	{
		return m_fightResult;
	}

	/// <summary>
	/// Only FightResult.Win counts as a win; every other result returns false.
	/// </summary>
	public bool IsWin()
	{
		return m_fightResult == FightSceneManager.FightResult.Win;
	}
	
	public void AddFightHeroInfo(FightResultHeroInfo val)
	{
		m_fightHeros.Add(val);
	}
	
	public void AddDropProp(Prop prop)
	{
		// The first Prop with a given ID is stored, and later props with that ID only add their
		// Count to it. Example: ID 5 with count 2 and then count 3 leaves one entry with count 5.
		if(m_fightDrops.ContainsKey(prop.GetID()))
			m_fightDrops[prop.GetID()].Count = m_fightDrops[prop.GetID()].Count + prop.Count;
		else
			m_fightDrops.Add(prop.GetID() , prop);   
	}
	
	public Dictionary<int , Prop> GetDropProp()
	{
		// Returns the live dictionary, so a caller's changes alter this result.
		return m_fightDrops;
	}
	
	public FightResultHeroInfo GetFightHeroByIndex(int index)
	{
		FightResultHeroInfo ret = null;
		// An index at or past the end gives null, while a negative index makes List throw.
		if (index < m_fightHeros.Count)
		{
			ret = m_fightHeros[index];
		}
		return ret;
	}
}
