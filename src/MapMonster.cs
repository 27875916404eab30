/*
 * A monster whose max and current HP can be overwritten by the total HP that its map value object
 * held at construction.
 */
using UnityEngine;

public class MapMonster : Monster
{
    private int TOTAL_HP;
    private MapMonsterVo m_monsterVo;

	public MapMonster(MonsterData data, MapMonsterVo vo, FightManager manager):base(data,manager)
    {
        TOTAL_HP = vo.TotalHp;
        m_monsterVo = vo;
    }

    public MapMonsterVo MonsterVo
    {
        get
        {
            return m_monsterVo;
        }
        set
        {
            m_monsterVo = value;
        }
    }

    public override void InitProperty()
    {
        base.InitProperty();
    }

    /// <summary>
    /// Run this after InitProperty, which rebuilds the properties from config and would replace
    /// these values.
    /// </summary>
    public void SetMonsterHp()
    {
        GetActorProperty().SetAttributeVal(Property.AttributeType.MaxHP, TOTAL_HP);
        GetActorProperty().SetAttributeVal(Property.AttributeType.CurrentHP, TOTAL_HP);
    }
}
