/*
 * Holds a map monster's ID, dark-variant ID, total HP and clamped current HP.
 */
using UnityEngine;


    public class MapMonsterVo
    {
        int m_monsterID;
        int m_darkMonsterID;
        int m_totalHp;
        /// <summary>
        /// Starts at 0 until SetCurHp is called.
        /// </summary>
        int m_curHp;

        public MapMonsterVo(int id, int hp)
        {
            m_monsterID = id;
            m_totalHp = hp;
        }

        public void SetDarkMonsterID(int id)
        {
            m_darkMonsterID = id;
        }

        public void SetCurHp(int Hp)
        {
			// Clamps into 0..total; with a total of 500, 620 becomes 500 and -30 becomes 0.
			m_curHp = Mathf.Max(Mathf.Min(Hp, m_totalHp), 0);
        }

        public bool IsDarkMonster
        {
            get
            {
                // The dark ID defaults to 0, so a monster counts as dark only after
                // SetDarkMonsterID gets a positive value.
                return m_darkMonsterID > 0;
            }
        }

        public int MonsterID
        {
            get
            {
                return m_monsterID;
            }
        }

        public int TotalHp
        {
            get
            {
                return m_totalHp;
            }
        }

        public int CurHp
        {
            get
            {
                return m_curHp;
            }
        }

        public int DarkMonsterID
        {
            get
            {
                return m_darkMonsterID;
            }
        }
    }
