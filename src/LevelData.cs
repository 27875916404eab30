/*
 * Plain data rows: LevelData describes a level and links to its chapter, neighbouring levels,
 * monster group, drop group and map by id. MonsterGroupData places one monster of a group.
 */
using UnityEngine;
/// <summary> 关卡数据结构
/// 
/// </summary>
public class LevelData
{

    public int ID;			                    //id 
    public int LevelNameID;                      //关卡名字
    public int LevelDescribeId;                  //关卡描述
    public int ChapterID;                        //上级关卡
    public int LastLevelID;                      //上一关
    public int NextLevelID;                      //下一关
    public int MonsterGroupID;                   //怪物组id
    public int DropGroupID;                      //掉落组id
    public int SceneID;                          //地图id                 
    public int StepAmount;                       //波数

}
public class MonsterGroupData
{
    public int ID;
    public int MonsterGroupID;
    public int StageType;
    public int MonsterID;
    /// <summary>
    /// A raw float array whose length is not checked by these types.
    /// </summary>
    public float[] Position;
}
