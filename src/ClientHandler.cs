/*
 * Drives one battle simulation for a client handler. An Init method picks the battle type and, in
 * client run mode, wires the shared FightManager to a scene manager and a new FightDataSerlizer.
 * Start prepares the scene, and SimulateStart or repeated UpdateByTime calls advance it in fixed
 * 0.033-second steps until the scene reports the fight ended. On the ending step the battle report
 * is stored on the scene manager, end handling runs, and the type becomes UNKNOWN so later steps
 * skip the scene. Hero and dark-monster battles use FightSceneMgr; legion battles use
 * LordFightSceneMgr.
 */
using System;
using System.Net.Sockets;

public class ClientHandler
{
    private int _data;
    private ClientHandlerStatus _status;
    private ClientBattleType _battleType;
    private FightManager _fightManager;
    /// <summary>
    /// Guards UpdateByTime so that frame counting and scene stepping from concurrent callers don't
    /// interleave.
    /// </summary>
    private object lockObj = new object();

    public ClientHandler()
    {
    }

    public Socket handler { set; get; }
    /// <summary>
    /// Counts UpdateByTime steps; it is reset to 0 by Start, by RenderFightEnd and by the hero and
    /// monster Init methods.
    /// </summary>
    public uint FrameCount { set; get; }
    public int ID { set; get; }
    public ClientHandlerStatus Status
    {
        get
        {
            return _status;
        }

        set
        {
            _status = value;
        }
    }
    public ClientBattleType BattleType
    {
        get
        {
            return _battleType;
        }

        set
        {
            _battleType = value;
        }
    }

    /// <summary>
    /// Must run before Start, because Start and UpdateByTime dereference _fightManager and only the
    /// client branch sets it. FightSceneMgr's back reference comes from a separate
    /// GetInstance(null) call.
    /// </summary>
    public void InitHeroBattle()
    {
        _status = ClientHandlerStatus.INIT;
        _battleType = ClientBattleType.HERO;

        if (GlobalValue.RunMode == GameEnum.RunMode.Client)
        {
            FrameCount = 0;
            _fightManager = FightManager.GetInstance(null);
            _fightManager.Handler = this;
            _fightManager.FightSceneMgr = FightSceneManager.GetInstance();
            _fightManager.FightSceneMgr._fightManager = FightManager.GetInstance(null);
            _fightManager.FightDataSerilizer = new FightDataSerlizer();
            _fightManager.FightDataSerilizer._manager = _fightManager;
        }
    }

    public void InitLegionBattle()
    {
        _status = ClientHandlerStatus.INIT;
        _battleType = ClientBattleType.LEGION;

        // In server mode only the status and battle type change, and no scene manager is attached.
        if (GlobalValue.RunMode == GameEnum.RunMode.Server)
        {

        }
        else if (GlobalValue.RunMode == GameEnum.RunMode.Client)
        {
            _fightManager = FightManager.GetInstance(null);
            _fightManager.Handler = this;
            _fightManager.LordFightSceneMgr = FightLordSceneManager.GetInstance();
            _fightManager.LordFightSceneMgr.m_fightManager = FightManager.GetInstance(null);
            _fightManager.FightDataSerilizer = new FightDataSerlizer();
            _fightManager.FightDataSerilizer._manager = _fightManager;
        }
    }

    public void InitMonsterBattle()
    {
        // Unlike the hero and legion Init methods, this one leaves _status unchanged and sets the
        // battle type only in client mode.
        if (GlobalValue.RunMode == GameEnum.RunMode.Client)
        {
            FrameCount = 0;
            _battleType = ClientBattleType.DARKMONSTER;
            _fightManager = FightManager.GetInstance(null);
            _fightManager.Handler = this;
            _fightManager.FightSceneMgr = FightSceneManager.GetInstance();
            _fightManager.FightSceneMgr._fightManager = FightManager.GetInstance(null);
            _fightManager.FightDataSerilizer = new FightDataSerlizer();
            _fightManager.FightDataSerilizer._manager = _fightManager;
        }

    }

    public void Start()
    {
        FrameCount = 0;
        // Hero scenes are prepared only when not yet inited, legion scenes are always prepared,
        // and dark-monster battles get no preparation here.
        if (_battleType == ClientBattleType.HERO)
        {
            if (_fightManager.FightSceneMgr.inited == false)
            {
                _fightManager.FightSceneMgr.ServerSimulationAccess();
                Console.WriteLine(ID.ToString());
            }
        }
        else
        {
            if (_battleType == ClientBattleType.LEGION)
            {
                _fightManager.LordFightSceneMgr.SimulationAccess();
            }
        }
        Console.WriteLine("战斗模拟开始…… {0}", ID.ToString());
    }

    public void Dispose()
    {
        // After this, Start, SimulateStart and UpdateByTime would dereference a null manager, so
        // the handler must be initialised again before reuse.
        _fightManager = null;
        Console.WriteLine("销毁…… {0}", ID.ToString());
    }


    /// <summary>
    /// Runs the whole fight on the calling thread, calling UpdateByTime until the scene's
    /// m_isEndFight flag reads true; an UNKNOWN battle type returns at once.
    /// </summary>
    public void SimulateStart()
    {
        if (_battleType == ClientBattleType.LEGION)
        {
            while (!_fightManager.LordFightSceneMgr.m_isEndFight)
            {
                UpdateByTime();
            }
        }
        else if (_battleType == ClientBattleType.HERO)
        {
            while (!_fightManager.FightSceneMgr.m_isEndFight)
            {
                UpdateByTime();
            }
        }
        else if (_battleType == ClientBattleType.DARKMONSTER)
        {
            while (!_fightManager.FightSceneMgr.m_isEndFight)
            {
                UpdateByTime();
            }
        }
    }

    public void UpdateByTime()
    {
        lock (lockObj)
        {
            // Status is set to DOING on every call, including calls made after a fight ended and
            // the type became UNKNOWN.
            FrameCount++;
            Status = ClientHandlerStatus.DOING;

            if (_battleType == ClientBattleType.HERO)
            {
                // Each step advances the scene by 0.033 seconds, so 30 steps simulate about 0.99
                // seconds of fight.
                _fightManager.FightSceneMgr.UpdateByTime(0.033f);
                if (_fightManager.FightSceneMgr.m_isEndFight)
                {
                    Status = ClientHandlerStatus.END;
                    // The report is read from the serializer before RenderFightEnd runs its end
                    // handling. The type then becomes UNKNOWN so later calls skip this branch.
                    _fightManager.FightSceneMgr.m_simulatedReport = _fightManager.FightDataSerilizer.GetBattleReport();

                    RenderFightEnd();

                    _battleType = ClientBattleType.UNKNOWN;
                    _fightManager.FightSceneMgr.InitStuff();
                    _fightManager.FightSceneMgr.VideoFightAccess();
                }
            }
            else if (_battleType == ClientBattleType.LEGION)
            {
                _fightManager.LordFightSceneMgr.UpdateByTime(0.033f);
                if (_fightManager.LordFightSceneMgr.m_isEndFight)
                {
                    // Legion battles leave Status unchanged at the end and do not call
                    // RenderFightEnd. The scene is switched out of simulation and restarted
                    // through Awake and FightAccess.
                    _fightManager.LordFightSceneMgr.m_simulatedReport = _fightManager.FightDataSerilizer.GetBattleReport();
                    _fightManager.LordFightSceneMgr.isSimulate = false;
                    _fightManager.LordFightSceneMgr.Awake();
                    _fightManager.LordFightSceneMgr.FightAccess();
                    _battleType = ClientBattleType.UNKNOWN;
                }
            }
            else if (_battleType == ClientBattleType.DARKMONSTER)
            {
                _fightManager.FightSceneMgr.UpdateByTime(0.033f);
                if (_fightManager.FightSceneMgr.m_isEndFight)
                {
                    Status = ClientHandlerStatus.END;
                    _fightManager.FightSceneMgr.m_simulatedReport = _fightManager.FightDataSerilizer.GetBattleReport();

                    RenderFightEnd();

                    _battleType = ClientBattleType.UNKNOWN;
                    _fightManager.FightSceneMgr.InitStuff();
                    _fightManager.FightSceneMgr.MonterVideoAccess();
                }
            }
        }
    }

    public void RenderFightEnd()
    {
        _fightManager.FightDataSerilizer.FightEndHandle();
        FrameCount = 0;
    }
}
