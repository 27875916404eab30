/*
 * Holds the managers used during a fight: a scene manager, a lord-fight scene manager and an event
 * manager, each created on first access, plus a serializer, a random generator and a client
 * handler that stay null until assigned. GetInstance returns one shared client instance or the
 * manager carried by an InstanceObject, and UpdateManager ticks the scene manager once it exists.
 */
using UnityEngine;


public class FightManager
{
    private FightManager _instance;
    /// <summary>
    /// Shared instance returned when GetInstance gets no object; created on the first such call.
    /// </summary>
    public static FightManager _clientInstance = null;

    private FightSceneManager _fightSceneMgr;

    private FightLordSceneManager _lordFightSceneMgr;

    private EventManager _eventMgr;
    
    private ClientHandler _handler;

    private MersenneTwister _mersenneTwister;

    private FightDataSerlizer _fightDataSerilizer;


    public static FightManager GetInstance(InstanceObject obj = null)
    {
        if (obj == null)
        {
            if (_clientInstance == null)
            {
                _clientInstance = new FightManager();
            }
            return _clientInstance;
        }
        else
        {
            // With an object given, its Manager is returned without creating anything.
            return obj.Manager;
        }

    }


    public FightSceneManager FightSceneMgr
    {
        get {
            if (_fightSceneMgr == null)
            {
                _fightSceneMgr = new FightSceneManager();
            }
            return _fightSceneMgr; 
        }
        // Assigning null makes the next get build a fresh manager.
        set { _fightSceneMgr = value; }
    }

    public EventManager EventMgr
    {
        get {
            if (_eventMgr == null)
            {
                _eventMgr = new EventManager();
            }
            return _eventMgr; 
        }
        set { _eventMgr = value; }
    }

    public FightManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    public FightLordSceneManager LordFightSceneMgr
    {
        get {
            if (_lordFightSceneMgr == null)
            {
                _lordFightSceneMgr = new FightLordSceneManager();
            }
            return _lordFightSceneMgr; 
        }
        set { _lordFightSceneMgr = value; }
    }

    public FightDataSerlizer FightDataSerilizer
    {
        get { return _fightDataSerilizer; }
        set { _fightDataSerilizer = value; }
    }

    public MersenneTwister MersenneTwister
    {
        get { return _mersenneTwister; }
        set { _mersenneTwister = value; }
    }





    public ClientHandler Handler
    {
        get { return _handler; }
        set { _handler = value; }
    }


    public void UpdateManager(float deltaTime)
    {
        // Reads the field rather than the property, so ticking never creates a scene manager and
        // does nothing until one exists.
        if (_fightSceneMgr != null)
            _fightSceneMgr.UpdateByTime(deltaTime);
      
    }
}
