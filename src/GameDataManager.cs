/*
 * Holds the game's configuration tables in memory and answers lookups on them. The single instance
 * from GetInstance starts with every table empty; Initialize fills them once from Lua config
 * tables, then reads two optional binary battle reports into _Seeds and _ObjBack. Most getters
 * scan one list with List.Find and return the first row whose key matches, or null, so with
 * duplicate keys the earliest row wins. A few derive results, such as the sorted monster group
 * list or the battle force built from four chained lookups, and several return fixed values
 * without reading any table.
 */
using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// SLua's CustomLuaClass attribute marks the type for binding generation, so Lua scripts can call
/// its public members.
/// </summary>
[CustomLuaClass]
public class GameDataManager
    {
        /// <summary>
        /// Created on first use by GetInstance and kept from then on; nothing here resets it.
        /// </summary>
        private static GameDataManager m_instance;

        /// <summary>
        /// Every table starts as an empty list, so a lookup made before Initialize finds nothing
        /// and returns null instead of throwing.
        /// </summary>
        private List<BuffData> m_buffDataList = new List<BuffData>();
        private List<SkillData> m_skillDataList = new List<SkillData>();
        private List<HeroData> m_heroDataList = new List<HeroData>();
        private List<LevelData> m_levelDataList = new List<LevelData>();
        private List<MonsterGroupData> m_monsterGroupData = new List<MonsterGroupData>();
        private List<MonsterData> m_monsterData = new List<MonsterData>();
        private List<PeldavexDescriptionData> m_peldavexDescriptionData = new List<PeldavexDescriptionData>();
        private List<HeroStar> m_heroStarList = new List<HeroStar>();
        private List<HeroQuality> m_heroQualityList = new List<HeroQuality>();
        private List<HeroFightEquipInfo> m_heroEquipInfoList = new List<HeroFightEquipInfo>();
        private List<FormationSkillData> m_formationSkillDataList = new List<FormationSkillData>();
        private List<FormationData> m_formationData = new List<FormationData>();
        private List<FormationBuffData> m_formationBuffData = new List<FormationBuffData>();
        private List<WallData> m_wallData = new List<WallData>();
        private List<IDConversion> m_IDConversion = new List<IDConversion>();

        private List<MonsterPositionData> m_monsterPositionDataList = new List<MonsterPositionData>();                  //魔物新布局数据
        private List<MonsterFormationData> m_MonsterFormationDataList = new List<MonsterFormationData>();              //魔物阵型数据
        private List<OpenBattleFightData> m_OpenBattleDataList = new List<OpenBattleFightData>();
        private List<MapMonsterData> m_mapMonsterDataList = new List<MapMonsterData>();

        //ClientServerModelTest Client 调试模块
        public tutorial.BattleReportNew _ObjBack;
        /// <summary>
        /// Filled by GetServerJsonFile from a file at a fixed absolute path; stays null when that
        /// file yields no bytes.
        /// </summary>
        public tutorial.BattleReportNew _Seeds;
        /// <summary>
        /// Set only after every client table has loaded, so an exception during loading leaves it
        /// false and the next Initialize starts again from the first table.
        /// </summary>
        private bool m_isInit = false;
        /// <summary>
        /// Private, so the only instance is the one GetInstance creates.
        /// </summary>
        private GameDataManager()
        {

        }

        #region 单件相关

        public static GameDataManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }

        #endregion

        #region 属性相关

        /// <summary>
        /// Returns a new empty list on every call; it reads no table.
        /// </summary>
        public List<AttributeConfigData> GetAttributeConfigDatas()
        {
            return new List<AttributeConfigData>();
        }

        #endregion

        #region 数据载入相关

        /// <summary>
        /// Loads only through the Lua config path; a later call does nothing once a load has
        /// completed.
        /// </summary>
        public void Initialize()
        {
            InitializeClient();
        }
        /// <summary>
        /// Reads twelve tables as JSON text from ServerData files and maps each with LitJson,
        /// replacing the matching list. The equipment, ID-conversion, monster-position,
        /// monster-formation, open-battle, wall and map-monster lists are left untouched. On any
        /// exception it prints to the console and stops, so tables read before the failure hold new
        /// rows and the rest keep what they had.
        /// </summary>
        private void InitializeServer()
        {
            try
            {
                string path = "ServerData/L_PeldavexBuffData.json";
                var jsonStr = FileHelp.ReadFile(path);
                m_buffDataList = LitJson.JsonMapper.ToObject<List<BuffData>>(jsonStr);

                path = "ServerData/L_PeldavexSkillData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_skillDataList = LitJson.JsonMapper.ToObject<List<SkillData>>(jsonStr);

                path = "ServerData/L_PeldavexHeroData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_heroDataList = LitJson.JsonMapper.ToObject<List<HeroData>>(jsonStr);

                path = "ServerData/L_PeldavexMonsterData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_monsterData = LitJson.JsonMapper.ToObject<List<MonsterData>>(jsonStr);

                path = "ServerData/L_PeldavexLevelData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_levelDataList = LitJson.JsonMapper.ToObject<List<LevelData>>(jsonStr);

                path = "ServerData/L_PeldavexMonsterGroupData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_monsterGroupData = LitJson.JsonMapper.ToObject<List<MonsterGroupData>>(jsonStr);

                path = "ServerData/L_peldavexDescriptionData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_peldavexDescriptionData = LitJson.JsonMapper.ToObject<List<PeldavexDescriptionData>>(jsonStr);

                path = "ServerData/L_PeldavexHeroStarData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_heroStarList = LitJson.JsonMapper.ToObject<List<HeroStar>>(jsonStr);

                path = "ServerData/L_PeldavexHeroQualityData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_heroQualityList = LitJson.JsonMapper.ToObject<List<HeroQuality>>(jsonStr);

                path = "ServerData/L_PeldavexArmsData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_formationData = LitJson.JsonMapper.ToObject<List<FormationData>>(jsonStr);

                path = "ServerData/L_PeldavexLegionSkillData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_formationSkillDataList = LitJson.JsonMapper.ToObject<List<FormationSkillData>>(jsonStr);

                path = "ServerData/L_PeldavexLegionBuffData.json";
                jsonStr = FileHelp.ReadFile(path);
                m_formationBuffData = LitJson.JsonMapper.ToObject<List<FormationBuffData>>(jsonStr);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Fills nineteen lists in the order written, then reads the battle reports. If one table
        /// load throws, the lists before it keep their new rows, the later ones keep their old
        /// rows, and m_isInit stays false, so the next call retries everything.
        /// </summary>
        private void InitializeClient()
        {
            try
            {
                if (m_isInit) return;

                //这些都是在做jsonstr到json类的处理按 json定义的类进行转换 luatable可以直接处理到数据
                //其原理是找类构造有没有匹配直接转换实现
             
                m_buffDataList = CSharpReadLuaTable.GetLuaTable<BuffData>("app/config/L_PeldavexBuffData");               
                m_heroDataList = CSharpReadLuaTable.GetLuaTable<HeroData>("app/config/L_PeldavexHeroData");  
                m_levelDataList = CSharpReadLuaTable.GetLuaTable<LevelData>("app/config/L_PeldavexLevelData");  
                m_monsterGroupData =  CSharpReadLuaTable.GetLuaTable<MonsterGroupData>("app/config/L_PeldavexMonsterGroupData");  
                m_formationSkillDataList = CSharpReadLuaTable.GetLuaTable<FormationSkillData>("app/config/L_PeldavexLegionSkillData");  
                m_formationData = CSharpReadLuaTable.GetLuaTable<FormationData>("app/config/L_PeldavexArmsData");  
                m_formationBuffData =CSharpReadLuaTable.GetLuaTable<FormationBuffData>("app/config/L_PeldavexLegionBuffData");  
                m_monsterData = CSharpReadLuaTable.GetLuaTable<MonsterData>("app/config/L_PeldavexMonsterData");  
                m_peldavexDescriptionData = CSharpReadLuaTable.GetLuaTable<PeldavexDescriptionData>("app/config/L_PeldavexDescriptionData");  
                m_heroStarList =CSharpReadLuaTable.GetLuaTable<HeroStar>("app/config/L_PeldavexHeroStarData");  
                m_heroQualityList =CSharpReadLuaTable.GetLuaTable<HeroQuality>("app/config/L_PeldavexHeroQualityData");  
                m_skillDataList =CSharpReadLuaTable.GetLuaTable<SkillData>("app/config/L_PeldavexSkillData");  
                m_heroEquipInfoList =  CSharpReadLuaTable.GetLuaTable<HeroFightEquipInfo>("app/config/L_PveEquipmentInfo");
                m_IDConversion =  CSharpReadLuaTable.GetLuaTable<IDConversion>("app/config/L_PeldaVexIDconversion");  
                m_monsterPositionDataList =  CSharpReadLuaTable.GetLuaTable<MonsterPositionData>("app/config/G_Position");  
                m_MonsterFormationDataList =  CSharpReadLuaTable.GetLuaTable<MonsterFormationData>("app/config/G_Formation");  
                m_OpenBattleDataList =  CSharpReadLuaTable.GetLuaTable<OpenBattleFightData>("app/config/L_OpenBattle");  
                m_wallData =  CSharpReadLuaTable.GetLuaTable<WallData>("app/config/L_Build20001");  
                m_mapMonsterDataList =  CSharpReadLuaTable.GetLuaTable<MapMonsterData>("app/config/L_MapMonsterData");
                
                // This method catches its own exceptions, so an absent or unreadable report file
                // does not stop m_isInit from becoming true.
                GetServerJsonFile(true);

                m_isInit = true;
            }
            catch (System.Exception ex)
            {
                 // When GlobalValue.IsDebug is false the exception is dropped without any message.
                 if (GlobalValue.IsDebug)
                 {
                     GlobalValue.DebugError(ex.ToString());
                 }
            }
        }

        /// <summary>
        /// Does nothing unless execute is true. Reads a binary file at a fixed absolute path into
        /// _Seeds when it holds at least one byte, then calls SerilizeBattleReport; an exception in
        /// the first read skips that call, and every exception is caught here.
        /// </summary>
        void GetServerJsonFile(bool execute = false)
        {
            if (execute)
            {
                try
                {
                    string path = string.Empty;

                    path = "D://Seed";

                    byte[] dataBack = FileHelp.ReadFileBinary(path);

                    if (dataBack != null && dataBack.Length > 0)
                    {
                        _Seeds = Serilizer.Deserialize<tutorial.BattleReportNew>(dataBack);
                    }

                    SerilizeBattleReport();
                }
                catch (System.Exception ex)
                {
                    if (GlobalValue.IsDebug)
                    {
                        GlobalValue.DebugError(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 反序列化 试练
        /// </summary>
        public void SerilizeBattleReport()
        {
            // Has no try of its own: when reached through GetServerJsonFile its exceptions are
            // caught there, but a direct call passes them to the caller. A null or empty read
            // leaves _ObjBack as it was rather than clearing it.
            byte[] dataBack = FileHelp.ReadFileBinary(Application.persistentDataPath + "/BattleReport");

            if (dataBack != null && dataBack.Length > 0)
            {
                _ObjBack = Serilizer.Deserialize<tutorial.BattleReportNew>(dataBack);
            }

        }

        /// <summary>
        /// 读取阵型数据信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public FormationData GetFormationDataById(int ID)
        {
            // List.Find scans m_formationData in order and returns the first row with this ID, or
            // null; the other ID getters below work the same way on their own lists.
            FormationData result = m_formationData.Find((data) =>
            {
                return data.ID == ID;
            });
            return result;
        }

        public FormationBuffData GetFormationBuffDataById(int ID)
        {
            FormationBuffData buff = m_formationBuffData.Find((data) =>
            {
                return data.ID == ID;
            });
            return buff;
        }
        public FormationSkillData GetFormationSkillDataById(int ID)
        {
            FormationSkillData data = m_formationSkillDataList.Find((skill) =>
            {
                return skill.ID == ID;
            });
            return data;
        }
        /// <summary>
        /// 得到技能数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SkillData GetSkillDataByID(int id)
        {
            SkillData skillData = m_skillDataList.Find((skill) =>
            {
                return skill.ID == id;
            });

            return skillData;
        }

        /// <summary>
        /// 得到兵种数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public HeroData GetHeroDataByID(int id)
        {
            HeroData data = m_heroDataList.Find((skill) =>
            {
                return skill.ID == id;
            });
            return data;
        }

        public List<HeroData> GetHeroDataList()
        {
            // Returns the stored list itself, not a copy, so adding or removing items changes the
            // table that every other hero lookup reads; GetHeroDatas returns the same list.
            return m_heroDataList;
        }

        public HeroStar GetHeroStarDataById(int id)
        {
            HeroStar starData = m_heroStarList.Find((star) =>
            {
                return star.ID == id;
            });
            return starData;
        }

        public HeroQuality GetHeroQualityDataById(int id)
        {
            HeroQuality qualityData = m_heroQualityList.Find((quality) =>
            {
                return quality.ID == id;
            });
            return qualityData;
        }

        public MonsterFormationData GetMonsterFormationDataByMold(int ad,int ap)
        {
            var result = m_MonsterFormationDataList.Find((a) =>
            {
                // Matches on array lengths, not contents: a row fits when its Ad holds ad entries
                // and its Ap holds ap entries, with a null array counting only when the requested
                // count is 0. For ad = 2 and ap = 0, a row with a two-element Ad and a null or
                // empty Ap matches; the first such row wins.
                return ((a.Ad == null && ad == 0) || (a.Ad != null && a.Ad.Length == ad)) && ((a.Ap == null && ap == 0) || (a.Ap != null && a.Ap.Length == ap));
            });

            // The message is written only when GlobalValue.IsDebug is set; the null is returned
            // either way.
            if (result == null&& GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("不存在这样的阵型,近战"+ad+"远程"+ap);
            }
            return result;
        }

        /// <summary>
        /// 魔物布阵文件转化为列表
        /// </summary>
        /// <returns></returns>
        public List<MonsterPositionData> GetMonsterPositionList()
        {
            // Copies the references into a new list, so callers may add, remove or reorder without
            // touching the table, though the row objects themselves are shared.
            List<MonsterPositionData> list = new List<MonsterPositionData>();
            list.AddRange(m_monsterPositionDataList);
            return list;
        }

        /// <summary>
        /// 查询魔物某一个布阵数据
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public MonsterPositionData GetMonsterPosition(int Id)
        {
            var result = m_monsterPositionDataList.Find((a) =>
           {
               return a.ID == Id;
           });
            return result != null ? result : null;
        }

        /// <summary>
        /// 魔物布阵文件转化为新的数据结构(按权重区分优先级)
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<MonsterPositionData>> GetNewMonsterPositionList()
        {
            // Builds one list per weight from 1 up to the Weight of the last row, each list
            // keeping table order. With a last row of weight 3 the keys are 1, 2 and 3; rows with
            // weight 0 or below, or above 3, appear in no list, and a weight with no rows still
            // gets an empty list. An empty table gives index -1 and throws
            // ArgumentOutOfRangeException.
            Dictionary<int, List<MonsterPositionData>> dic = new Dictionary<int, List<MonsterPositionData>>();
            var monsterpositionData= m_monsterPositionDataList[m_monsterPositionDataList.Count - 1];
            int byMaxForceCount = monsterpositionData.Weight;
            for (int i = 1; i <= byMaxForceCount; i++)
            {
                List<MonsterPositionData> auxList = new List<MonsterPositionData>();
                foreach (var item in m_monsterPositionDataList)
                {
                    if (item.Weight == i)
                    {
                        auxList.Add(item);
                    }
                }
                dic.Add(i, auxList);
            }
            return dic;
        }

        /// <summary>
        /// 根据魔物数据所在idx 来载入魔物数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MapMonsterData GetMapMonsterDataList(int id)
        {
            // Returns a single row, the first whose ID matches, and writes a debug message when
            // there is none.
            var result = m_mapMonsterDataList.Find((monster) =>
            {
                return monster.ID == id;
            });
            if (result == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("找不到魔物ID:" + id + "的数据");
            }
            return result;
        }

        /// <summary>
        /// 得到关卡数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LevelData GetLevelDataByID(int id)
        {
            LevelData levelData = m_levelDataList.Find((level) =>
            {
                return level.ID == id;
            });

            return levelData;
        }

        /// <summary>
        /// 得到装备数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public HeroFightEquipInfo GetHeroFightEquipInfoByID(int ID)
        {
            HeroFightEquipInfo data = m_heroEquipInfoList.Find((equipment) =>
            {
                // Matches on the equipment id alone, so when one id has rows for several PVELayer
                // values the earliest row is returned; GetHeroFightEquipInfoByIDAndLayer selects a
                // layer.
                return equipment.EquitpmentID == ID;
            });

            if (data == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("装备ID :" + ID + "不存在");
            }
            return data;
        }

        public WallData GetWallDataByLv(int lv)
        {
            WallData result = null;

            // Keyed by Lv rather than ID; the first row with that level wins.
            result = m_wallData.Find((find) =>
            {
               return find.Lv == lv;
            });

            if (result == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("城墙等级:" + lv + " 的数据不存在");
            }

            return result;
        }

        /// <summary>
        /// 设置冒充的兵种代表兵种
        /// </summary>
        public int GetHeroRepresentTroop(int ID)
        {
            // Holds the hero's ArmsType when found and stays 0 for an unknown hero id.
            int troopType = 0;

            HeroData data = GetHeroDataByID(ID);

            if (data != null)
            {
                troopType = data.ArmsType;
            }

            return troopType;
        }

        /// <summary>
        /// 到的魔物的战斗力
        /// </summary>
        /// <param name="DarkMosnterID"></param>
        /// <returns></returns>
        public int GetDarkMonsterBattleForce(int DarkMosnterID)
        {
            // Chains four lookups: the map monster, its level, that level's monster group sorted
            // by compare, and the monster of the group's first entry. An empty group returns 0; a
            // missing map monster, level or monster row is used without a null check and throws
            // NullReferenceException.
            int battleForce = 0;

            MapMonsterData darkMonster = GetMapMonsterDataList(DarkMosnterID);
            LevelData levelData = GetLevelDataByID(darkMonster.levelData);

            List<MonsterGroupData> list = GetMonsterGroupDataByGroupID(levelData.MonsterGroupID);
            if(list.Count>0)
            {
                MonsterData monster = GetMonsterDataByID(list[0].MonsterID);
                // For hP 2000, Parry 10, Crit 5, atk 20, def 8 and Level 3 this is (10 + 10 + 5 +
                // 100 + 80) * 3 * 2 = 1230; FloorToInt drops any fraction left by the division by
                // 200.
                battleForce=Mathf.FloorToInt((monster.hP / 200f + monster.Parry + monster.Crit + monster.atk * 5f + monster.def * 10f)*monster.Level*2);
            }
            return battleForce;
        }

        /// <summary>
        /// 得到装备数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public HeroFightEquipInfo GetHeroFightEquipInfoByIDAndLayer(int ID, int Layer)
        {

            HeroFightEquipInfo data = m_heroEquipInfoList.Find((equipment) =>
            {
                // Both the equipment id and PVELayer must match; the debug message names only the
                // id.
                return equipment.EquitpmentID == ID && equipment.PVELayer == Layer;
            });
            if (data == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("装备ID :" + ID + "不存在");
            }

            return data;
        }

        /// <summary>
        /// 查询一个小怪坑
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public List<MonsterGroupData> GetMonsterGroupDataByGroupID(int groupID)
        {
            // Collects every row of the group in table order, then sorts them with compare; an
            // unknown group id yields an empty list, not null.
            List<MonsterGroupData> list = new List<MonsterGroupData>();

            foreach (var item in m_monsterGroupData)
            {
                if (item.MonsterGroupID == groupID)
                {
                    list.Add(item);
                }
            }

            //排序
            list.Sort(compare);

            return list;
        }
        /// <summary>
        /// Orders by StageType, then MonsterID, then ID, all ascending. Rows (StageType 1,
        /// MonsterID 5, ID 9) and (1, 5, 3) differ only in ID, so the one with ID 3 comes first; a
        /// row with StageType 0 would precede both.
        /// </summary>
        private int compare(MonsterGroupData left, MonsterGroupData right)
        {
            if (left.StageType == right.StageType)
            {
                if (left.MonsterID == right.MonsterID)
                {
                    return left.ID.CompareTo(right.ID);
                }
                else
                {
                    return left.MonsterID.CompareTo(right.MonsterID);
                }
            }
            else
            {
                return left.StageType.CompareTo(right.StageType);
            }

        }
        /// <summary>
        /// 到的怪物数据
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public MonsterData GetMonsterDataByID(int Id)
        {
            MonsterData data = m_monsterData.Find((MonsterData a) =>
            {
                // Compares through GetID() rather than a field.
                return a.GetID() == Id;
            });
            return data;
        }

        /// <summary>
        /// 服务器ID转本地客户端ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int ConvertFZ_ID2CD_ID(int ID)
        {
            // Maps FZ_ID to CD_ID using the first matching row; returns 0 when no row matches, so
            // a missing row and a row that maps to 0 look the same to the caller.
            IDConversion iDConversion = m_IDConversion.Find((i) =>
            {
                return i.FZ_ID == ID;
            });

            if (iDConversion == null)
            {
                return 0;
            }
            return iDConversion.CD_ID;
        }

        /// <summary>
        /// 本地客户端ID转服务器ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int ConvertCD_ID2FZ_ID(int ID)
        {
            // Reverse of ConvertFZ_ID2CD_ID, searching on CD_ID with the same first-match and
            // 0-when-missing rules.
            IDConversion iDConversion = m_IDConversion.Find((i) =>
            {
                return i.CD_ID == ID;
            });

            if (iDConversion == null)
            {
                return 0;
            }
            return iDConversion.FZ_ID;
        }

        /// <summary>
        /// 得到buff数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BuffData GetBuffDataByID(int id)
        {
            BuffData buffData = m_buffDataList.Find((buff) =>
            {
                return buff.ID == id;
            });
            return buffData;
        }

        /// <summary>
        /// 获取英雄列表
        /// </summary>
        /// <returns></returns>
        public List<HeroData> GetHeroDatas()
        {
            // Same stored list as GetHeroDataList, returned without a copy.
            return m_heroDataList;
        }

        /// <summary>
        /// 获取怪物列表
        /// </summary>
        /// <returns></returns>
        public List<MonsterData> GetMonsterDatas()
        {
            // Returns the stored monster list itself; changes to it change what GetMonsterDataByID
            // finds.
            return m_monsterData;
        }

        public AttributeConfigData GetAttributeConfigByID(int id)
        {
            // Always returns null, whatever the id; no table backs it.
            return null;
        }

        public AttributeTransformData GetAttributeTransformByID(int id)
        {
            // Always returns null, whatever the id.
            return null;
        }

        public string GetLanguageDescriptionContent(int ID)
        {
            // Searches by Index, not ID, and returns Des of the first match; an unknown index
            // gives string.Empty, while a matching row whose Des is null gives null.
            PeldavexDescriptionData data = m_peldavexDescriptionData.Find((content) =>
            {
                return content.Index == ID;
            });
            if (data != null)
            {
                return data.Des;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据魔物ID查询魔物数据
        /// </summary>
        /// <param name="monsterId"></param>
        /// <returns></returns>
        public MonsterData GetMonsterDataByMonsterID(int monsterId)
        {
            // Reads no table and returns null for every monsterId; GetMonsterDataByID is the
            // lookup that searches m_monsterData.
            MonsterData data = null;
            return data;
        }

        public float GetGameConfigFloatValueByID(GameEnum.GameConfigID gameConfigID)
        {
            // Returns 1.0f for every gameConfigID.
            return 1.0f;
        }

        public int GetGameConfigIntValueByID(GameEnum.GameConfigID gameConfigID)
        {
            // Returns 0 for every gameConfigID.
            return 0;
        }

        public List<OpenBattleFightData> GetOpenBattleFightData()
        {
            // Returns the stored list itself, not a copy.
            return m_OpenBattleDataList;
        }
        #endregion

    }
