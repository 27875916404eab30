using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One side of a legion battle: its formations, the defender's city wall, the side's morale and its
/// soldier counts. Each soldier brings one point of morale; morale and soldiers go down as the
/// formations lose troops, and a side that had morale and lost it all is routed.
/// </summary>
public class LordSideInfo : InstanceObject
{
    /// <summary>
    /// Rows from the front, in the order the armies are built: melee, shooters, cavalry, siege.
    /// </summary>
    private static readonly FormationBase.FormationServices[] ROW_SERVICES =
    {
        FormationBase.FormationServices.Saber,
        FormationBase.FormationServices.Archer,
        FormationBase.FormationServices.Rider,
        FormationBase.FormationServices.Sieger,
    };
    // The wall stands at z = 0; attackers line up on the negative side, defenders behind it.
    private const float FIRST_ROW_DISTANCE = 10f;
    private const float ROW_SPACING = 6f;
    private const float COLUMN_SPACING = 7f;

    private bool m_isAttacker;
    private List<FormationBase> m_formationList = new List<FormationBase>();
    private CityWall m_wall;
    private float m_moral;
    private float m_maxMoral;
    private int m_totalPawnsNum;
    private int m_totalPawnsNumMax;

    /// <summary>
    /// Where the wall sections stand (PartCityWall takes its index here); the scene may set its own.
    /// </summary>
    public Vector3[] WallPos { get; set; }

    public LordSideInfo(bool isAttacker) : base(null)
    {
        m_isAttacker = isAttacker;
        WallPos = TrapPositionBinder.WallPos;
    }

    public float Moral
    {
        get { return m_moral; }
    }

    public float MaxMoral
    {
        get { return m_maxMoral; }
    }

    public int TotalPawnsNum
    {
        get { return m_totalPawnsNum; }
    }

    public int TotalPawnsNumMax
    {
        get { return m_totalPawnsNumMax; }
    }

    public void Update(float deltaTime)
    {
        foreach (FormationBase formation in m_formationList)
        {
            formation.UpdateByTime(deltaTime);
        }
    }

    /// <summary>
    /// Empties the side for a new fight, tearing down the formations' scene objects.
    /// </summary>
    public void Clear(bool isAttacker)
    {
        m_isAttacker = isAttacker;
        foreach (FormationBase formation in m_formationList)
        {
            formation.GetController().DestroyByOther();
        }
        m_formationList.Clear();
        m_wall = null;
        m_moral = 0;
        m_maxMoral = 0;
        m_totalPawnsNum = 0;
        m_totalPawnsNumMax = 0;
    }

    public void AddFormation(List<FormationBase> formations)
    {
        m_formationList.AddRange(formations);
    }

    public void AddFormation(FormationBase formation)
    {
        m_formationList.Add(formation);
    }

    public void AddWall(CityWall wall)
    {
        m_wall = wall;
    }

    public List<FormationBase> GetFormationList()
    {
        return m_formationList;
    }

    /// <summary>
    /// The living formations, written into list (emptied first) when one is given.
    /// </summary>
    public List<FormationBase> GetAliveFormationList(List<FormationBase> list = null)
    {
        if (list == null)
        {
            list = new List<FormationBase>();
        }
        list.Clear();
        foreach (FormationBase formation in m_formationList)
        {
            if (!formation.IsDead())
            {
                list.Add(formation);
            }
        }
        return list;
    }

    public CityWall GetWall()
    {
        return m_wall;
    }

    public void ResetPosition()
    {
        ResetFormationPostion();
    }

    /// <summary>
    /// Lays the side out: each troop formation takes the row of its kind, side by side across the
    /// field; wall sections go to their wall places and traps to the wall's towers.
    /// </summary>
    public void ResetFormationPostion()
    {
        int[] rowCount = new int[ROW_SERVICES.Length];
        foreach (FormationBase formation in m_formationList)
        {
            int row = System.Array.IndexOf(ROW_SERVICES, formation.GetFormationServices);
            if (row >= 0)
            {
                rowCount[row]++;
            }
        }
        int[] placed = new int[ROW_SERVICES.Length];
        Dictionary<int, List<FormationBase>> traps = new Dictionary<int, List<FormationBase>>();
        foreach (FormationBase formation in m_formationList)
        {
            if (formation.GetFormationServices == FormationBase.FormationServices.Trap)
            {
                if (!traps.ContainsKey(formation.GetData().ID))
                {
                    traps.Add(formation.GetData().ID, new List<FormationBase>());
                }
                traps[formation.GetData().ID].Add(formation);
                continue;
            }
            if (formation is PartCityWall)
            {
                formation.ResetPosition(formation.GetDirectorPosition());
                continue;
            }
            int row = System.Array.IndexOf(ROW_SERVICES, formation.GetFormationServices);
            if (row < 0)
            {
                continue;
            }
            formation.SetFormationPosType((FormationBase.FormationPos)row);
            float x = (placed[row]++ - (rowCount[row] - 1) / 2f) * COLUMN_SPACING;
            float z = (FIRST_ROW_DISTANCE + row * ROW_SPACING) * (m_isAttacker ? -1 : 1);
            formation.ResetPosition(new Vector3(x, 0, z));
        }
        foreach (List<FormationBase> group in traps.Values)
        {
            TrapPositionBinder.SetPosition(group);
        }
    }

    /// <summary>
    /// Pauses (or resumes) every formation of the side, as the black screen of a big skill does.
    /// </summary>
    public void SetPause(bool pause)
    {
        foreach (FormationBase formation in m_formationList)
        {
            formation.SetIsBlackPause(pause);
        }
    }

    public bool AllDead()
    {
        return m_formationList.TrueForAll(formation => formation.IsDead());
    }

    /// <summary>
    /// Half the side's soldiers or more are lost.
    /// </summary>
    public bool HalfDead()
    {
        return m_totalPawnsNum * 2 <= m_totalPawnsNumMax;
    }

    public void StopAllSkills()
    {
        foreach (FormationBase formation in m_formationList)
        {
            formation.StopSkills();
        }
    }

    /// <summary>
    /// Morale never goes below zero.
    /// </summary>
    public void ChangeMoral(int value)
    {
        m_moral = Mathf.Max(m_moral + value, 0);
    }

    /// <summary>
    /// Raises the side's soldier total by a formation's soldiers.
    /// </summary>
    public void SetMaxPawnsNum(int value)
    {
        m_totalPawnsNumMax += value;
    }

    public void ChangePawnsNum(int value)
    {
        m_totalPawnsNum = Mathf.Max(m_totalPawnsNum + value, 0);
    }

    /// <summary>
    /// Raises the side's maximum morale by a formation's soldiers.
    /// </summary>
    public void SetMaxMoral(float value)
    {
        m_maxMoral += value;
    }

    /// <summary>
    /// The side had morale and has lost it all. A side without troops (a wall and traps only) never
    /// routs; it falls when everything on it is dead.
    /// </summary>
    public bool IsNoMoral()
    {
        return m_maxMoral > 0 && m_moral <= 0;
    }

    /// <summary>
    /// Morale left, from 0 to 1; 0 for a side without morale.
    /// </summary>
    public float MoralRate()
    {
        return m_maxMoral > 0 ? m_moral / m_maxMoral : 0;
    }
}
