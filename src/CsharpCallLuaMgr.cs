/// <summary>
/// Where C# calls into the game's Lua scripts.
/// </summary>
public class CsharpCallLuaMgr
{
    public static readonly CsharpCallLuaMgr instance = new CsharpCallLuaMgr();

    /// <summary>
    /// Runs a chunk of Lua code, such as include("WaitingLayer").startWait(99), in the game's Lua state.
    /// </summary>
    public void CallLuaFun(string luaCode)
    {
        SLua.LuaState state = AppEngine.Instance.GetLuaState();
        if (state != null)
        {
            state.doString(luaCode);
        }
    }

    /// <summary>
    /// Calls the game's global Lua function of that name with the arguments, if the scripts define it.
    /// </summary>
    public object Call(string funcName, params object[] args)
    {
        SLua.LuaState state = AppEngine.Instance.GetLuaState();
        SLua.LuaFunction func = state != null ? state.getFunction(funcName) : null;
        if (func == null)
        {
            return null;
        }
        return args == null ? func.call() : func.call(args);
    }

    /// <summary>
    /// Tells the Lua scripts how far a PvE battle has come (the guide steps of the Lua global CallPVE).
    /// </summary>
    public void CallPVE(int step)
    {
        Call("CallPVE", step);
    }

    /// <summary>
    /// Tells the Lua scripts a PvE battle has ended, won or lost, and with how many stars.
    /// </summary>
    public void CallPVEend(bool win, int star)
    {
        Call("CallPVEend", win, star);
    }

    /// <summary>
    /// Tells the Lua scripts a PvP battle has ended and whether the player won.
    /// </summary>
    public void CallPVPend(bool win)
    {
        Call("CallPVPend", win);
    }

    /// <summary>
    /// Asks the Lua side whether a plot tap may go on: its CallPlotClickEnd(plotId) answers true to let it.
    /// </summary>
    public bool CallPlotClickEnd(int plotId)
    {
        object ret = Call("CallPlotClickEnd", plotId);
        return ret is bool && (bool)ret;
    }
}
