/*
 * Plain configuration record for one resource, marked for SLua export so Lua code can use it;
 * GameResource reads its names, path, load type, keep flag, clear count and preload amount.
 */
using SLua;
[CustomLuaClass]
public class ResourceData
{
    public string Name;//名字
    public string AbName;
    public string Path;
    public int ID;  //Id

    /// <summary>
    /// Holds a GameResource.LoadType value: 1 for Resources, 2 for download.
    /// </summary>
    public int LoadType; // 加载方式

    public int ResType;//资源类型

    public int IsKeep; //是否常驻
    public int ClearNum; //生存时间未使用的情况下
    public int LimitAmount;//数量上限
    public int PreloadAmount; //预加载数量

    public ResourceData()
    {
    }
    public ResourceData(string Name, string AbName, string Path, int LoadType, int ResType, int IsKeep, int ClearNum, int LimitAmount, int PreloadAmount)
    {
        this.Name = Name;
        this.AbName = AbName;
        this.Path = Path;
        this.LoadType = LoadType;
        this.ResType = ResType;
        this.IsKeep = IsKeep;
        this.ClearNum = ClearNum;
        this.LimitAmount = LimitAmount;
        this.PreloadAmount = PreloadAmount;
    }
}
