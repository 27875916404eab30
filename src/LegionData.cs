/*
 * A value type bundling a player name, wall level, army list, hero list and buff list. Copying the
 * struct copies the list references, not the lists themselves.
 */
using System.Collections.Generic;
using static ArmyController;

public struct LegionData
{
    public string PlayerName;
    public int m_wallLv;
    public List<ArmyData> m_formationData;
    public List<HeroVo> m_heroData;
    public List<LegionMessageBuffData> m_buffsList;
}
