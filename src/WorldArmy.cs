/// <summary>
/// 世界地图函数实现
/// </summary>
using UnityEngine;
using SLua;

[CustomLuaClass]
public class WorldArmy  {

    /// <summary>
    /// 获取攻击两点间的方向排序
    /// </summary>
    /// <param name="finishCoords">结束国家位置</param>
    /// <param name="beginCoords">起始国家位置</param>
    /// <returns>军队方向排序,从下(南)开始逆时针</returns>
    public static int ArmyToWard(Vector3 finishCoords, Vector3 beginCoords)
    {
        //相机判断始点和点点的前后
        int Sign;

        // A point behind the camera along z gets its screen coordinates negated, so the direction
        // from start to end keeps its sense.
        Sign = ((finishCoords.z - Camera.main.transform.position.z) > 0) ? 1 : -1;

        //返回相机制定倍数的屏幕坐标
        Vector3 endPos = Sign * LuaSceneObjectFind.WorldToScreenPoint(finishCoords);
        Sign = ((beginCoords.z - Camera.main.transform.position.z) > 0) ? 1 : -1;
        //屏幕坐标不可负值 故乘-1
        Vector3 startPos = Sign * LuaSceneObjectFind.WorldToScreenPoint(beginCoords);

        //两点做法向量
        Vector2 direc = new Vector2(endPos.x - startPos.x, endPos.y - startPos.y);
        //求射线夹角
        float dr = Vector2.Angle(Vector2.up, direc);

        if (direc.x <= 0)
        {
            dr = 360 - dr;
        }

        // Each 45 degree sector is one step, rounded at the 22.5 midpoint and shifted by one; e.g.
        // 100 degrees gives 2.22 plus 1, so 3. Past 337.5 degrees it wraps round to 1.
        float scal = dr / 45.0f;
        float figure = dr % 45.0f;
        //根据起始地图旋转45度
        if (figure > 22.5)
        {
            scal = scal + 2;
        }
        else
        {
            scal = scal + 1;
        }
        
        return (int)scal > 8 ? 1 : (int)scal;
    }


    public static Vector3 PointRotate(Vector3 Point)
    {
        Quaternion m_quaternion = Quaternion.Euler(new Vector3(45,45,0));
        Vector3 rotPoint = m_quaternion * Point;
        return rotPoint;   
    }


    /// <summary>
    /// 设置动画帧伪切换方向
    /// </summary>
    /// <param name="Toward">方向</param>
    public static void SetFrameAniToWard(int objIndex, int Toward)
    {
        GameObject model = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(objIndex);

        if (model != null)
        {
            // The direction is written into every vertex's uv2 so the shader can pick the matching
            // animation frames.
            Mesh mesh = model.GetComponent<MeshFilter>().mesh;

            int num = mesh.vertices.Length;

            Vector2[] uv2 = new Vector2[num];

            for (int i = 0; i < num; i++)
                uv2[i] = new Vector2(Toward, Toward);

            mesh.uv2 = uv2;
        }
    }
}
