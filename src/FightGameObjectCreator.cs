/*
 * Spawns pooled prefabs through ResourcePoolManager's synchronous spawn, parents them under
 * fight-scene nodes, and returns either the object or a component from it. Actor renderers (placed
 * in a given transform), scene backdrops, the lord-fight wall and effects are wrapped in try/catch
 * blocks that log the exception and return a fresh GameObject or bare component instead. The lord
 * formation controllers, the HUD text and CreateActorRendererInFightGroup have no catch, so their
 * failures reach the caller. Every effect helper funnels into CreateEffect(int); the other effect
 * methods only choose the parent.
 */
using System;
using UnityEngine;

public class FightGameObjectCreator
{
    private static bool IsMonsterNull(Monster monster)
    {
        return monster.GetController() == null || monster.GetController().GetActorRenderer() == null;
    }

    public static ActorRendererBase CreateActorRendererInFightGroup(int resourceID)
    {
        ActorRendererBase actorBase = null;
        // The spawn result is used without a null check, so a failed spawn shows up as an
        // exception at the first transform access below.
        GameObject resObj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resourceID);

        // Without a fight group the object keeps whatever parent the pool gave it, yet its local
        // transform is still reset below relative to that parent.
        if (FightManager.GetInstance().FightSceneMgr.GetFightGroup() != null)
        {
            resObj.transform.parent = FightManager.GetInstance().FightSceneMgr.GetFightGroup().transform;
        }

        resObj.transform.localPosition = Vector3.zero;
        resObj.transform.localRotation = Quaternion.identity;
        resObj.transform.localScale = Vector3.one;

        actorBase = resObj.GetComponent<ActorRendererBase>();

        // This call has no try: if the prefab lacks ActorRendererBase, GetComponent returns null
        // and this call throws to the caller.
        actorBase.InitComponent();

        return actorBase;
    }

    /// <summary>
    /// If spawning or setup throws, an empty object with a bare Animator-driven renderer is
    /// returned (it plays nothing without an Animator), so callers never get null.
    /// </summary>
    public static ActorRendererBase CreateActorRendererInTransform(int resourceID, Transform tans, bool isHero = false)
    {
        ActorRendererBase actorBase = null;
        try
        {
            GameObject resObj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resourceID);
            // SetParent keeps the world pose by default, which is why the three local values are
            // overwritten straight after.
            resObj.transform.SetParent(tans);

            resObj.transform.localPosition = Vector3.zero;
            resObj.transform.localRotation = Quaternion.identity;
            resObj.transform.localScale = Vector3.one;
            actorBase = resObj.GetComponent<ActorRendererBase>();
            // The log runs only in debug mode; either way a null component reaches InitComponent,
            // whose NullReferenceException lands in the catch and yields the fallback renderer.
            if (actorBase == null && GlobalValue.IsDebug)
            {
                GlobalValue.DebugError("ResourcesID:" + resourceID + " ,ActorRendererBase Component is Null");
            }
            actorBase.InitComponent();
        }
        catch (Exception e)
        {
            GlobalValue.DebugError(e.ToString());
            // The fallback object is not parented to tans, so it sits at the scene root.
            actorBase = new GameObject().AddComponent<ActorRendererUnity>();
        }

        return actorBase;
    }

    public static GameObject CreateFightSceneInFightBack(int resourcesID)
    {
        GameObject obj = null;

        try
        {
            obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resourcesID);
            obj.transform.SetParent(FightManager.GetInstance().FightSceneMgr.m_fightBack.transform);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        }
        catch (Exception e)
        {
            if (GlobalValue.IsDebug) GlobalValue.DebugError(e.ToString());
            obj = new GameObject();
        }

        return obj;
    }

    public static GameObject CreateFightSceneInLordFight(int resourcesID)
    {
        GameObject obj = null;

        try
        {
            obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resourcesID);
            obj.transform.SetParent(FightLordSceneManager.GetInstance().transform);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        }
        catch (Exception e)
        {
            if (GlobalValue.IsDebug) GlobalValue.DebugError(e.ToString());
            obj = new GameObject();
        }

        return obj;
    }

    public static GameObject CreateWallInLord()
    {
        GameObject obj = null;
        try
        {
            obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(61000);
            obj.transform.SetParent(FightManager.GetInstance().LordFightSceneMgr.transform);
            // This sets the world position rather than the local one, so the wall lands at the
            // world origin wherever the lord scene's transform sits.
            obj.transform.position = Vector3.zero;
            obj.transform.localScale = Vector3.one;
        }
        catch (Exception e)
        {
            if (GlobalValue.IsDebug) GlobalValue.DebugError(e.ToString());
            obj = new GameObject();
        }
        return obj;
    }

    public static FormationController CreateFormationControllerInLord()
    {
        GameObject obj = null;
        // No try/catch here: a null spawn throws, and a prefab without FormationController makes
        // the method return null.
        obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(61001);
        obj.transform.SetParent(FightManager.GetInstance().LordFightSceneMgr.transform);
        FormationController fController = obj.GetComponent<FormationController>();
        return fController;
    }

    public static PartCityWallController CreateCityWallFormationControllerInLord()
    {
        GameObject obj = null;
        obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(61002);
        obj.transform.SetParent(FightManager.GetInstance().LordFightSceneMgr.transform);
        PartCityWallController cController = obj.GetComponent<PartCityWallController>();
        return cController;
    }

    public static CityTrapController CreateTrapFormationControllerInLord()
    {
        GameObject obj = null;
        obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(61003);
        obj.transform.SetParent(FightManager.GetInstance().LordFightSceneMgr.transform);
        CityTrapController cController = obj.GetComponent<CityTrapController>();
        return cController;
    }

    public static FightHUDText CreateFightHUDTextInHUDPanel(Transform hudTransform, bool isAttacker)
    {
        GameObject obj = null;
        if (isAttacker)
            obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65003);
        else
            obj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65004);

        // Transform.Find searches only direct children of fightUI; if "HudText" is absent it
        // returns null and SetParent(null) moves the text to the scene root.
        obj.transform.SetParent(FightManager.GetInstance().FightSceneMgr.fightUI.transform.Find("HudText"));
        UIFollowTarget target = obj.GetComponent<UIFollowTarget>();

        target.target = hudTransform;

        obj.transform.SetSiblingIndex(0);

        FightHUDText fightHUDText = obj.GetComponent<FightHUDText>();
        return fightHUDText;
    }

    public static Effect CreateEffect(GameObject parent, int resouceID, bool isRight = true)
    {
        Effect effect = null;

        try
        {
            // Spawn failures are already caught inside the inner overload, so this catch is left
            // with failures from the reparenting step, such as a null parent; a null effect from
            // the inner call is returned unparented.
            effect = CreateEffect(resouceID, isRight);

            if (effect != null)
            {
                // Assigning transform.parent keeps the effect's world position instead of snapping
                // it to the parent's origin.
                effect.gameObject.transform.parent = parent.transform;
            }
        }
        catch (Exception e)
        {
            GlobalValue.DebugError(e.ToString());

            effect = new GameObject().AddComponent<Effect>();
            effect.m_destroyTime = 0.5f;
        }

        return effect;
    }

    public static Effect CreateEffect(int resouceID, bool isRight = true)
    {
        Effect effect = null;
        try
        {
            GameObject resObj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(resouceID);
            if (resObj != null)
            {
                effect = resObj.GetComponent<Effect>();
            }
        }
        catch (Exception e)
        {
            if (GlobalValue.IsDebug) GlobalValue.DebugError(resouceID + ":" + e.ToString());

            effect = new GameObject().AddComponent<Effect>();
            effect.m_destroyTime = 0.5f;
        }

        return effect;
    }

    /// <summary>
    /// 创建特效（特效都是在战斗特效节点之下）
    /// </summary>
    public static Effect CreateEffectInFightGroup(int resouceID, bool isRight = true)
    {
        return CreateEffect(FightManager.GetInstance().FightSceneMgr.m_fightBack, resouceID, isRight);
    }

    public static Effect CreateEffectInLordGroup(int resouceID)
    {
        // In editor game mode the effect is parented under PawnSkillEditMgr's object instead of
        // the lord scene's effect node; both paths pass isRight as false.
        if (GlobalValue.GameMode == GameEnum.GameType.Editor)
            return CreateEffect(PawnSkillEditMgr.GetInstance().gameObject, resouceID, false);
        return CreateEffect(FightManager.GetInstance().LordFightSceneMgr.m_effectBack.gameObject, resouceID, false);
    }

    public static Gold CreateGoldInFightGroup()
    {
        Gold gold = null;
        return gold;
    }
}
