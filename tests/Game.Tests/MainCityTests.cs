using System;
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The scenes the game's Lua scripts load, and the main city as they drive it: the camera on touch, the buildings,
/// the plots, the zombie attack, the mine cart and the reward planes.
/// </summary>
public class MainCityTests : IDisposable
{
    readonly LuaState m_lua;

    public MainCityTests()
    {
        m_lua = HeroBattleTests.OpenScene("MainScene");
    }

    public void Dispose()
    {
        Application.platform = RuntimePlatform.LinuxPlayer;
        EngineLoop.Reset();
    }

    static Touch Finger(int id, Vector2 at, TouchPhase phase) { return new Touch { fingerId = id, position = at, phase = phase }; }

    [Fact]
    public void EachSceneLoadedByNameStartsItsRootScripts()
    {
        Assert.Same(MainSceneCD.Instance, Camera.main.GetComponent<MainSceneCD>());
        Assert.Same(GameObject.Find("Building_1001").transform, BuildData.GetbuidData(1001));
        Assert.Equal(33f, Camera.main.fieldOfView);

        m_lua.doString("SceneLoader.LuaInstance():SyncLoadScene('LoginScene', nil)");
        EngineLoop.Frame();
        Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Building_1001"));
        Assert.Same(GameObject.Find("LoginScene").GetComponent<LoginScene>(), DownloadManager.Instance.downloadDelegate);

        m_lua.doString("SceneLoader.LuaInstance():SyncLoadScene('WorldMapScene', nil)");
        EngineLoop.Frame();
        Assert.Equal(20f, Camera.main.fieldOfView);
        Assert.Same(GameObject.Find("MapManager").GetComponent<MapManager>(), GameObject.Find("WorldMapScene").GetComponent<CWorldMap>().m_mapManager);
    }

    [Fact]
    public void TheCameraPansAndZoomsWithinItsLimits()
    {
        Transform offset = GameObject.Find("ItemOffset").transform;
        Input.SetTouches(Finger(0, new Vector2(300, 200), TouchPhase.Began));
        EngineLoop.Frame();
        for (int i = 1; i <= 10; i++)
        {
            Input.SetTouches(Finger(0, new Vector2(300 + 80 * i, 200 + 80 * i), TouchPhase.Moved));
            EngineLoop.Frame();
        }
        Input.SetTouches(Finger(0, new Vector2(1100, 1000), TouchPhase.Ended));
        EngineLoop.Frame();
        Input.SetTouches();
        EngineLoop.RunFrames(30);
        Assert.Equal(new Vector3(-40, 0, -50), offset.localPosition);

        Input.SetTouches(Finger(0, new Vector2(600, 360), TouchPhase.Began), Finger(1, new Vector2(680, 360), TouchPhase.Began));
        EngineLoop.Frame();
        for (int i = 1; i <= 5; i++)
        {
            Input.SetTouches(Finger(0, new Vector2(600 - 40 * i, 360), TouchPhase.Moved), Finger(1, new Vector2(680 + 40 * i, 360), TouchPhase.Moved));
            EngineLoop.Frame();
        }
        Assert.InRange(Camera.main.fieldOfView, 23f, 23.1f);
        Input.SetTouches();
        EngineLoop.RunFrames(60);
        Assert.InRange(Camera.main.fieldOfView, 28f, 28.2f);
    }

    static void Tap(Vector3 world)
    {
        Vector2 at = Camera.main.WorldToScreenPoint(world);
        Input.SetTouches(Finger(0, at, TouchPhase.Began));
        EngineLoop.Frame();
        Input.SetTouches(Finger(0, at, TouchPhase.Ended));
        EngineLoop.Frame();
        Input.SetTouches();
    }

    [Fact]
    public void TapsOnAPlaneAndOnABuildingReachLuaWithTheirIds()
    {
        m_lua.doString(@"
            gModuleMgr = { sharedMgr = function(name) return { GetCurrentCityItem = function() return { GetCityLevel = function() return 5 end } end } end }
            BuildData.addCallBack(function(id) tapped = id end)
            BuildData.addOnAirCallBack(function(id) plane = id end)");

        Tap(GameObject.Find("OrdinaryPlayer").transform.position);
        Assert.Equal(2611.0, m_lua["plane"]);

        Tap(GameObject.Find("Building_2004").transform.position);
        EngineLoop.RunFrames(10);
        Assert.Null(m_lua["tapped"]);
        EngineLoop.RunFrames(30);
        Assert.Equal(2004.0, m_lua["tapped"]);
        // The camera keeps its height and looks at the building from the same angle.
        Assert.True(new Vector3(15, 40, -20) == Camera.main.transform.position);
        Assert.True(Camera.main.GetComponent<MainSceneCD>().IsAllowToMove);
    }

    [Fact]
    public void TouchesOnTheMainCityAndOnTheWorldMapReachLua()
    {
        m_lua.doString("touches = '' function CallScreenOnTouchBegin() touches = touches .. 'b' end function CallScreenOnTouchEnd() touches = touches .. 'e' end");
        Tap(Vector3.zero);
        m_lua.doString("SceneLoader.LuaInstance():SyncLoadScene('WorldMapScene', nil)");
        EngineLoop.Frame();
        Tap(Vector3.zero);

        Assert.Equal("bebe", m_lua["touches"]);
    }

    [Fact]
    public void BuildingsArePlacedLabelledAndRemovedAtTheirAnchors()
    {
        Transform anchor = BuildData.GetbuidData(1001);
        m_lua.doString(@"
            BuildData.SetBoxSize(1001, 20, 5, 20)
            BuildData.CreateBuild(1001, 'bu_barracks')
            BuildData.LvCtrl(1001, true, 7)
            BuildData.GetBuildInfoText('Barracks', 1001)");

        Transform model = anchor.GetChild(1);
        Transform label = model.Find("textPos").GetChild(0);
        Assert.False(anchor.Find("bu_ruins").gameObject.activeSelf);
        Assert.Equal(Vector3.zero, model.localPosition);
        Assert.Equal("7", label.GetComponent<TextMesh>().text);
        Assert.True(label.Find("bu_text_arrow").gameObject.activeSelf);
        Assert.Equal("Barracks", label.Find("build_info_text").GetComponent<TextMesh>().text);

        m_lua.doString("BuildData.RemoveBuild(1001)");
        Assert.True(anchor.Find("bu_ruins").gameObject.activeSelf);
        Assert.Equal(1, anchor.childCount);
        Assert.False(model.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(8, 4, 8), anchor.GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void APlotIsLockedAndUnlocked()
    {
        GameObject plot = GameObject.Find("3001");
        m_lua.doString("PlotsData.UnlockBlock(3001)");
        Assert.False(plot.activeSelf);
        m_lua.doString("PlotsData.LockBlock(3001)");
        Assert.True(plot.activeSelf);
    }

    [Fact]
    public void AnAnimatedUnlockFadesThePlotsCloudsAndThenHidesThePlot()
    {
        GameObject plot = GameObject.Find("3001");
        m_lua.doString("PlotsData.UnlockBlockAnimation(3001)");
        EngineLoop.RunFrames(16);
        Assert.True(plot.activeSelf);
        Assert.InRange(plot.transform.Find("UnlockCloud/Cloud4").GetComponent<MeshRenderer>().material.color.a, 0.4f, 0.6f);
        EngineLoop.RunFrames(16);

        Assert.False(plot.activeSelf);
    }

    /// <summary>One attack from Lua, until its last zombie has died and gone: the most alive at once, whether the last
    /// was still dissolving when it died, and the zombies seen.</summary>
    (int most, bool dissolvingAtLastDeath, HashSet<GameObject> zombies) Attack()
    {
        ZombieSpawn spawn = ZombieSpawn.GetInstance();
        m_lua.doString("ZombieSpawn.GetInstance():StartAttack()");
        int most = 0;
        HashSet<GameObject> zombies = new HashSet<GameObject>();
        for (int frame = 0; frame < 1000; frame++)
        {
            EngineLoop.Frame();
            most = Math.Max(most, spawn.currentZombiesCount);
            zombies.UnionWith(UnityEngine.Object.FindObjectsOfType<ZombieAttack>().Select(z => z.gameObject));
            if (most > 0 && spawn.currentZombiesCount == 0)
            {
                Assert.True(spawn.gatlingFx.activeSelf);
                bool dissolving = UnityEngine.Object.FindObjectOfType<ZombieAttack>() != null;
                EngineLoop.RunFrames(100);
                Assert.False(spawn.gatlingFx.activeSelf);
                Assert.Null(UnityEngine.Object.FindObjectOfType<ZombieAttack>());
                return (most, dissolving, zombies);
            }
        }
        throw new Exception("the zombies did not all die");
    }

    [Fact]
    public void AZombieAttackSpawnsZombiesOverTimeThatWalkAndDie()
    {
        var first = Attack();
        Assert.Equal(3, first.most);
        Assert.True(first.dissolvingAtLastDeath);
        Transform[] points = GameObject.Find("SpawnPoints").transform.Cast<Transform>().ToArray();
        Assert.All(first.zombies, z => Assert.InRange(points.Min(p => Vector3.Distance(p.position, z.transform.position)), 11f, 12.1f));
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("fx_zombie_dead")));

        // A second attack takes the same zombies from the pool; each walks and dissolves again.
        var second = Attack();
        Assert.Equal(3, second.most);
        Assert.Subset(first.zombies, second.zombies);
        Assert.True(second.dissolvingAtLastDeath);
    }

    static float CartSpeed()
    {
        return GameObject.Find("Cart").GetComponent<Animation>().Cast<AnimationState>().Single().speed;
    }

    [Fact]
    public void TheCartStopsAndMoves()
    {
        EngineLoop.RunFrames(90);
        Assert.Equal(0f, CartSpeed());

        m_lua.doString("CarController._CarController:MissionTime(true)");
        EngineLoop.RunFrames(5);
        Assert.InRange(CartSpeed(), 0.1f, 0.9f);
        EngineLoop.RunFrames(85);
        Assert.Equal(1f, CartSpeed());
        Assert.True(CarController._CarController.NeedToStop);

        m_lua.doString("CarController._CarController:CartStop()");
        EngineLoop.RunFrames(90);
        Assert.Equal(0f, CartSpeed());
    }

    [Fact]
    public void APlaneTakesOffAndThenLandsWithItsReward()
    {
        Transform plane = GameObject.Find("OrdinaryPlayer").transform;
        Vector3 field = new Vector3(10, 0, -10);
        Assert.Equal(field, plane.position);

        m_lua.doString("AirController._AirController:RewardBegan(1) AirController._AirController:HaveReward(1)");
        EngineLoop.RunFrames(45);
        Assert.True(plane.position.y > 0 && plane.position.z > 0);
        EngineLoop.RunFrames(46);
        Assert.True(plane.position.z < -10 && plane.position.y > 0);
        EngineLoop.RunFrames(90);
        Assert.Equal(field, plane.position);
    }
}
