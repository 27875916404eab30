/*
 * Drives one troop formation on the battle field: a list of soldier pawns, an optional hero pawn,
 * and a child object named Target that acts as the formation's director. BindFormationBase must
 * run before InitFormationDatas, which reads the bound FormationBase and then calls InitFormation.
 * InitFormation spawns the pawns, gives each a row slot and a seeded random offset, places them
 * around Target and attaches a blood bar. DirectorMove tweens Target and, through FormationMove,
 * sends each live soldier and the hero to their slots around the destination. BattleWith pairs own
 * pawns with enemy pawns, and PawnBattleWith either closes the distance or plays a skill. When
 * GlobalValue.ReportType is OnCalculate, pawn creation is skipped and the nested
 * FormationTransform moves a plain position, recording move start and end info to the fight data
 * serializer.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;

public class FormationController : MonoBehaviour {
    /// <summary>
    /// Set in InitFormationDatas; SetBloodBarPos reads its fight and UI cameras, so the blood bar
    /// can only be positioned after that call.
    /// </summary>
    private FightLordSceneManager m_fightLordMgr;
    /// <summary>
    /// Spawned once by EnableAttackedEffect under Target and returned to the pool by
    /// DisableAttackedEffect; null means no effect is showing.
    /// </summary>
    protected Effect m_attackedEffect;

    /// <summary>
    /// 军团数据
    /// </summary>
    protected FormationData m_data;
    /// <summary>
    /// Optional; when null, InitFormation creates no hero pawn and m_Hero stays null.
    /// </summary>
    protected HeroData m_heroData;
    /// <summary>
    /// Range of the soldiers' arms skill: its Length divided by SkillCalculater.otherCalculateBase.
    /// GetActorStrikeDistance scales it for ranged troops.
    /// </summary>
    protected float m_attackLength;

    /// <summary>
    /// Soldiers in creation order. FormationMove finds a soldier's slot by its position in this
    /// list, which matches its key in m_indexDic because both are filled in the same InitFormation
    /// loop.
    /// </summary>
    protected List<PawnBase> m_pawnList = new List<PawnBase>();

    /// <summary>
    /// 军团里的主将
    /// </summary>
    protected PawnBase m_Hero;

    /// <summary>
    /// 军团的目标物体
    /// </summary>
    protected GameObject m_targetObj;
    /// <summary>
    /// DOTween tween moving Target in the visual mode. Each DirectorMove kills and replaces it,
    /// Pause pauses and plays it, and DirectorMoveArrive and DestroyByOther kill and clear it.
    /// </summary>
    protected Tweener m_moveController;


    /// <summary>
    /// 血条对象
    /// </summary>
    protected ActorBloodBar m_bloodBar;


    /// <summary>
    /// 每个士兵的随机位置
    /// </summary>
    protected Dictionary<PawnBase, Vector3> m_randomPosDic = new Dictionary<PawnBase, Vector3>();
    public MB3_MeshBaker m_meshBaker;
    public MB3_TextureBaker m_textureBaker;
    /// <summary>
    /// Last destination given to DirectorMove or SetDestination. DirectorMove compares against it
    /// to decide whether a pending arrival action is kept, and SetIsSpreadOut reissues a move to
    /// it.
    /// </summary>
    protected Vector3 m_destination;

    /// <summary>
    /// 是否散开
    /// </summary>
    protected bool m_isSpreadout = false;
    /// <summary>
    /// Set when FormationData.IsSpreadOutType is 1, and then adds a random jitter of up to
    /// SpreadSpacing to every row slot. m_isSpreadout, by contrast, is toggled at run time by
    /// SetIsSpreadOut.
    /// </summary>
    protected bool m_isSpreadoutType = false;
    protected bool m_willAttackSpreadOut = false;

    /// <summary>
    /// 是否是攻击者
    /// </summary>
    protected bool m_isAttacker;

    /// <summary>
    /// Bound by BindFormationBase; must be set before InitFormationDatas, which reads its services
    /// type and data at once.
    /// </summary>
    protected FormationBase m_formationBase;

    /// <summary>
    /// 维度打死的保存的把数
    /// </summary>
    protected int m_deadSaves = 0;

    /// <summary>
    /// 按照层级算的二维数组
    /// </summary>
    protected int[] m_formationArray;
    /// <summary>
    /// Columns (x) and rows (y) of the fixed grid used by GetOneArmyForamtionPosition and by the
    /// spread offsets; SetFormationVector replaces it together with formationSpacing.
    /// </summary>
    protected Vector2 formationVector = new Vector2(4, 5);
    /// <summary>
    /// Spacing between columns (x) and rows (z) of the row layout. It is replaced by
    /// FormationData.FormationSpacing when that array is present; otherwise the value already held
    /// stays in use.
    /// </summary>
    protected Vector2 formationSpacing = new Vector2(0.75f, 0.5f);

    /// <summary>
    /// Spacing used while the formation is spread out; loaded from FormationData.SpreadSpacing only
    /// for spread-out types.
    /// </summary>
    protected Vector2 SpreadSpacing = new Vector2(0.8f, 0.8f);

    /// <summary>
    /// Angle in degrees per pawn for LookAtExcutedHero. InitFormation puts the hero in at 0, and
    /// SetCircleDic fills the soldiers.
    /// </summary>
    protected Dictionary<PawnBase, float> m_degreeDic = new Dictionary<PawnBase, float>();
    /// <summary>
    /// Maps a soldier's creation index to (1-based place in its row, row number), computed in
    /// InitFormation from the row counts in m_formationArray.
    /// </summary>
    protected Dictionary<int, Vector2> m_indexDic = new Dictionary<int, Vector2>();

    /// <summary>
    /// Largest row count in m_formationArray, recomputed in InitFormationDatas.
    /// </summary>
    protected int m_maxWidth = 0;

    /// <summary>
    /// Makes DestroyByOther run only once per initialisation; InitFormationDatas resets it to
    /// false.
    /// </summary>
    protected bool m_isDestoryed = false;
    protected bool m_isFighting = false;

    /// <summary>
    /// 到达移动目的地
    /// </summary>
    private System.Action m_moveArrived;
    /// <summary>
    /// Set by SetPause together with each pawn's black-pause flag.
    /// </summary>
    private bool m_isBlackPause;

    /// <summary>
    /// While true, UpdateAudio advances m_audioTime and drives each SkillAudio; PlayAudio ignores
    /// calls until this is cleared.
    /// </summary>
    protected bool m_isPlayAudio = false;
    protected float m_audioTime = 0f;
    /// <summary>
    /// Length of the arms skill action in seconds (ActionTime / SkillCalculater.calculateBase);
    /// long-range troops stop their audio once m_audioTime reaches it.
    /// </summary>
    protected float m_totalPlayTime = 0;
    protected List<SkillAudio> m_troopsAudioList = new List<SkillAudio>();
    /// <summary>
    /// Maps each attacking pawn to the pawn it was last sent against in BattleWith, so a pawn keeps
    /// its target while that target lives. It is read through GetRelativeAttacker and cleared by
    /// ClearAttackRelation and InitFormation.
    /// </summary>
    protected Dictionary<PawnBase, PawnBase> m_AttackRelation = new Dictionary<PawnBase, PawnBase>();
    /// <summary>
    /// Number of soldiers to spawn; set by InitFormationDatas and capped at
    /// FormationData.FullNumber in InitFormation. A value of 1 turns off the random offsets and the
    /// spread moves.
    /// </summary>
    protected int SoliderAmount = 20;

    /// <summary>
    /// True for Saber troops and for Rider troops whose ArmsLevel is 2 or lower; such troops keep
    /// their audio running until StopAudio and get the short-range SkillAudio setting.
    /// </summary>
    protected bool m_isShortRange = false;

    /// <summary>
    /// Headless position used when ReportType is OnCalculate. SetPosition creates it lazily, so
    /// SetPosition must run before DirectorMove in that mode.
    /// </summary>
    public FormationTransform m_actorTransform;

    /// <summary>
    /// Stores the formation's data and rebuilds its pawns; in the OnCalculate report mode it
    /// returns at once and sets nothing. BindFormationBase must run first, because the short-range
    /// check reads m_formationBase.
    /// </summary>
    public virtual void InitFormationDatas(FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null) {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            return;
        }
        m_isShortRange = m_formationBase.GetFormationServices == FormationBase.FormationServices.Saber ||
            (m_formationBase.GetFormationServices == FormationBase.FormationServices.Rider && !(m_formationBase.GetData().ArmsLevel > 2));//短兵
        m_isDestoryed = false;



        // Target is a required child object; it becomes the director from whose position and
        // facing every slot is computed.
        m_targetObj = transform.Find("Target").gameObject;
        m_targetObj.transform.localPosition = Vector3.zero;
        // Attackers face +Z and defenders are turned 180 degrees, so the same local slot offsets
        // point each side toward the other.
        m_targetObj.transform.rotation = isAttacker ? Quaternion.Euler(0, 0, 0) : Quaternion.Euler(0, 180, 0);
        m_fightLordMgr = FightLordSceneManager.GetInstance();
        m_data = data;
        m_heroData = hero;
        m_isAttacker = isAttacker;

        SoliderAmount = PawnAmount;
        if (data.FormationSpacing != null) {
            formationSpacing = new Vector2(data.FormationSpacing[0], data.FormationSpacing[1]);
        }
        m_isSpreadout = false;
        m_isSpreadoutType = (m_data.IsSpreadOutType == 1);
        if (m_isSpreadoutType) {
            SpreadSpacing = new Vector2(m_data.SpreadSpacing[0], m_data.SpreadSpacing[1]);
        }
        m_formationArray = data.Formation;
        m_maxWidth = 0;
        for (int i = 0; i < m_formationArray.Length; i++) {
            if (m_formationArray[i] > m_maxWidth) {
                m_maxWidth = m_formationArray[i];
            }
        }
        // Cleared before InitFormation so that EnableAttackedEffect spawns a new effect for this
        // formation.
        m_attackedEffect = null;
        InitFormation();

    }

    public virtual void BindFormationBase(FormationBase fbase) {
        m_formationBase = fbase;
    }
    /// <summary>
    /// Per-frame entry. In OnCalculate mode only the headless FormationTransform advances.
    /// Otherwise every soldier (the loop does not skip dead ones), the hero, the audio and the
    /// blood bar position are updated.
    /// </summary>
    public virtual void UpdateByTime(float deltaTime) {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            if (m_actorTransform != null) {
                m_actorTransform.Update(deltaTime);
            }
        } else {
            for (int i = 0; i < m_pawnList.Count; i++) {
                PawnBase pawn = m_pawnList[i];
                pawn.UpdateByTime(deltaTime);
            }
            if (m_Hero != null) {
                m_Hero.UpdateByTime(deltaTime);
            }

            UpdateAudio(deltaTime);
            SetBloodBarPos();
        }
    }
    /// <summary>
    /// Audio time accumulates from PlayAudio, and each SkillAudio is handed the total elapsed time.
    /// Short-range troops are not reset here, so their audio runs until StopAudio.
    /// </summary>
    protected void UpdateAudio(float deltaTime) {
        if (m_isPlayAudio) {
            m_audioTime += deltaTime;
            for (var i = 0; i < m_troopsAudioList.Count; i++) {
                m_troopsAudioList[i].UpdateByUseTime(m_audioTime);
            }
            if (!m_isShortRange) {
                if (m_audioTime >= m_totalPlayTime) {
                    m_isPlayAudio = false;
                    m_audioTime = 0;
                }
            }

        }
    }

    /// <summary>
    /// 初始化阵型
    /// </summary>
    public virtual void InitFormation() {
        // Calculation reports need no pawns, so nothing is created in that mode.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            return;
        }
        // Every per-pawn table is cleared first, so a repeated call rebuilds them without
        // Dictionary.Add failing on keys left from before.
        m_degreeDic.Clear();
        m_randomPosDic.Clear();
        m_indexDic.Clear();
        m_AttackRelation.Clear();
        m_pawnList.Clear();

        // Example: 30 requested with FullNumber 20 spawns 20 soldiers.
        SoliderAmount = SoliderAmount < m_data.FullNumber ? SoliderAmount : m_data.FullNumber;
        Vector3 rotation;
        // Only the pawns' model rotation differs by side: 0 for attackers and -180 around Y for
        // defenders. The formation transform itself is reset to identity in both cases, and its
        // name carries the side and server ID.
        if (m_isAttacker) {
            rotation = new Vector3(0, 0, 0);
            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.name = "Attacker:" + FormationBase.ServerID;
        } else {
            rotation = new Vector3(0, -180, 0);
            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.name = "Defender:" + FormationBase.ServerID;
        }

        // Archer and Sieger are the ranged services here; every other service is created as melee.
        bool isMelee = FormationBase.GetFormationServices != FormationBase.FormationServices.Archer && FormationBase.GetFormationServices != FormationBase.FormationServices.Sieger;

        //产生初始化的阵形士兵
        for (int i = 0; i < SoliderAmount; i++) {
            PawnSkillBase.PawnSkillData[] skillDatas = new PawnSkillBase.PawnSkillData[1];
            PawnSkillBase.PawnSkillData data = new PawnSkillBase.PawnSkillData();
            data.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_data.ArmsSkill));
            // Recomputed with the same value for every soldier, since all of them share ArmsSkill.
            m_attackLength = GameDataManager.GetInstance().GetFormationSkillDataById(m_data.ArmsSkill).Length / SkillCalculater.otherCalculateBase;
            skillDatas[0] = data;
            ActorRendererBase renderer = FightGameObjectCreator.CreateActorRendererInTransform(m_data.ArmsModelId, gameObject.transform, false);


            PawnBase pawn = new PawnBase(renderer, this, transform.name == "Formation", skillDatas, isMelee, false);//不是英雄,init初始化
            pawn.IsHero = false;


            // Each soldier is initialised, set Live, scaled, placed at the origin, turned to its
            // side, shadowed, respawned and stopped; GetNewArmyFormation applies the real slot
            // positions later.
            pawn.Init();
            pawn.SetState(PawnBase.PawnState.Live);

            pawn.GetActorRenderer().SetScale(new Vector3(1.2f, 1.2f, 1.2f));
            pawn.SetPosition(Vector3.zero);
            pawn.GetActorRenderer().SetRotation(rotation);

            pawn.GetActorRenderer().EnableEasyShadow();
            pawn.GetActorRenderer().Respawn();
            pawn.StopMove();

            // When the model carries a RoleShaderChange, attacker pawns get the forgive material
            // and defender pawns the unforgive material.
            if (m_formationBase.GetIsAttacker()) {
                if (pawn.Pawn.GetTransform() != null && pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>() != null) {
                    pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>().SetForgiveMaterial();
                }
            } else {
                if (pawn.Pawn.GetTransform() != null && pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>() != null) {
                    pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>().SetUnforgiveMaterial();
                }
            }

            // Sequence-based renderers need the model id before EnableSequnce, and they start in
            // the Stand action.
            if (pawn.GetActorRenderer() is ActorRendererSequnce) {
                ActorRendererSequnce arc = pawn.GetActorRenderer() as ActorRendererSequnce;
                arc.m_modelID = m_data.ArmsModelId;
                arc.EnableSequnce();
                arc.PlayAction(ActionState.Stand);
            }

            // Walks the cumulative row counts to find the row y that holds soldier i and its
            // 1-based place in that row. Example: with Formation {4, 5} and i = 5, row 0 sums to 4
            // < 6 and row 1 sums to 9 >= 6, so a = 4 and index = 6 - 4 = 2, stored as (2, 1).
            int index = 0;
            int y = 0;
            int z = 0;

            // The row counts must add up to at least SoliderAmount so that every soldier lands in
            // a row.
            for (y = 0; y < m_formationArray.Length; y++) {
                z += m_formationArray[y];
                if (z < i + 1) {
                    continue;
                } else if (z >= i + 1) {
                    int a = 0;
                    for (int n = 0; n < y; n++) {
                        a += m_formationArray[n];
                    }
                    index = (i + 1) - a;
                    break;
                }
            }


            Vector2 v = new Vector2(index, y);
            m_indexDic.Add(i, v);
            m_pawnList.Add(pawn);

            // Reseeding from the shared LordCalculater.RandomSeed counter, and advancing it, makes
            // the offsets repeat for the same starting seed. Every reseed in this class draws from
            // that counter, so the order of these calls matters.
            UnityEngine.Random.InitState(LordCalculater.RandomSeed++);//保证结果一致
            float rX = UnityEngine.Random.Range(-1f, 1f);
            float rZ = UnityEngine.Random.Range(-1f, 3f);

            // Offsets are x in [-1, 1] and z in [-1, 3]. A lone soldier gets none, so it sits
            // exactly on its slot.
            Vector3 ran = SoliderAmount > 1 ? new Vector3(rX, 0, rZ) : Vector3.zero;

            m_randomPosDic.Add(pawn, ran);
        }


        AudioInit(m_data);

        //处理英雄
        if (m_heroData != null) {
            // The hero gets two skills: LSkill0 at index 0 as the normal skill and LSkill1 at
            // index 1 as the big skill.
            ActorRendererBase heroRenderer = FightGameObjectCreator.CreateActorRendererInTransform(m_heroData.Resource, gameObject.transform, true);
            PawnSkillBase.PawnSkillData[] datas = new PawnSkillBase.PawnSkillData[2];
            PawnSkillBase.PawnSkillData normalData = new PawnSkillBase.PawnSkillData();
            PawnSkillBase.PawnSkillData bigData = new PawnSkillBase.PawnSkillData();

            normalData.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_heroData.LSkill0));
            bigData.SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_heroData.LSkill1));
            datas[0] = normalData;
            datas[1] = bigData;

            m_Hero = new PawnBase(heroRenderer, this, transform.name == "Formation", datas, isMelee, true);

            m_Hero.GetActorRenderer().SetScale(new Vector3(1.3f, 1.3f, 1.3f));

            m_Hero.GetActorRenderer().EnableEasyShadow();
            m_Hero.GetActorRenderer().Respawn();

            // Each LODSwitcher is disabled, and the hero's first skinned mesh is pinned to the
            // mesh at LOD index 1; DestroyByOther restores index 0 before destroying the hero.
            foreach (LODSwitcher lod in m_Hero.GetActorRenderer().GetComponentsInChildren<LODSwitcher>()) {
                m_Hero.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = m_Hero.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(1);
                lod.enabled = false;
            }
            m_Hero.IsHero = true;
            // These draws follow the current Random state without a new reseed. The offset is
            // stored as (rX, rZ, 0), with rZ in the y component.
            float rX = UnityEngine.Random.Range(-5f, 5f);
            float rZ = UnityEngine.Random.Range(-1f, 1f);
            m_randomPosDic.Add(m_Hero, new Vector3(rX, rZ));

            m_degreeDic.Add(m_Hero, 0);

            m_Hero.SetRotation(rotation);
        }

        // Places every soldier on its slot around Target and the hero at its array slot at once,
        // with no tweened movement.
        GetNewArmyFormation(TargetObj, false);


        InitBloodBar();
    }

    /// <summary>
    /// Builds one SkillAudio for each entry of the arms skill's SkillSound, with its delay
    /// converted by SkillCalculater.calculateBase. Sieger troops and Riders above ArmsLevel 2 get
    /// an empty list and stay silent.
    /// </summary>
    protected void AudioInit(FormationData data) {
        m_troopsAudioList.Clear();
        FormationSkillData formation = GameDataManager.GetInstance().GetFormationSkillDataById(data.ArmsSkill);

        m_totalPlayTime = formation.ActionTime / SkillCalculater.calculateBase;
        if (formation.SkillSound != null && m_formationBase.GetFormationServices != FormationBase.FormationServices.Sieger) {
            if (!(m_formationBase.GetFormationServices == FormationBase.FormationServices.Rider && m_formationBase.GetData().ArmsLevel > 2)) {
                for (var i = 0; i < formation.SkillSound.Length; i++) {
                    SkillAudio sk = new SkillAudio(formation.SkillSound[i], formation.SkillSoundDelay[i] / SkillCalculater.calculateBase, m_isShortRange ? 1 : 0, 1);
                    m_troopsAudioList.Add(sk);
                }
            }

        }
    }

    public void ReInitUnheroPawns(List<PawnBase> pawns) {

    }

    /// <summary>
    /// Takes the blood bar from the resource pool, parents it under the UI's Slider object at 0.8
    /// scale, and makes it the first sibling so later UI siblings draw over it.
    /// </summary>
    public void InitBloodBar() {
        GameObject bloodbarObj = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65002);
        bloodbarObj.transform.SetParent(FightManager.GetInstance(null).LordFightSceneMgr.m_UI.transform.Find("Slider"));
        bloodbarObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        bloodbarObj.transform.SetSiblingIndex(0);
        ActorBloodBar bar = bloodbarObj.GetComponent<ActorBloodBar>();
        m_bloodBar = bar;
        m_bloodBar.Init(m_isAttacker, true);
    }

    protected void SetBloodBarPos() {
        if (m_bloodBar == null) {
            return;
        }

        // Projects a point 3 units above Target from the fight camera into UI space each frame, so
        // the bar follows the formation.
        GlobalValue.ScenePositionToUIPosition(m_fightLordMgr.m_fightCamera, m_fightLordMgr.m_uiCamera, TargetObj.transform.position + new Vector3(0, 3, 0), m_bloodBar.transform);
    }

    /// <summary>
    /// Does nothing before InitBloodBar has run.
    /// </summary>
    public void SetBloodBarValue(float progress) {
        if (m_bloodBar == null) {
            return;
        }
        m_bloodBar.SetValue(progress, true);
    }

    /// <summary>
    /// 移动指挥者( 拖尾 )
    /// </summary>
    /// <param name="destination">目的地</param>
    /// <param name="distance">距离</param>
    /// <param name="speed">速度</param>
    public void DirectorMove(Vector3 destination, Vector3 lookPositon, float distance, float speed, bool isAttackBuilding = false, bool DirectorOnly = false, System.Action endAction = null) {
        // Only a move on to the same destination (spreading out on the way) keeps the arrival of the move it goes on
        // with; any other move ends with its own arrival or none (after a replay, the win step and the flight).
        if (endAction != null || destination != m_destination) {
            m_moveArrived = endAction;
        }
        m_destination = destination;
        // Against a building while spread out, Target moves 1 unit/s faster and the pawns later
        // get 0.6 taken back. For example, with speed 3 Target runs at 4 and the pawns at 3.4.
        if (isAttackBuilding && m_isSpreadout) {
            speed += 1;
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            // In the calculation mode the move goes to FormationTransform, whose arrival calls
            // DirectorMoveArrive; m_actorTransform must already exist from SetPosition.
            m_actorTransform.DoMove(destination, distance / speed, DirectorMoveArrive, isAttackBuilding);
        } else {
            float time = distance / speed;
            // Only one tween drives Target at a time; killing the old one keeps it from also
            // firing its completion.
            if (m_moveController != null) m_moveController.Kill();
            m_moveController = m_targetObj.transform.DOMove(destination, time);
            m_moveController.SetEase(Ease.Linear);
            // The completion hook is attached only when an arrival action is pending at this
            // moment, and it clears the action after running it.
            if (m_moveArrived != null) {
                m_moveController.OnComplete(
                    () => {
                        m_moveArrived();
                        m_moveArrived = null;
                    }
                    );
            }

            // Target is turned before FormationMove runs, because the destination slots are
            // oriented by Target's rotation.
            m_targetObj.transform.LookAt(lookPositon);
            if (isAttackBuilding) {
                if (m_isSpreadout) {
                    speed -= 0.6f;
                }
            }

            if (!DirectorOnly) {
                FormationMove(destination, speed, isAttackBuilding);
            }
        }
    }
    /// <summary>
    /// Sends each live soldier that has a random offset to its slot around destination at one
    /// common speed, so soldiers farther from their slots arrive later; then it moves the hero.
    /// </summary>
    protected void FormationMove(Vector3 destination, float speed, bool isAttackBuilding = false) {
        for (int i = 0; i < Pawns.Count; i++) {
            PawnBase pawn = Pawns[i];
            if (pawn.GetState() == PawnBase.PawnState.Dead) {
                continue;
            }
            if (!m_randomPosDic.ContainsKey(pawn)) {
                continue;
            }

            Vector3 pos = GetDestinationPositionFromArray(destination, i, m_randomPosDic[pawn], pawn);


            // When spread out against a building, each slot is jittered by up to 3 in x and 2 in z
            // after a reseed, then clamped to x in [-14, 14] and z in [-100, -1].
            if (isAttackBuilding && m_isSpreadout) {
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                pos = new Vector3(Mathf.Clamp(pos.x + UnityEngine.Random.Range(-3f, 3f), -14f, 14f),
                    0f,
                    Mathf.Clamp(pos.z + UnityEngine.Random.Range(-2f, 2f), -100f, -1f));
            }

            PawnMoveTo(pawn, pos, Vector3.Distance(pawn.Pawn.GetTransform().position, pos), speed);
        }

        if (m_Hero != null) {
            // Melee heroes attacking a building go straight to the destination; ranged heroes, and
            // any hero outside a building attack, take the slot from GetHeroPositionByArray.
            // Spread out against a building, the hero keeps that x, but its z becomes the array
            // slot's z plus 1, clamped to [-100, -3].
            Vector3 heroPos = isAttackBuilding && m_formationBase.GetFormationServices != global::FormationBase.FormationServices.Archer && m_formationBase.GetFormationServices != global::FormationBase.FormationServices.Sieger ? destination : GetHeroPositionByArray(destination);
            if (isAttackBuilding && m_isSpreadout) {
                heroPos = new Vector3(heroPos.x, 0f, Mathf.Clamp(GetHeroPositionByArray(destination).z + 1f, -100f, -3f));
            }
            PawnMoveTo(m_Hero, heroPos, Vector3.Distance(m_Hero.GetTransform().position, heroPos), speed);
        }
    }

    /// <summary>
    /// 指挥者到达
    /// </summary>
    public void DirectorMoveArrive() {
        // In the calculation mode the headless move is stopped; the arrival action itself is not
        // run on this path.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            if (m_actorTransform != null) {
                m_actorTransform.StopMove();
            }
        } else {
            // In the visual mode the pending arrival action runs before the tween is killed, so an
            // arrival forced early behaves like a completed move. With no tween running, nothing
            // happens.
            if (m_moveController != null) {
                m_moveArrived();
                m_moveArrived = null;
                m_moveController.Kill();
                m_moveController = null;
            }
        }
    }

    /// <summary>
    /// 获取部队位置布阵
    /// </summary>
    protected virtual void GetNewArmyFormation(GameObject obj, bool isMove) {
        // Only the hero uses obj's position; soldier slots come from GetPositionFromArray, which
        // reads Target directly, and each soldier's y is forced to 0.
        Vector3 pos = obj.transform.transform.position;


        for (int i = 0; i < Pawns.Count; i++) {
            Vector3 v = GetPositionFromArray(i, m_randomPosDic[Pawns[i]]);

            Pawns[i].Pawn.GetTransform().position = new Vector3(v.x, 0, v.z);
        }

        if (m_Hero != null) {
            m_Hero.Pawn.GetTransform().position = GetHeroPositionByArray(pos);
        }
    }

    /// <summary>
    /// Fixed-grid slot for soldier i on a formationVector grid centred on Target. The column is
    /// (i+1) mod columns, with 0 mapped to the last column, and the row is i / columns. Example
    /// with a 4 x 5 grid, spacing (0.75, 0.5) and i = 5: column 2 gives x = 1.5 - 1.875 = -0.375,
    /// and row 1 gives z = 0.5 - 1.5 = -1.0, before the random scaling.
    /// </summary>
    protected virtual Vector3 GetOneArmyForamtionPosition(int i, Vector3 random) {
        Vector3 pos = TargetObj.transform.position;
        Quaternion rot = TargetObj.transform.rotation;
        Vector2 spacing = !m_isSpreadout ? formationSpacing : SpreadSpacing;
        float x = 0;
        float z = 0;
        x =  (((i + 1) % (int)formationVector.x) != 0 ? ((i + 1) % (int)formationVector.x) : formationVector.x) * spacing.x
            - spacing.x * (formationVector.x + 1f) / 2;

        z = ( i / (int)formationVector.x) * spacing.y
            - spacing.y * (formationVector.y + 1f) / 2;
        // Both axes are scaled by random.z in the tight layout and by random.x when spread out.
        // When spread, z is then shifted by the extra depth of the spread rows plus the change
        // that the scaling made to z.
        x *= !m_isSpreadout  ? random.z: random.x;
        z *= !m_isSpreadout ? random.z : random.x;
        if (m_isSpreadout) {
            float cha = Mathf.Abs(z - (z / random.x));
            z += (SpreadSpacing.y - formationSpacing.y) * ((formationVector.y + 1) / 2) * (SpreadSpacing.y / formationSpacing.y) + cha;
        }
        Vector3 p = new Vector3(x, 0, z);
        Vector3 res = rot * p + pos;

        return res;
    }

    /// <summary>
    /// Row-layout slot for soldier i around Target's current position and rotation. Example with
    /// Formation {4, 5}, spacing (0.75, 0.5) and soldier 5 at (2, 1): x = 2 * 0.75 - 2.5 * 0.75 =
    /// -0.375, and z = 1 * 0.5 - 1 * 0.5 = 0.
    /// </summary>
    private Vector3 GetPositionFromArray(int i, Vector3 random) {
        Vector3 pos = TargetObj.transform.position;
        Quaternion rot = TargetObj.transform.rotation;
        Vector2 spacing = formationSpacing;
        float x = 0;
        float z = 0;

        int index = (int)m_indexDic[i].x;
        int y = (int)m_indexDic[i].y;

        x = index * spacing.x - m_formationArray[y] / 2f * spacing.x;
        z = y * spacing.y - m_formationArray.Length / 2f * spacing.y;

        // Spread-out types add a jitter of up to SpreadSpacing on each axis; these draws use the
        // current Random state without a reseed.
        if (m_isSpreadoutType) {
            x += UnityEngine.Random.Range(-SpreadSpacing.x, SpreadSpacing.x);
            z += UnityEngine.Random.Range(-SpreadSpacing.y, SpreadSpacing.y);
        }

        // While spread out, the row slot is replaced entirely by a random point within 3 units
        // sideways and 1.5 units forward or back of Target.
        if (m_isSpreadout && SoliderAmount > 1) {
            x = UnityEngine.Random.Range(-3f, 3f);
            z = UnityEngine.Random.Range(-1.5f, 1.5f);
        }

        Vector3 p = new Vector3(x, 0, z);
        Vector3 res = new Vector3();
        res = rot * p + pos;


        return res;
    }

    /// <summary>
    /// Same row slot as GetPositionFromArray, but centred on destination instead of Target, so
    /// soldiers are sent to where the formation is going.
    /// </summary>
    private Vector3 GetDestinationPositionFromArray(Vector3 destination, int i, Vector3 random, PawnBase pawn) {
        Vector3 pos = destination;
        Quaternion rot = TargetObj.transform.rotation;
        Vector2 spacing = formationSpacing;
        float x = 0;
        float z = 0;

        int index = (int)m_indexDic[i].x;
        int y = (int)m_indexDic[i].y;

        x = index * spacing.x - m_formationArray[y] / 2f * spacing.x;
        z = y * spacing.y - m_formationArray.Length / 2f * spacing.y;

        if (m_isSpreadoutType) {
            x += UnityEngine.Random.Range(-SpreadSpacing.x, SpreadSpacing.x);
            z += UnityEngine.Random.Range(-SpreadSpacing.y, SpreadSpacing.y);
        }

        // While spread out, the soldier's stored offset is added only when the direction to the
        // offset slot is within 45 degrees of the direction Target is heading. Otherwise, during
        // the Doing fight state, z is moved the other way by the offset's y component.
        if (m_isSpreadout && SoliderAmount > 1) {
            float extronX = random.x;
            float extronZ = random.y;

            Vector3 relitivePos = new Vector3(x + extronX, 0, z + extronZ);

            Vector3 realtivePos = relitivePos - pawn.GetPosition();

            Vector3 targetDestination = destination - TargetObj.transform.position;//目标方向

            if (Vector3.Angle(realtivePos, targetDestination) < 45f) {
                x = x + extronX;
                z = z + extronZ;
            } else {
                if (FormationBase.Manager.LordFightSceneMgr.CurrentState == FightSceneManager.FightState.Doing) {
                    z = z - extronZ;
                }
            }
        }

        Vector3 p = new Vector3(x, 0, z);

        Vector3 res = new Vector3();

        // For a destination within 5 units of Target the slot offset is not rotated. Farther moves
        // use Target's rotation, which DirectorMove has already turned toward the look position.
        res = (Vector3.Distance(destination, TargetObj.transform.position) < 5f) ? p : rot * p;

        res = res + pos;


        return res;
    }

    /// <summary>
    /// Returns Target's current position; hero placement in this class goes through
    /// GetHeroPositionByArray instead.
    /// </summary>
    private Vector3 GetHeroPosition() {
        Vector3 pos = new Vector3();

        float x = m_targetObj.transform.position.x;
        float z = m_targetObj.transform.position.z;

        if (m_isSpreadout) {
            z += (SpreadSpacing.y - formationSpacing.y) * ((formationVector.y + 1) / 2) * (SpreadSpacing.y / formationSpacing.y);//散开时距离小，所以前列长度改变
        }

        pos = TargetObj.transform.position;
        return pos;

    }

    /// <summary>
    /// Hero slot: centred in x and half the formation depth along Target's local z, one row spacing
    /// past the last row's offset. Example with 2 rows and spacing 0.5: the rows sit at z -0.5 and
    /// 0, and the hero at 0.5. When spread out, the hero goes to destination itself.
    /// </summary>
    private Vector3 GetHeroPositionByArray(Vector3 destination) {
        Vector3 pos = destination;
        Quaternion rot = TargetObj.transform.rotation;
        Vector2 spacing = !m_isSpreadout ? formationSpacing : SpreadSpacing;
        float x = 0;
        float z = 0;

        x = 0;
        z = m_formationArray.Length / 2f * spacing.y;

        Vector3 p = new Vector3(x, 0, z);
        Vector3 res = rot * p + pos;

        x = res.x;
        z = res.z;


        if (m_isSpreadout) {
            x = destination.x;
            z = destination.z;
        }

        return new Vector3(x, 0, z);
    }

    /// <summary>
    /// Moves a pawn over Distance at speed, so the move takes Distance / speed seconds. A hero busy
    /// with a skill is not interrupted: the move is queued to run when the skill ends, and it reads
    /// m_isSpreadout at that later time. A soldier's skill is cut short instead. With attackTarget
    /// set, the pawn turns to face it on arrival.
    /// </summary>
    private void PawnMoveTo(PawnBase pawn, Vector3 target, float Distance, float speed, PawnBase attackTarget = null) {
        if (pawn.isPlayingSkill()) {
            if (pawn.IsHero) {
                pawn.SetOnEndAction(() => {
                    pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout, null);
                });
                return;
            } else {
                pawn.StopSkill();
            }
        }

        if (attackTarget != null) {
            pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout,
                 () => {
                     pawn.FaceToPosition(attackTarget.Postion);
                 });
        } else {
            pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout);
        }
    }
    /// <summary>
    /// Lets the next BattleWith hand out new targets instead of keeping live earlier ones.
    /// </summary>
    public void ClearAttackRelation() {
        m_AttackRelation.Clear();
    }
    /// <summary>
    /// Restarts the audio clock and rewinds every SkillAudio; a call while audio is already playing
    /// is ignored, so the sequence is not restarted mid-play.
    /// </summary>
    public virtual void PlayAudio() {
        if (m_isPlayAudio) {
            return;
        }
        m_audioTime = 0;
        m_isPlayAudio = true;
        for (var i = 0; i < m_troopsAudioList.Count; i++) {
            m_troopsAudioList[i].Reset();
        }
    }
    public virtual void StopAudio() {
        m_isPlayAudio = false;
        for (var i = 0; i < m_troopsAudioList.Count; i++) {
            m_troopsAudioList[i].StopAudio();
        }
    }
    /// <summary>
    /// 攻击目标军团
    /// </summary>
    public virtual void BattleWith(FormationBase formation, bool isAttackBuilding = false, bool useBig = false, bool OnlyHero = false) {
        // Pool of enemy soldiers, handed out from the end. When it runs dry it is refilled from
        // the enemy's full Pawns list. With no earlier relations, 5 own soldiers and 2 enemies,
        // the targets go e1, e0, e1, e0, e1.
        List<PawnBase> list = new List<PawnBase>();

        int index = -1;
        if (!OnlyHero) {
            // With isAttackBuilding the target is cast to PartCityWall, so building attacks need
            // that type. A wall without defenders makes each soldier attack with a null target,
            // and PawnBattleWith then works from the pawn's own position.
            if (!isAttackBuilding || (formation as PartCityWall).GetController().Pawns.Count > 0) {
                for (int i = 0; i < Pawns.Count; i++) {
                    if (index < 0) {//保证输入的目标数量打光
                        list.AddRange(formation.GetController().Pawns);
                        index = list.Count - 1;
                        if (list.Count == 0) break;
                    }
                    if (Pawns[i].GetState() == PawnBase.PawnState.Dead) {
                        continue;
                    }
                    // A dead target is dropped and the same attacker is retried (i-- undoes the
                    // loop step). The soldiers stop once the pool is empty, and the hero still acts.
                    if (list[index].GetState() == PawnBase.PawnState.Dead) {
                        i--;
                        list.RemoveAt(index);
                        index--;
                        if (list.Count == 0) break;
                    } else {
                        // A soldier already paired with a live enemy keeps it: that enemy
                        // overwrites the pool slot, and the pool's own candidate is dropped along
                        // with it. A dead earlier target is replaced by the pool candidate.
                        if (!m_AttackRelation.ContainsKey(Pawns[i])) {
                            if (list[index].GetState() != PawnBase.PawnState.Dead) {
                                m_AttackRelation.Add(Pawns[i], list[index]);
                            }
                        } else if (m_AttackRelation[Pawns[i]].GetState() != PawnBase.PawnState.Dead) {
                            list[index] = m_AttackRelation[Pawns[i]];
                        } else if (list[index].GetState() != PawnBase.PawnState.Dead) {
                            m_AttackRelation[Pawns[i]] = list[index];
                        }

                        PawnBattleWith(Pawns[i], list[index], false, isAttackBuilding);
                        list.RemoveAt(index);
                        index--;
                    }
                }
            } else if (isAttackBuilding && (formation as PartCityWall).GetController().Pawns.Count <= 0) {
                foreach (var item in Pawns) {
                    PawnBattleWith(item, null, false, isAttackBuilding);
                }
            }
        }


        // Hero targeting. Against a hero unit that has a hero, the two heroes fight, with useBig
        // passed through. Otherwise the hero takes the first live pawn left in the pool, refilling
        // the pool if it was never filled or is used up, unless m_AttackRelation records a live
        // earlier target.
        if (m_Hero != null) {
            PawnBase fb = null;
            if (formation.IsHeroUnit && formation.GetController().GetHero() != null) {
                fb = formation.GetController().GetHero();
                PawnBattleWith(m_Hero, fb, useBig, isAttackBuilding);
            } else if (formation.GetController().Pawns.Count > 0) {
                if (index < 0) {//保证输入的目标数量打光
                    list.AddRange(formation.GetController().Pawns);
                    index = list.Count - 1;
                    if (list.Count == 0) return;
                }
                for (int i = 0; i < list.Count; i++) {
                    if (list[i].GetState() == PawnBase.PawnState.Live) {
                        if (fb == null) {
                            fb = list[i];
                        } else if (Vector3.Distance(list[i].Postion, m_Hero.Postion) < Vector3.Distance(fb.Postion, m_Hero.Postion)) {
                            fb = list[i];
                        }
                        break;
                    }
                }
                if (!m_AttackRelation.ContainsKey(m_Hero)) {
                    m_AttackRelation.Add(m_Hero, fb);
                } else if (m_AttackRelation[m_Hero] != null && m_AttackRelation[m_Hero].GetState() != PawnBase.PawnState.Dead) {
                    fb = m_AttackRelation[m_Hero];
                } else {
                    m_AttackRelation[m_Hero] = fb;
                }


                PawnBattleWith(m_Hero, fb, useBig, isAttackBuilding);
            } else if (isAttackBuilding) {
                PawnBattleWith(m_Hero, null, useBig, isAttackBuilding);
            }
        }

    }
    /// <summary>
    /// With PauseHero, only the hero is affected: it returns to Stand once it is not moving and its
    /// Skill0 and Skill1 actions have ended. Otherwise every live soldier that is not moving
    /// returns to Stand, and the hero is left alone.
    /// </summary>
    public virtual void PauseBattle(bool PauseHero = false) {
        if (PauseHero) {
            if (m_Hero != null) {
                if (!m_Hero.IsEqualCurrentState(ActionState.Move) && m_Hero.IsCurrentStateEnd(ActionState.Skill0)) {
                    if (!m_Hero.IsEqualCurrentState(ActionState.BigOnePre) || !m_Hero.IsEqualCurrentState(ActionState.BigOneLoop)) {
                        if (m_Hero.IsCurrentStateEnd(ActionState.Skill1)) {
                            m_Hero.ChangeState(ActionState.Stand);
                        }
                    }
                }
            }
        } else {
            foreach (PawnBase pawn in Pawns) {
                if (!pawn.IsEqualCurrentState(ActionState.Move) && pawn.GetState() != PawnBase.PawnState.Dead) {
                    pawn.ChangeState(ActionState.Stand);
                }
            }
        }
    }
    /// <summary>
    /// Gathers soldiers around a target transform. Soldiers nearer than cLength, or farther than
    /// twice it, walk to a point cLength in front of the target, turned by their m_degreeDic angle.
    /// Those already inside that ring face the target and play Win. cLength is at least 5, and
    /// Frontlength is 0 unless overridden, so the ring runs from 5 to 10.
    /// </summary>
    public void LookAtExcutedHero(Transform target) {
        if (target == null) {
            return;
        }

        foreach (PawnBase pawn in Pawns) {
            float distance = Vector3.Distance(target.position, pawn.Postion);
            float cLength = Mathf.Max(Frontlength, 5);
            if (distance > cLength * 2 || distance < cLength) {
                // m_degreeDic must hold every soldier, so SetCircleDic has to run first. The move
                // time uses the soldier's distance to the target, not to the point, at speed 10.
                Vector3 point = Quaternion.Euler(0, m_degreeDic[pawn] + target.localRotation.y * 2, 0) * (cLength * target.forward) + target.position;
                PawnMoveTo(pawn, point, distance, 10);
            } else {
                pawn.GetTransform().LookAt(new Vector3(target.position.x, 0, target.position.z));
                pawn.ChangeState(ActionState.Win);
            }
        }
    }
    /// <summary>
    /// Sends one pawn against a target: beyond strike range it walks straight toward the target and
    /// stops that range short; otherwise it attacks. Outside building attacks a moving soldier is
    /// not redirected, but a moving hero is.
    /// </summary>
    protected virtual void PawnBattleWith(PawnBase self, PawnBase target, bool useBig, bool isAttackBuilding) {
        if (self.GetState() == PawnBase.PawnState.Dead) {
            return;
        }
        if (!isAttackBuilding) {
            if (m_Hero != null) {
                if (self != m_Hero) {
                    if (self.IsEqualCurrentState(ActionState.Move)) {
                        return;
                    }
                }
            } else {
                if (self.IsEqualCurrentState(ActionState.Move)) {

                    return;
                }
            }

        }

        Vector3 attackPos = self.Postion;

        // Melee troops attacking a building aim at their own x and a random z between -2.5 and -1.
        // Ranged troops keep their own position, so their distance is 0 and they attack from where
        // they stand.
        if (isAttackBuilding) {
            if (m_formationBase.GetFormationServices != FormationBase.FormationServices.Archer && m_formationBase.GetFormationServices != FormationBase.FormationServices.Sieger) {
                attackPos = new Vector3(self.Postion.x, 0f, Mathf.Clamp(-2.5f + UnityEngine.Random.Range(0f, 1.5f), -2.5f, -1f));
            }
        } else {
            if (target == null) {
                return;
            }
            attackPos = target.Postion;
        }
        float distance = Vector3.Distance(new Vector3(self.Postion.x, 0, self.Postion.z), new Vector3(attackPos.x, 0, attackPos.z));
        if (isAttackBuilding) {
            // For building attacks, melee pawns face straight along +Z (z = 99), and ranged pawns
            // face their own position's z.
            self.FaceToPosition(new Vector3(attackPos.x, 0, (isAttackBuilding && (m_formationBase.GetFormationServices != FormationBase.FormationServices.Archer && m_formationBase.GetFormationServices != FormationBase.FormationServices.Sieger)) ? 99 : attackPos.z));
        }


        // Strike distance is the service's strike length, plus 1 against units and 1 more for a
        // hero. Example with m_attackLength 1.5: melee gets 2.5 against units and 3.5 for the
        // hero, and an archer gets 4.5 + 1 = 5.5.
        float CalStrikeDistance = GetActorStrikeDistance() +(isAttackBuilding ? 0 : 1);
        if (self.IsHero) {
            CalStrikeDistance += 1;
        }
        if (distance > CalStrikeDistance) {
            Vector3 destination;
            // The Lerp fraction (distance - range) / distance lands the pawn exactly range short
            // of the target. Example: distance 10 and range 2.5 give 0.75, a point 2.5 from the
            // target, reached over 7.5 units at the formation speed + 1.
            destination = Vector3.Lerp(new Vector3(self.Postion.x, 0, self.Postion.z), new Vector3(attackPos.x, 0, attackPos.z), (distance - CalStrikeDistance) / distance);

            PawnMoveTo(self, destination, distance - CalStrikeDistance, m_formationBase.GetData().Speed + 1, target);
        } else {
            PlaySkillAction(self, target, useBig);
        }
    }

    /// <summary>
    /// Normal attacks go through UseSkill. useBig fires only for the hero, so a soldier asked for
    /// the big skill does nothing.
    /// </summary>
    protected virtual void PlaySkillAction(PawnBase self, PawnBase target, bool useBig) {
        if (!useBig) {
            self.UseSkill(target);
        } else {
            if (self == m_Hero) {
                self.UseBig(target);
            }
        }
    }

    /// <summary>
    /// Kills count random soldiers. Outside arrow wounds only non-moving soldiers are candidates,
    /// and any shortfall is banked in m_deadSaves and added to the next kill; arrow wounds draw
    /// from all soldiers. Example: 5 kills with 3 standing kill 3 and bank 2; a later call for 4
    /// with 10 standing kills 6 and clears the bank.
    /// </summary>
    public void RandomPawnDead(int count, bool isArrowWound) {
        int lastIndex = -1;
        List<PawnBase> pList = new List<PawnBase>();
        if (!isArrowWound) {
            for (var pi = 0; pi < Pawns.Count; pi++) {
                PawnBase pa = Pawns[pi];
                if (!pa.IsEqualCurrentState(ActionState.Move)) {
                    pList.Add(pa);
                }
            }
        } else {
            pList.AddRange(Pawns);
        }
        if (!isArrowWound && pList.Count < count) {
            m_deadSaves += count - pList.Count;
            count = pList.Count;
        } else {
            count = Mathf.Min(Mathf.Min(count + m_deadSaves, pList.Count), pList.Count);
            m_deadSaves = 0;
        }
        for (int i = 0; i < count; i++) {
            int index = -1;
            // A chosen pawn is taken out of pList, so it is not picked again.
            while (index == lastIndex) {
                index = UnityEngine.Random.Range(0, pList.Count);
            }
            PawnBase pawn = pList[index];
            pList.RemoveAt(index);
            pawn.SetState(PawnBase.PawnState.Dead);

            // The reseed ties the m_deadTime draw, in [-2, 0], to the shared seed counter; the
            // pick itself uses whatever Random state came before.
            UnityEngine.Random.InitState(LordCalculater.RandomSeed++);

            float da = UnityEngine.Random.Range(-2f, 0f);
            pawn.m_deadTime = da;
        }
    }

    public virtual void HeroAlsoDead() {
        if (m_Hero != null) {
            m_Hero.SetState(PawnBase.PawnState.Dead);
        }
    }

    /// <summary>
    /// Passes the same reduction to every soldier and to the hero.
    /// </summary>
    public virtual void SetPawnsCD(float t) {
        foreach (PawnBase item in Pawns) {
            item.SetSkillCDRaduce(t);
        }

        if (m_Hero != null) {
            m_Hero.SetSkillCDRaduce(t);
        }
    }

    /// <summary>
    /// Spawns the hit effect once and keeps it under Target at its origin; further calls while it
    /// exists do nothing.
    /// </summary>
    public virtual void EnableAttackedEffect() {
        if (m_attackedEffect == null) {
            m_attackedEffect = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(919503020).GetComponent<Effect>();
            m_attackedEffect.transform.SetParent(m_targetObj.transform);
            m_attackedEffect.transform.localPosition = Vector3.zero;
        }

    }

    /// <summary>
    /// Returns the effect to the pool; skipped in the calculation mode.
    /// </summary>
    public virtual void DisableAttackedEffect() {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            return;
        }
        if (m_attackedEffect != null) {
            ResourcePoolManager.GetInstance().DespawnResource(m_attackedEffect.transform);
            m_attackedEffect = null;
        }
    }

    /// <summary>
    /// Black pause: pauses or resumes Target's tween, and sets the flag on and pauses or resumes
    /// every soldier and the hero. SetPause, by contrast, only sets the flags.
    /// </summary>
    public virtual void Pause(bool pause) {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            return;
        }
        if (pause) {
            if (m_moveController != null) m_moveController.Pause();

            foreach (var item in Pawns) {
                item.SetIsBlackPause(true);
                item.Pause();
            }
            if (m_Hero != null) {
                m_Hero.SetIsBlackPause(true);
                m_Hero.Pause();
            }
        } else {
            if (m_moveController != null) m_moveController.Play();

            foreach (var item in Pawns) {
                item.SetIsBlackPause(false);
                item.Resume();
            }
            if (m_Hero != null) {
                m_Hero.SetIsBlackPause(false);
                m_Hero.Resume();
            }
        }
    }

    /// <summary>
    /// Ranged services strike from three times the skill length, and every other service from one
    /// times it.
    /// </summary>
    protected virtual float GetActorStrikeDistance() {
        return (m_formationBase.GetFormationServices == FormationBase.FormationServices.Archer || m_formationBase.GetFormationServices == FormationBase.FormationServices.Sieger ? 3 : 1) * m_attackLength;
    }

    /// <summary>
    /// Changes the grid and the tight spacing for later slot calculations; pawns already placed
    /// stay where they are until the next move.
    /// </summary>
    public void SetFormationVector(Vector2 vector, Vector2 spacing) {
        formationVector = vector;
        formationSpacing = spacing;
    }

    /// <summary>
    /// Sets the remembered destination without moving; SetIsSpreadOut and the next DirectorMove use
    /// it.
    /// </summary>
    public void SetDestination(Vector3 Destination) {
        m_destination = Destination;
    }

    public virtual float GetDistance(FormationBase target) {
        return Vector3.Distance(GetPosition(), target.GetDirectorPosition());

    }

    public virtual float GetDistance(Vector3 target) {
        return Vector3.Distance(GetPosition(), target);
    }

    public virtual float Frontlength {
        get {
            return 0;
        }
    }

    public List<PawnBase> Pawns {
        get {
            return m_pawnList;
        }
    }

    public GameObject TargetObj {
        get {
            return m_targetObj;
        }
    }
    /// <summary>
    /// Averages soldier positions on the ground plane, dead soldiers included; with no soldiers,
    /// the division by zero gives NaN components.
    /// </summary>
    public virtual Vector3 FormationCenter {
        get {
            Vector3 center = new Vector3();
            foreach (PawnBase pawn in Pawns) {
                center = center + new Vector3(pawn.Postion.x, 0, pawn.Postion.z);
            }

            center = center / Pawns.Count;
            return center;
        }
    }

    /// <summary>
    /// Collects the game objects of all skinned meshes under obj, pinning any mesh that has an
    /// LODSwitcher to LOD mesh 1 and disabling that switcher.
    /// </summary>
    public virtual List<GameObject> getRenderers(GameObject obj) {
        List<GameObject> list = new List<GameObject>();
        SkinnedMeshRenderer[] arr = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < arr.Length; i++) {
            if (arr[i].GetComponent<LODSwitcher>() != null) {
                arr[i].sharedMesh = arr[i].GetComponent<LODSwitcher>().GetMesh(1);
                arr[i].GetComponent<LODSwitcher>().enabled = false;
            }

            list.Add(arr[i].gameObject);
        }
        return list;
    }

    /// <summary>
    /// x in [0.8, 1.2] and z fixed at 1, drawn from the current Random state.
    /// </summary>
    private Vector3 GetRandomPos {
        get {
            Vector3 pos = Vector3.zero;
            float x = UnityEngine.Random.Range(0.8f, 1.2f);
            float z = 1;
            pos = new Vector3(x, 0, z);
            return pos;
        }
    }

    /// <summary>
    /// Follows the mode: the headless position in calculation reports, Target otherwise, falling
    /// back to the origin when that source is missing.
    /// </summary>
    public Vector3 GetPosition() {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
            if (m_actorTransform == null) {
                return Vector3.zero;
            } else {
                return m_actorTransform.position;
            }
        } else {
            if (TargetObj != null) {
                return TargetObj.transform.position;
            } else {
                return Vector3.zero;
            }
        }

    }

    /// <summary>
    /// Only place that creates the FormationTransform, so it must be called before a
    /// calculation-mode DirectorMove.
    /// </summary>
    public void SetPosition(Vector3 position) {
        if (m_actorTransform == null) {
            m_actorTransform = new FormationTransform(m_formationBase);
        }
        m_actorTransform.position = position;
    }

    public FormationBase FormationBase {
        get {
            return m_formationBase;
        }
    }

    public void SetIsFight(bool isFight) {
        m_isFighting = isFight;
    }

    public bool IsFighting() {
        return m_isFighting;
    }

    /// <summary>
    /// Only Saber and Rider troops can spread out; for other services the call changes nothing. In
    /// the plain visual mode with more than one soldier, the current move is reissued to
    /// m_destination at double speed so the pawns take their spread slots. Because the destination
    /// is unchanged, a pending arrival action survives.
    /// </summary>
    public void SetIsSpreadOut(bool isSpreadOut) {
        if (this.FormationBase.GetFormationServices != FormationBase.FormationServices.Saber && this.FormationBase.GetFormationServices != FormationBase.FormationServices.Rider) {
            return;
        }
        m_isSpreadout = isSpreadOut;
        if (GlobalValue.ReportType != GameEnum.ReportCalulate.None) {
            return;
        }
        if (SoliderAmount == 1) {
            return;
        }
        DirectorMove(m_destination, m_destination, Vector3.Distance(m_destination, TargetObj.transform.position), m_formationBase.GetData().Speed * 2, this.FormationBase.TargetEnemy.GetFormationServices == FormationBase.FormationServices.Building, false, null);
    }

    /// <summary>
    /// Gives soldier i an angle of ±360 * (count / 4) / (i + 1) degrees in integer arithmetic, with
    /// the sign alternating. Example with 20 soldiers: 1800, -900, 600, -450, 360. Fewer than 4
    /// soldiers all get 0, and since it uses Add, a second call without InitFormation throws on
    /// duplicate keys.
    /// </summary>
    public void SetCircleDic() {
        for (int i = 0; i < Pawns.Count; i++) {
            m_degreeDic.Add(Pawns[i], (i % 2 > 0 ? -1 : 1) * (360 * (Pawns.Count / 4) / (i + 1)));
        }

    }

    /// <summary>
    /// Each soldier and the hero gets its own instantiated copy of effect; the caller receives the
    /// copies and is the one able to remove them.
    /// </summary>
    public virtual List<Effect> AddEffect(ActorEffectPos pos, Effect effect) {
        List<Effect> list = new List<Effect>();
        foreach (PawnBase item in Pawns) {
            Effect instantiety = UnityEngine.Object.Instantiate(effect);
            item.GetActorRenderer().AddEffect(pos, instantiety);
            list.Add(instantiety);
        }
        if (m_Hero != null) {
            Effect instantiety = UnityEngine.Object.Instantiate(effect);
            m_Hero.GetActorRenderer().AddEffect(pos, instantiety);
            list.Add(instantiety);
        }
        return list;
    }

    public virtual void SetPause(bool pause) {
        m_isBlackPause = pause;
        for (int i = 0; i < m_pawnList.Count; i++) {
            m_pawnList[i].SetIsBlackPause(pause);
        }
        if (m_Hero != null) {
            m_Hero.SetIsBlackPause(pause);
        }
    }

    public void SetOriginalColor(Color color) {
        foreach (PawnBase item in Pawns) {
            item.GetActorRenderer().SetOriginalColor(color);
        }
        if (m_Hero != null) {
            m_Hero.GetActorRenderer().SetOriginalColor(color);
        }
    }

    /// <summary>
    /// Runs once per initialisation. It stops Target's tween, destroys every soldier, restores the
    /// hero's LOD mesh 0 before destroying it, and releases the hit effect.
    /// </summary>
    public virtual void DestroyByOther() {
        if (m_isDestoryed) return;
        m_isDestoryed = true;
        if (m_moveController != null) {
            m_moveController.Kill();
            m_moveController = null;
        }
        for (var i = 0; i < m_pawnList.Count; i++) {
            m_pawnList[i].Destroy();
        }
        m_pawnList.Clear();
        if (GetHero() != null) {
            foreach (LODSwitcher lod in m_Hero.GetActorRenderer().GetComponentsInChildren<LODSwitcher>()) {
                m_Hero.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = m_Hero.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(0);
            }
            GetHero().Destroy();
            m_Hero = null;
        }

        DisableAttackedEffect();
    }


    /// <summary>
    /// Returns the pawn this pawn was last assigned to attack in BattleWith, or null when there is
    /// none; the hero's entry can itself hold null.
    /// </summary>
    public PawnBase GetRelativeAttacker(PawnBase pawn) {
        if (m_AttackRelation.ContainsKey(pawn)) {
            return m_AttackRelation[pawn];
        } else {
            return null;
        }
    }

    /// <summary>
    /// 获取英雄
    /// </summary>
    /// <returns></returns>
    public PawnBase GetHero() {
        return m_Hero;
    }

    public List<PawnBase> GetFormationActor() {
        return m_pawnList;
    }

    public bool GetIsSpreadOut() {
        return m_isSpreadout;
    }

    /// <summary>
    /// Positions a formation without a scene object for calculation reports: DoMove starts a linear
    /// move, and Update advances it each tick. When ReportType is OnCalculate, move starts and ends
    /// are stored in the fight data serializer together with the current frame.
    /// </summary>
    public class FormationTransform {
        protected FormationBase m_actor;
        public Vector3 position;
        public Vector3 rotation;
        protected MyMoveTweener m_tweener;

        public FormationTransform(FormationBase actor) {
            m_actor = actor;
        }

        public void Update(float deltaTime) {
            if (m_tweener != null) {
                position = m_tweener.Update(deltaTime);
            }
        }

        public void PauseMove() {
            if (m_tweener != null) {
                m_tweener.Pause();
            }
        }

        public void ResumeMove() {
            if (m_tweener != null) {
                m_tweener.Resume();
            }
        }

        /// <summary>
        /// Returns a Y rotation without storing it: the unsigned angle between +Z and the
        /// direction, made negative when the point lies at lower z. Example from the origin: (1, 0,
        /// 1) gives 45, and (1, 0, -1) gives -135.
        /// </summary>
        public Vector3 LookAt(Vector3 position) {
            Vector3 selfPos = this.position;
            Vector3 result = rotation;
            Vector3 direction = position - selfPos;
            float angle = Vector3.Angle(Vector3.forward, direction);
            if (selfPos.z - position.z > 0f) {
                angle *= -1f;
            }
            result = new Vector3(0f, angle, 0f);
            return result;
        }

        /// <summary>
        /// Ends a move early and keeps the current position; only a move in progress is logged and
        /// recorded as ended.
        /// </summary>
        public virtual void StopMove() {
            if (m_tweener != null) {
                m_tweener = null;
                if (GlobalValue.IsDebug) {
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID + ",抵达" + position.ToString());
                }
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
                    tutorial.MoveEndInfo info = new tutorial.MoveEndInfo();
                    info.End_x = position.x;
                    info.End_z = position.z;
                    info.PlayerUID = m_actor.ServerID;
                    m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, info);
                }
            }
        }

        /// <summary>
        /// A move start is recorded only when no move is running, so chained moves log one start.
        /// MoveType is 2 for building attacks and 1 otherwise, and TarPlayerUID is 0 without a
        /// target enemy. Each call builds a new tweener from the current position, replacing any
        /// move in progress.
        /// </summary>
        public virtual void DoMove(Vector3 endValue, float duration, System.Action OnArrive = null, bool isAttackBuilding = false) {
            if (m_tweener == null) {
                if (GlobalValue.IsDebug) {
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID + ",开始了移动");
                }
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
                    tutorial.MoveStartInfo startInfo = new tutorial.MoveStartInfo();
                    startInfo.PlayerUID = m_actor.ServerID;
                    startInfo.Start_x = endValue.x;
                    startInfo.Start_z = endValue.z;
                    startInfo.MoveType = isAttackBuilding ? 2 : 1;
                    startInfo.TarPlayerUID = m_actor.TargetEnemy != null ? m_actor.TargetEnemy.ServerID : 0;
                    m_actor.Manager.FightDataSerilizer.StoreMoveSatrtInfo(m_actor.Manager.Handler.FrameCount, startInfo);
                }
            }
            m_tweener = new MyMoveTweener();
            // On completion the arrival action runs first; then the end is logged and recorded,
            // and the tweener is cleared.
            m_tweener.ResetValue(position, endValue, duration, () => {
                if (OnArrive != null) {
                    OnArrive();
                }
                if (GlobalValue.IsDebug) {
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID + ",抵达" + endValue.ToString());
                }
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate) {
                    tutorial.MoveEndInfo endInfo = new tutorial.MoveEndInfo();
                    endInfo.End_x = endValue.x;
                    endInfo.End_z = endValue.z;
                    endInfo.PlayerUID = m_actor.ServerID;
                    m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, endInfo);
                }
                m_tweener = null;
            });
        }

        /// <summary>
        /// Linear move over a fixed duration, stepped by elapsed time rather than by frames.
        /// </summary>
        protected class MyMoveTweener {
            public Vector3 StartPosition;
            public Vector3 EndPosition;
            public float FullProgress;
            public float NowProgress;
            public int StartFrame;
            public System.Action OnComplete;
            private bool m_isPause;

            /// <summary>
            /// NowProgress is not reset here; DoMove builds a new instance for each move, so
            /// progress starts at 0.
            /// </summary>
            public void ResetValue(Vector3 startvalue, Vector3 endvalue, float duration, System.Action oncomplete = null) {
                StartPosition = startvalue;
                EndPosition = endvalue;
                FullProgress = duration;
                OnComplete = oncomplete;
            }

            public void Pause() {
                m_isPause = true;
            }

            public void Resume() {
                m_isPause = false;
            }

            /// <summary>
            /// While paused, it returns the point for the progress so far without advancing.
            /// Completion fires once, on the first update where progress passes 1: with duration 1
            /// and steps of 0.5, the update reaching 1.0 returns the end point, and the one at 1.5
            /// completes.
            /// </summary>
            public Vector3 Update(float deltaTime) {
                if (m_isPause) {
                    return Vector3.Lerp(StartPosition, EndPosition, NowProgress / FullProgress);
                }
                NowProgress += deltaTime;
                float progress = NowProgress / FullProgress;
                if (progress > 1f) {
                    if (OnComplete != null) {
                        OnComplete();
                        OnComplete = null;
                    }
                    return EndPosition;
                }
                return Vector3.Lerp(StartPosition, EndPosition, progress);
            }
        }
    }
}
