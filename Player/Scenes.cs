using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes the game's Lua scripts load by name after the launcher, in their plainest working form: the root
/// objects with the scripts and inspector values the Unity scenes give them, placed where the scripts look for them.
/// </summary>
public static class Scenes
{
    public static void Add()
    {
        SceneManager.AddScene("LoginScene", () =>
        {
            GameObject go = Root("LoginScene", false);
            go.AddComponent<LoginScene>().TipObj = Child(go, "TipText", Vector3.zero).AddComponent<UnityEngine.UI.Text>().gameObject;
            go.SetActive(true);
        });
        SceneManager.AddScene("WorldMapScene", WorldMap);
        SceneManager.AddScene("MainScene", MainCity);
        SceneManager.AddScene("BattleScene", FightScene.Build);
        SceneManager.AddScene("LordFight", LordFight);
    }

    /// <summary>
    /// The audio toolkit's controller the first scene holds, kept alive across scenes: the categories AudioMgr plays in,
    /// and the sounds the code plays by name under their audio ids as AudioMgr makes them (name=loops, -1 for ever).
    /// </summary>
    public static void Audio()
    {
        GameObject go = new GameObject("AudioController");
        go.AddComponent<DontDestroy>();
        go.AddComponent<AudioController>().AudioCategories = new[]
        {
            new AudioCategory { Name = "Music", AudioItems = new[]
            {
                Sound("WarBGM=-1", AudioItem.LoopMode.LoopSubitem), Sound("FightBGM=-1", AudioItem.LoopMode.LoopSubitem)
            } },
            new AudioCategory { Name = "UISFX", AudioItems = new[] { Sound("sounds_ui_click.mp3=1", AudioItem.LoopMode.DoNotLoop) } },
            new AudioCategory { Name = "Hero" },
            new AudioCategory { Name = "Fight" },
            new AudioCategory { Name = "Ambience" },
        };
    }

    static AudioItem Sound(string audioId, AudioItem.LoopMode loop)
    {
        return new AudioItem { Name = audioId, Loop = loop, subItems = new[] { new AudioSubItem { Clip = new AudioClip { name = audioId.Split('=')[0] } } } };
    }

    static GameObject Root(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = localPosition;
        return go;
    }

    static GameObject MainCamera(GameObject parent, Vector3 localPosition, float pitch)
    {
        GameObject go = Child(parent, "MainCamera", localPosition);
        go.tag = "MainCamera";
        go.transform.localRotation = Quaternion.Euler(pitch, 0, 0);
        go.AddComponent<Camera>();
        return go;
    }

    /// <summary>The world map: the view rig the player drags with its camera, and the block streaming.</summary>
    static void WorldMap()
    {
        GameObject scene = Root("WorldMapScene");
        scene.AddComponent<WorldMapScene>();
        scene.AddComponent<TouchEventAlert>();
        GameObject manager = Root("MapManager");
        manager.AddComponent<MapManager>();
        GameObject view = Root("ViewAndCollider");
        view.AddComponent<CharacterController>();
        view.AddComponent<ViewController>().m_MapManager = manager.GetComponent<MapManager>();
        MainCamera(view, new Vector3(0, 15, -15), 45);
        scene.AddComponent<CWorldMap>();
        GameObject blocks = Root("BlockDrawManager");
        blocks.AddComponent<BlockDrawManager>().meshObj = blocks;
    }

    /// <summary>
    /// The main city: the camera and the offset it pans, the building anchors, the plots to unlock, the reward planes,
    /// the zombie attack and the mine cart.
    /// </summary>
    static void MainCity()
    {
        GameObject offset = Root("ItemOffset", false);
        offset.AddComponent<TouchEventAlert>();
        GameObject camera = MainCamera(offset, new Vector3(0, 40, -40), 45);
        camera.AddComponent<CharacterController>();
        camera.AddComponent<MainSceneCD>().ItemOffset = offset;

        GameObject buildings = Root("BuildingLocation", false);
        foreach (var (id, position) in new[] { (1001, new Vector3(0, 0, 10)), (2004, new Vector3(15, 0, 20)) })
        {
            GameObject anchor = Child(buildings, "Building_" + id, position);
            anchor.AddComponent<BoxCollider>().size = new Vector3(8, 4, 8);
            Child(anchor, "bu_ruins", Vector3.zero);
        }
        buildings.AddComponent<BuildData>();

        GameObject plots = Root("PlotUnlock", false);
        GameObject plot = Child(plots, "3001", new Vector3(-20, 0, 20));
        plot.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        Child(plot, "Lock", Vector3.zero);
        Child(plot, "Flag", Vector3.zero);
        // The clouds over the plot, which fade out when it is unlocked with the animation.
        GameObject clouds = Child(plot, "UnlockCloud", Vector3.zero);
        Material cloud = new Material(Shader.Find("Transparent/Diffuse"));
        for (int i = 1; i <= 4; i++) Child(clouds, "Cloud" + i, Vector3.zero).AddComponent<MeshRenderer>().sharedMaterial = cloud;
        plots.AddComponent<PlotsData>();

        // Each plane takes off along its path from the airfield and lands along a one-point path onto it.
        GameObject air = Root("AIR", false);
        AirController planes = air.AddComponent<AirController>();
        GameObject[] players = new GameObject[3];
        string[] names = { "OrdinaryPlayer", "VipPlayer", "BianconerPlayer" };
        for (int i = 0; i < 3; i++)
        {
            Vector3 field = new Vector3(10 + 5 * i, 0, -10);
            players[i] = Child(air, names[i], field + new Vector3(0, 30, -40));
            players[i].AddComponent<BoxCollider>().size = new Vector3(3, 1, 3);
            players[i].AddComponent<DOTweenPath>().wps = new List<Vector3> { field, field + new Vector3(0, 0, 10), field + new Vector3(0, 30, 40) };
            players[i].AddComponent<DOTweenPath>().wps = new List<Vector3> { field };
            foreach (DOTweenPath path in players[i].GetComponents<DOTweenPath>())
            {
                path.duration = 3;
                path.autoKill = false;
            }
        }
        planes.OrdinaryPlayer = players[0];
        planes.VipPlayer = players[1];
        planes.BianconerPlayer = players[2];

        GameObject zombies = Root("ZombieSpawn", false);
        GameObject points = Child(zombies, "SpawnPoints", Vector3.zero);
        Child(points, "SpawnPoint1", new Vector3(-30, 0, 30));
        Child(points, "SpawnPoint2", new Vector3(-35, 0, 25));
        ZombieSpawn spawn = zombies.AddComponent<ZombieSpawn>();
        spawn.attackTime = 3;
        spawn.zombieIds = new[] { 300001 };
        spawn.gatlingFx = Child(zombies, "fx_gatling", Vector3.zero);
        spawn.gatlingFx.SetActive(false);

        GameObject cart = Root("Cart", false);
        Animation run = cart.AddComponent<Animation>();
        run.AddClip(new AnimationClip(), "run");
        cart.AddComponent<CarController>()._Animation = run;
        Child(cart, "train_2_01", Vector3.zero);

        foreach (GameObject root in new[] { offset, buildings, plots, air, zombies, cart }) root.SetActive(true);
    }

    /// <summary>
    /// The legion battle: FightLordSceneManager with the UI root whose Slider holds the health bars, the effect node
    /// and the fight and UI cameras.
    /// </summary>
    static void LordFight()
    {
        GameObject root = Root("FightLordSceneManager", false);
        FightLordSceneManager manager = root.AddComponent<FightLordSceneManager>();
        manager.m_effectBack = Child(root, "EffectBack", Vector3.zero).transform;
        manager.m_fightCamera = MainCamera(root, Vector3.zero, 0).GetComponent<Camera>();
        GameObject ui = Root("UI");
        ui.AddComponent<Canvas>();
        Child(ui, "Slider", Vector3.zero);
        manager.m_UI = ui.transform;
        manager.m_uiCamera = Child(ui, "UICamera", Vector3.zero).AddComponent<Camera>();
        root.SetActive(true);
    }
}
