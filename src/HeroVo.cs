/*
 * Bundles one hero's progression values, template data, equipment list and skill list. Progression
 * lives in a HeroLevel struct that the constructor copies in, and the public properties read and
 * write its fields directly, clamping every write.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroVo {

	/// 英雄等级
	public struct HeroLevel
	{
		/// 等级
		public int Level;
		/// 品阶
		public int Quality;
		/// 星级
		public int Star;
		/// 经验
		public int Exp;
	}

	/// 英雄技能
	public struct HeroSkill
	{
		/// 技能id
		public int SkillID;
		/// 技能等级
		public int SkillLevel;
	}

	// 英雄当前段位
	private HeroLevel m_heroLevel;

	// 是否为主角
	private bool m_isLord;

	// 所属武将的模型数据
	private HeroData m_heroTemplateData;

	private List<HeroFightEquipInfo> m_equipmentInfos;
	public List<HeroFightEquipInfo> EquipmentInfos { get{ return m_equipmentInfos; } }

	private List<HeroSkill> m_skills;
	public List<HeroSkill> Skills
	{
		get { return m_skills; }
		set { m_skills = value; }
	}


	/// <summary>
	/// Values are stored as given, without the clamping the setters apply. An omitted or null list
	/// leaves its field null, so EquipmentInfos and Skills may return null.
	/// </summary>
	public HeroVo(HeroLevel heroLevelData, HeroData herodata, List<HeroFightEquipInfo> equipment = null, List<HeroSkill> skills = null)
	{
		m_heroLevel = heroLevelData;
		m_heroTemplateData = herodata;
		if (equipment != null) {
			m_equipmentInfos = equipment;
		}
        if (skills != null)
        {
            m_skills = skills;
        }
	}

	public HeroData HeroData
	{
		get{ return m_heroTemplateData; }
	}
	public int Level
	{
		get{ return m_heroLevel.Level; }
		// Writes below 1 store 1, so 0 or -5 both become 1. QualityLevel and StarLevel follow the
		// same rule, while Exp floors at 0.
		set{ m_heroLevel.Level = Mathf.Max(value, 1); }
	}
	public int QualityLevel
	{
		get{ return m_heroLevel.Quality; }
		set{ m_heroLevel.Quality = Mathf.Max(value, 1); }
	}
	public int StarLevel
	{
		get{ return m_heroLevel.Star; }
		set{ m_heroLevel.Star = Mathf.Max(value, 1); }
	}
	public int Exp
	{
		get{ return m_heroLevel.Exp; }
		set{ m_heroLevel.Exp = Mathf.Max(value, 0); }
	}

	public bool IsLord
	{
		get{ return m_isLord; }
		set{ m_isLord = value; }
	}
}
