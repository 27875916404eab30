using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero battle scene the game's Lua scripts load by name (BattleScene, in Scenes), in its plainest working form:
/// FightSceneManager with the groups and cameras its inspector gives it, and the battle UI view (FightUI takes
/// its place as the manager's fightUI when enabled).
/// </summary>
public static class FightScene
{
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    public static void Build()
    {
        Child(null, "BattleScene").AddComponent<BattleScene>();
        Fight();
    }

    /// <summary>
    /// The test-fight scene (TestFight) beside its launcher: the fight objects of the battle scene and the skill editor
    /// ActorEditorMgr, whose Awake joins them to the fight manager.
    /// </summary>
    public static void TestFight()
    {
        Fight();
        GameObject editor = Child(null, "ActorEditorMgr");
        editor.SetActive(false);
        ActorEditorMgr mgr = editor.AddComponent<ActorEditorMgr>();
        // The inspector's values: the shipped ground, no sides of its own, and the shipped monster as the dummy.
        mgr.SceneId = 900000001;
        mgr.m_attackerID = new List<int>();
        mgr.m_defenderID = new List<int>();
        mgr.m_monsterID = 20001000;
        editor.SetActive(true);
    }

    static void Fight()
    {
        GameObject root = Child(null, "FightSceneManager");
        root.SetActive(false);
        FightSceneManager manager = root.AddComponent<FightSceneManager>();
        manager.m_fightBack = Child(root, "FightBack");
        Child(manager.m_fightBack, "ArrowTip").SetActive(false);
        manager.m_fightGroup = Child(root, "FightGroup");
        manager.m_fightActorGroup = Child(manager.m_fightGroup, "ActorGroup");

        // The 3D camera sits in the rig FightCamera shakes; the UI camera (found by its name) draws the battle UI.
        GameObject rig = Child(root, "FightCamera");
        FightCamera fightCamera = rig.AddComponent<FightCamera>();
        fightCamera.m_animator = rig.AddComponent<Animator>();
        GameObject camera = Child(rig, "Main Camera");
        camera.tag = "MainCamera";
        fightCamera.m_transformCatch = camera.transform;
        manager.m_fightCamera = fightCamera;
        manager.m_fight3DCamera = camera.AddComponent<Camera>();
        GameObject ui = Child(root, "UIRoot");
        ui.AddComponent<Canvas>();
        manager.m_fightUiCamera = Child(ui, "UICamera").AddComponent<Camera>();
        root.SetActive(true);
        GameObject.Instantiate(Resources.Load<GameObject>("prefabs/fight/FightUI"), ui.transform).name = "FightUI";
    }
}
