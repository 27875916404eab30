/*
 * Runs one battle formation: its soldier pawns, an optional hero pawn, a child anchor called
 * Target, a blood bar and troop skill sounds. In normal play DOTween moves the anchor, each pawn
 * is sent to a slot worked out from the row-count array, and UpdateByTime ticks the pawns, hero,
 * audio and bar every frame. When GlobalValue.ReportType is OnCalculate (calculation mode) all
 * visual setup is skipped. Movement then runs through a FormationTransform whose tweener
 * UpdateByTime steps by hand, and each move's start and end are stored with the frame count.
 * BindFormationBase must come before InitFormationDatas, which loads the data and calls
 * InitFormation; BattleWith then pairs pawns with enemies through m_AttackRelation.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using System;
public partial class FormationController : MonoBehaviour
{
    /// <summary>
    /// Does nothing in calculation mode. It reads m_formationBase straight away, so
    /// BindFormationBase has to be called first. It sets up the anchor, copies the data and flags,
    /// and then builds the pawns in InitFormation, which depends on m_formationArray and the
    /// spacings set here.
    /// </summary>
    public virtual void InitFormationDatas(FormationData data, int PawnAmount, bool isAttacker, HeroData hero = null)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            return;
        // && binds tighter than ||, so this means Saber, or Rider with ArmsLevel at most 2. The
        // flag keeps troop audio counting past its play time and sets the range argument of each
        // SkillAudio.
        m_isShortRange = m_formationBase.GetFormationServices == FormationBase.FormationServices.Saber ||
            m_formationBase.GetFormationServices == FormationBase.FormationServices.Rider && m_formationBase.GetData().ArmsLevel <= 2;
        m_isDestoryed = false;
        // The child named Target is the formation anchor: DirectorMove tweens it, and every slot
        // position is measured from its position and rotation.
        m_targetObj = transform.Find("Target").gameObject;
        m_targetObj.transform.localPosition = Vector3.zero;
        // Attackers keep the identity rotation and defenders are turned 180 degrees about y. Slot
        // offsets are rotated by this anchor, so the two sides' grids mirror each other.
        m_targetObj.transform.rotation = isAttacker ? Quaternion.Euler(0f, -0f, 0f) : Quaternion.Euler(0f, 180f, 0f);
        m_fightLordMgr = FightLordSceneManager.GetInstance();
        m_data = data;
        m_heroData = hero;
        m_isAttacker = isAttacker;
        SoliderAmount = PawnAmount;
        // If the data has no FormationSpacing, formationSpacing keeps whatever value it already
        // had.
        if (data.FormationSpacing != null)
            formationSpacing = new Vector2(data.FormationSpacing[0], data.FormationSpacing[1]);
        m_isSpreadout = false;

        // The spread-out type comes from data (value 1) and adds jitter to every slot.
        // m_isSpreadout is the separate runtime toggle set by SetIsSpreadOut, and it starts false
        // here.
        m_isSpreadoutType = m_data.IsSpreadOutType == 1;
        if (m_isSpreadoutType)
            SpreadSpacing = new Vector2(m_data.SpreadSpacing[0], m_data.SpreadSpacing[1]);
        // Each entry of Formation is the soldier count of one row. m_maxWidth becomes the largest
        // count, so {3,5,4} gives 5, and it stays 0 for an empty array.
        m_formationArray = data.Formation;
        m_maxWidth = 0;
        for (int i = 0; i < m_formationArray.Length; i++)
        {
            if (m_formationArray[i] > m_maxWidth)
            {
                m_maxWidth = m_formationArray[i];
            }
        }
        m_attackedEffect = null;
        InitFormation();
    }

    /// <summary>
    /// Has to run before InitFormationDatas, which reads this reference at once; most members also
    /// reach it through the FormationBase property.
    /// </summary>
    public virtual void BindFormationBase(FormationBase fbase)
    {
        m_formationBase = fbase;
    }

    /// <summary>
    /// Called once per frame. In calculation mode only the FormationTransform tweener moves, and
    /// GetPosition reports its position. Otherwise the pawns, hero, audio timer and blood bar are
    /// updated in that order.
    /// </summary>
    public virtual void UpdateByTime(float deltaTime)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (m_actorTransform != null)
                m_actorTransform.Update(deltaTime);
            return;
        }
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            PawnBase pawn = m_pawnList[i];
            pawn.UpdateByTime(deltaTime);

        }
        if (m_Hero != null)
        {
            m_Hero.UpdateByTime(deltaTime);
        }
        UpdateAudio(deltaTime);
        SetBloodBarPos();
    }

    /// <summary>
    /// m_audioTime counts from PlayAudio, and each SkillAudio receives the whole elapsed time
    /// rather than a delta. Ranged troops stop and reset once it reaches m_totalPlayTime;
    /// short-range troops keep counting until StopAudio.
    /// </summary>
    protected void UpdateAudio(float deltaTime)
    {
        if (m_isPlayAudio)
        {
            m_audioTime += deltaTime;
            for (int i = 0; i < m_troopsAudioList.Count; i++)
            {
                m_troopsAudioList[i].UpdateByUseTime(m_audioTime);
            }
            if (!m_isShortRange)
            {
                if (m_audioTime >= m_totalPlayTime)
                {
                    m_isPlayAudio = false;
                    m_audioTime = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the pawn set from scratch. The pawn list and every per-pawn dictionary are cleared
    /// first, so pawns from an earlier call drop out of every lookup.
    /// </summary>
    public virtual void InitFormation()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            return;
        m_degreeDic.Clear();
        m_randomPosDic.Clear();
        m_indexDic.Clear();
        m_AttackRelation.Clear();
        m_pawnList.Clear();
        SoliderAmount = (SoliderAmount < m_data.FullNumber) ? SoliderAmount : m_data.FullNumber; //不超过满编值
        Vector3 vec3;
        // vec3 is the Euler rotation given to each soldier's renderer: -180 about y for defenders.
        // The root transform is reset to identity on both sides and named after its side and
        // server id.
        if (!m_isAttacker)
        {
            vec3 = new Vector3(0f, -180, 0f);
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            transform.name = "Defender:" + FormationBase.ServerID;
        }
        else
        {
            vec3 = new Vector3(0f, 0f, 0f);
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            transform.name = "Attacker:" + FormationBase.ServerID;
        }

        // Every pawn and the hero get this flag. It is true for all services except Archer and
        // Sieger.
        bool assistanceCrticial = FormationBase.GetFormationServices != FormationBase.FormationServices.Archer && FormationBase.GetFormationServices != FormationBase.FormationServices.Sieger;

        // Each soldier gets a new renderer under this transform and one skill from ArmsSkill. It
        // is scaled to 1.2, set to Stand when it uses a sequence renderer, and given an attacker
        // or defender material.
        for (int i = 0; i < SoliderAmount; i++)
        {
            ActorRendererBase renderBase = FightGameObjectCreator.CreateActorRendererInTransform(m_data.ArmsModelId, transform);
            PawnSkillBase.PawnSkillData[] dataGroup = { new PawnSkillBase.PawnSkillData() };
            dataGroup[0].SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_data.ArmsSkill));
            // This is the same value on every pass: the skill Length divided by
            // otherCalculateBase. GetActorStrikeDistance multiplies it into the attack reach.
            m_attackLength = GameDataManager.GetInstance().GetFormationSkillDataById(m_data.ArmsSkill).Length / SkillCalculater.otherCalculateBase;
            PawnBase pawn = new PawnBase(renderBase, this, transform.name == "Formation", dataGroup, assistanceCrticial);
            pawn.IsHero = false;
            pawn.Init();
            pawn.SetState(PawnBase.PawnState.Live);
            pawn.GetActorRenderer().SetScale(new Vector3(1.2f, 1.2f, 1.2f));
            pawn.SetPosition(Vector3.zero);
            pawn.GetActorRenderer().SetRotation(vec3);
            pawn.GetActorRenderer().EnableEasyShadow();
            pawn.GetActorRenderer().Respawn();
            pawn.StopMove();
            // The side here comes from m_formationBase, not from the isAttacker argument stored in
            // m_isAttacker.
            if(m_formationBase.GetIsAttacker())
            {
                if(pawn.Pawn.GetTransform() != null && pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>() != null)
                {
                    pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>().SetForgiveMaterial();
                }
            }
            else
            {
                if (pawn.Pawn.GetTransform() != null && pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>() != null)
                {
                    pawn.Pawn.GetTransform().GetComponent<RoleShaderChange>().SetUnforgiveMaterial();
                }
            }
            if (pawn.GetActorRenderer() is ActorRendererSequnce)
            {
                ActorRendererSequnce renderSequnce = pawn.GetActorRenderer() as ActorRendererSequnce;
                renderSequnce.m_modelID = m_data.ArmsModelId;
                renderSequnce.EnableSequnce();
                renderSequnce.PlayAction(ActionState.Stand);
            }

            #region 计算阵型
            int array_x = 0;
            int array_y = 0, SummaryCount = 0;
            // Finds which row holds soldier i. SummaryCount is the running total of row sizes,
            // array_y is the first row whose total reaches i+1, and array_x is the 1-based place
            // inside that row. For rows {3,4}, i=2 gives (3,0) and i=3 gives (1,1). If i is past
            // the total of all rows, the result stays (0,0).
            for (int j = 0; j < m_formationArray.Length; j++)
            {
                SummaryCount += m_formationArray[j];
                if (SummaryCount < i + 1) continue;
                else if (SummaryCount >= i + 1)
                {
                    array_y = j;
                    int temp = 0;
                    for (int k = 0; k < j; k++)
                    {
                        temp += m_formationArray[k];
                    }
                    array_x = i + 1 - temp;
                    break;
                }
            }
            Vector2 index = new Vector2(array_x, array_y);
            // The generator is reseeded from the shared LordCalculater.RandomSeed counter, which
            // is then incremented. Each pawn's offset therefore depends only on that counter, so
            // the same seed sequence gives the same jitter.
            UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
            float randomX = UnityEngine.Random.Range(-1.0f, 1.0f);
            float randomZ = UnityEngine.Random.Range(-1.0f, 3.0f);
            // Per-pawn jitter is x in [-1,1] and z in [-1,3], and a lone soldier gets none. It is
            // stored per pawn in m_randomPosDic, and the movement math reads it later.
            Vector3 extraPosition = SoliderAmount > 1 ? new Vector3(randomX, 0f, randomZ) : Vector3.zero;
            // m_indexDic is keyed by loop index, which matches the pawn's index in m_pawnList
            // because both are filled in the same order. The slot helpers rely on that match.
            m_indexDic.Add(i, index);
            #endregion


            m_pawnList.Add(pawn);
            m_randomPosDic.Add(pawn, extraPosition);
        }
        AudioInit(m_data);
        // The hero gets the two skills LSkill0 and LSkill1, scale 1.3 and a true last constructor
        // argument. It is kept in m_Hero and never added to m_pawnList, so loops over Pawns skip
        // it.
        if (m_heroData != null)
        {
            ActorRendererBase renderBase = FightGameObjectCreator.CreateActorRendererInTransform(m_heroData.Resource, transform, true);
            PawnSkillBase.PawnSkillData[] heroSkillData = { new PawnSkillBase.PawnSkillData(), new PawnSkillBase.PawnSkillData() };
            heroSkillData[0].SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_heroData.LSkill0));
            heroSkillData[1].SetData(GameDataManager.GetInstance().GetFormationSkillDataById(m_heroData.LSkill1));
            m_Hero = new PawnBase(renderBase, this, transform.name == "Formation", heroSkillData, assistanceCrticial, true);
            m_Hero.GetActorRenderer().SetScale(new Vector3(1.3f, 1.3f, 1.3f));
            m_Hero.GetActorRenderer().EnableEasyShadow();
            m_Hero.GetActorRenderer().Respawn();
            // For each LOD switcher found, the hero's first skinned mesh is set to mesh 1 of the
            // first switcher and that switcher is turned off, fixing the hero at that mesh.
            // DestroyByOther puts mesh 0 back.
            LODSwitcher[] switchers = m_Hero.GetActorRenderer().GetComponentsInChildren<LODSwitcher>();
            foreach (var item in switchers)
            {
                m_Hero.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = m_Hero.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(1);
                item.enabled = false;
            }
            // These draws are not reseeded, so they continue from the generator state after the
            // last soldier's seed. The two-argument Vector3 constructor puts randomZ into y and
            // sets z to 0.
            float randomX = UnityEngine.Random.Range(-5.0f, 5.0f);
            float randomZ = UnityEngine.Random.Range(-1.0f, 1.0f);
            m_Hero.IsHero = true;
            m_randomPosDic.Add(m_Hero, new Vector3(randomX, randomZ));
            m_degreeDic.Add(m_Hero, 0);
            m_Hero.SetRotation(vec3);
        }
        // Snaps every soldier to its slot around the anchor and the hero to its spot past the last
        // row, then creates the blood bar.
        GetNewArmyFormation(TargetObj, false);
        InitBloodBar();
    }

    /// <summary>
    /// Builds the troop sound list from the ArmsSkill data. m_totalPlayTime is ActionTime divided
    /// by calculateBase, and UpdateAudio stops ranged troops after that span. No sounds are added
    /// for Siegers, for Riders above ArmsLevel 2, or when the skill has no SkillSound.
    /// SkillSoundDelay is read at the same index as SkillSound and scaled by the same base.
    /// </summary>
    protected void AudioInit(FormationData data)
    {
        m_troopsAudioList.Clear();
        FormationSkillData skill = GameDataManager.GetInstance().GetFormationSkillDataById(data.ArmsSkill);
        m_totalPlayTime = skill.ActionTime / SkillCalculater.calculateBase;
        if (skill.SkillSound != null && FormationBase.GetFormationServices != FormationBase.FormationServices.Sieger)
        {
            if (!(FormationBase.GetFormationServices == FormationBase.FormationServices.Rider && FormationBase.GetData().ArmsLevel > 2))
            {
                for (int i = 0; i < skill.SkillSound.Length; i++)
                {
                    SkillAudio audio = new SkillAudio(skill.SkillSound[i], skill.SkillSoundDelay[i] / SkillCalculater.calculateBase, m_isShortRange ? 1 : 0, 1f);
                    m_troopsAudioList.Add(audio);
                }
            }
        }
    }

    public void ReInitUnheroPawns(List<PawnBase> pawns)
    {
    }

    /// <summary>
    /// Takes a bar from the resource pool, parents it under the UI Slider node at 0.8 scale and
    /// makes it the first sibling, so later siblings draw over it. It is then set up for this side.
    /// </summary>
    public void InitBloodBar()
    {
        GameObject bar = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65002);
        bar.transform.SetParent(FightManager.GetInstance().LordFightSceneMgr.m_UI.transform.Find("Slider"));
        bar.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        bar.transform.SetSiblingIndex(0);
        ActorBloodBar actorbloodbar = bar.GetComponent<ActorBloodBar>();
        m_bloodBar = actorbloodbar;
        m_bloodBar.Init(m_isAttacker, true);
    }

    protected void SetBloodBarPos()
    {
        if (m_bloodBar == null)
            return;
        // Projects a point 3 units above the anchor from the fight camera into the UI camera and
        // places the bar there. UpdateByTime calls this every frame.
        GlobalValue.ScenePositionToUIPosition(m_fightLordMgr.m_fightCamera, m_fightLordMgr.m_uiCamera, TargetObj.transform.position + new Vector3(0f, 3f, 0f), m_bloodBar.transform);
    }

    /// <summary>
    /// Guarded like SetBloodBarPos, so calls made before InitBloodBar has run do nothing.
    /// </summary>
    public void SetBloodBarValue(float progress)
    {
        if (m_bloodBar == null)
            return;
        m_bloodBar.SetValue(progress);
    }

    /// <summary>
    /// Moves the anchor to destination over distance/speed seconds. When attacking a building while
    /// spread out, the anchor's speed is raised by 1 and the pawns later give 0.6 of that back, so
    /// speed 2 gives the anchor 3 and the pawns 2.4. In calculation mode only the
    /// FormationTransform moves, and it calls DirectorMoveArrive on arrival.
    /// </summary>
    public void DirectorMove(Vector3 destination, Vector3 lookPositon, float distance, float speed, bool isAttackBuilding = false, bool DirectorOnly = false, Action endAction = null)
    {
        m_destination = destination;
        speed = isAttackBuilding && m_isSpreadout ? speed + 1 : speed;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            m_actorTransform.DoMove(destination, distance / speed, DirectorMoveArrive, isAttackBuilding);
        }
        else
        {
            float duration = distance / speed;
            // endAction replaces m_moveArrived only when one is passed. A callback from an earlier
            // call that has not fired stays set and is attached to this new tween.
            if (endAction != null)
            {
                m_moveArrived = endAction;
            }
            // The old tween is killed without completing, so its OnComplete and callback do not
            // run.
            if (m_moveController != null)
                m_moveController.Kill(false);
            m_moveController = m_targetObj.transform.DOMove(destination, duration).SetEase(Ease.Linear);
            if (m_moveArrived != null)
            {
                // The callback is cleared after it runs so it fires only once.
                m_moveController.OnComplete(() =>
                {
                    m_moveArrived();
                    m_moveArrived = null;
                });
            }
            // Turning the anchor changes the rotation used by every slot calculation in
            // FormationMove, so it has to happen before that call.
            m_targetObj.transform.LookAt(lookPositon);
            if (isAttackBuilding && m_isSpreadout)
                speed -= 0.6f;
            if (!DirectorOnly)
                FormationMove(destination, speed, isAttackBuilding);
        }
    }

    /// <summary>
    /// Sends each live pawn that has a jitter entry to its slot around destination, and the hero to
    /// its own spot. Each duration comes from that pawn's current distance, so all pawns move at
    /// the same speed and those farther away arrive later.
    /// </summary>
    protected void FormationMove(Vector3 destination, float speed, bool isAttackBuilding = false)
    {
        for (int i = 0; i < Pawns.Count; i++)
        {
            PawnBase pawn = Pawns[i];
            if (pawn.GetState() == PawnBase.PawnState.Dead)
            {
                continue;
            }
            if (!m_randomPosDic.ContainsKey(pawn))
                continue;
            Vector3 pawnDestinstion = GetDestinationPositionFromArray(destination, i, m_randomPosDic[pawn], pawn);
            // When assaulting a wall while spread out, each slot is scattered by up to 3 in x and
            // 2 in z. It is then clamped to x in [-14,14] and z in [-100,-1] in world space, which
            // keeps z negative.
            if (isAttackBuilding && m_isSpreadout)
            {
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                pawnDestinstion = new Vector3(Mathf.Clamp(pawnDestinstion.x + UnityEngine.Random.Range(-3.0f, 3.0f), -14f, 14f), 0f, Mathf.Clamp(pawnDestinstion.z + UnityEngine.Random.Range(-2.0f, 2.0f), -100f, -1f));
            }
            PawnMoveTo(pawn, pawnDestinstion, Vector3.Distance(pawn.Pawn.GetTransform().position, pawnDestinstion), speed);
        }
        if (m_Hero != null)
        {
            // The hero walks straight to destination when a melee formation attacks a building.
            // Archers, Siegers and ordinary moves use the spot past the last row.
            Vector3 extraPosition = isAttackBuilding
                                    && FormationBase.GetFormationServices != FormationBase.FormationServices.Archer && FormationBase.GetFormationServices != FormationBase.FormationServices.Sieger ?
                                    destination : GetHeroPositionByArray(destination);
            // When spread out against a building, the hero keeps that x but takes the row spot's z
            // plus 1, clamped to [-100,-3].
            if (isAttackBuilding && m_isSpreadout)
            {
                extraPosition = new Vector3(extraPosition.x, 0f, Mathf.Clamp(GetHeroPositionByArray(destination).z + 1, -100f, -3f));
            }
            PawnMoveTo(m_Hero, extraPosition, Vector3.Distance(m_Hero.GetTransform().position, extraPosition), speed, null);
        }
    }

    /// <summary>
    /// Handles arrival. In calculation mode it stops the FormationTransform move. Otherwise, if a
    /// tween is still held, it runs and clears the stored callback and then kills the tween.
    /// </summary>
    public void DirectorMoveArrive()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (m_actorTransform != null)
                m_actorTransform.StopMove();
        }
        else
        {
            if (m_moveController != null)
            {
                m_moveArrived();
                m_moveArrived = null;
                DOTween.Kill(m_moveController, false);
                m_moveController = null;
            }
        }
    }

    /// <summary>
    /// Places the pawns at once, with y forced to 0, in slots around the anchor's current position,
    /// and puts the hero past the last row. Every pawn in Pawns needs a jitter entry.
    /// </summary>
    protected virtual void GetNewArmyFormation(GameObject obj, bool isMove)
    {
        Vector3 vec = obj.transform.position;
        for (int i = 0; i < Pawns.Count; i++)
        {
            Vector3 tmpVec = GetPositionFromArray(i, m_randomPosDic[Pawns[i]]);
            Pawns[i].Pawn.transform.position = new Vector3(tmpVec.x, 0, tmpVec.z);
        }
        if (m_Hero != null)
        {
            m_Hero.Pawn.transform.position = GetHeroPositionByArray(vec);
        }
    }

    /// <summary>
    /// Grid layout from formationVector (x is columns, y is rows) and the current spacing. The
    /// column number is 1-based: (i+1) mod columns, or columns when that is 0, centred by
    /// (columns+1)/2 as a float. The row is i/columns. With 4 columns and spacing.x 2, columns 1 to
    /// 4 give x -3, -1, 1, 3. With 2 rows and spacing.y 2, rows 0 and 1 give z -3 and -1. Both are
    /// then scaled by random.z, or by random.x when spread out.
    /// </summary>
    protected virtual Vector3 GetOneArmyForamtionPosition(int i, Vector3 random)
    {
        Vector3 vec = TargetObj.transform.position;
        Quaternion quat = TargetObj.transform.rotation;
        Vector2 spacing = !m_isSpreadout ? formationSpacing : SpreadSpacing;
        float delatx = 0f;
        float delatz = 0f;



        delatx = (((i + 1) % (int)formationVector.x != 0) ? (i + 1) % (int)formationVector.x : formationVector.x) * spacing.x - (spacing.x * ((formationVector.x + 1) / 2));
        delatz = i / (int)formationVector.x * spacing.y - spacing.y * ((formationVector.y + 1) / 2);
        delatx *= !m_isSpreadout ? random.z : random.x;
        delatz *= !m_isSpreadout ? random.z : random.x;
        // When spread out, the row offset moves further along z by the difference between spread
        // and normal row spacing, scaled by their ratio. The gap between the scaled and unscaled
        // row offsets is added on top.
        if (m_isSpreadout)
        {
            float SpacingX = Mathf.Abs(delatz - delatz / random.x);
            delatz += (SpreadSpacing.y - formationSpacing.y) * ((formationVector.y + 1) / 2) * (SpreadSpacing.y / formationSpacing.y) + SpacingX;
        }
        Vector3 delatVec = new Vector3(delatx, 0, delatz);
        Vector3 destination = delatVec;
        destination = quat * destination;
        destination += new Vector3(vec.x, vec.y, vec.z);
        return destination;
    }

    /// <summary>
    /// Slot for pawn i around the anchor's current position. index.x (named row here) is the
    /// 1-based place in the row, and index.y (named col) is the row number. x = place*spacing.x -
    /// rowSize/2*spacing.x and z = row*spacing.y - rows/2*spacing.y. A row of 4 with spacing 2
    /// gives x -2, 0, 2, 4, and 2 rows with spacing 2 give z -2 and 0. The offset is rotated by the
    /// anchor before being added.
    /// </summary>
    private Vector3 GetPositionFromArray(int i, Vector3 random)
    {
        Vector3 vec = TargetObj.transform.position;
        Quaternion quat = TargetObj.transform.rotation;
        Vector2 spacing = formationSpacing;
        float delatx = 0f;
        float delatz = 0f;
        Vector2 index = m_indexDic[i];
        int row = (int)index.x;
        int col = (int)m_indexDic[i].y;
        delatx = (row * spacing.x - m_formationArray[col] / 2f * spacing.x);
        delatz = (col * spacing.y - m_formationArray.Length / 2f * spacing.y);
        // Spread-out-type data jitters each slot by up to ±SpreadSpacing on each axis, using the
        // generator without reseeding.
        if (m_isSpreadoutType)
        {
            delatx += UnityEngine.Random.Range(-SpreadSpacing.x, SpreadSpacing.x);
            delatz += UnityEngine.Random.Range(-SpreadSpacing.y, SpreadSpacing.y);
        }
        // While spread out with more than one soldier, the grid offset is thrown away and replaced
        // by a random one within ±3 in x and ±1.5 in z.
        if (m_isSpreadout && SoliderAmount > 1)
        {
            delatx = UnityEngine.Random.Range(-3f, 3f);
            delatz = UnityEngine.Random.Range(-1.5f, 1.5f);
        }
        Vector3 delatVec = new Vector3(delatx, 0, delatz);
        delatVec = quat * delatVec;
        delatVec += new Vector3(vec.x, vec.y, vec.z);
        return delatVec;
    }

    /// <summary>
    /// Uses the same grid as GetPositionFromArray, but laid out around destination instead of the
    /// anchor's current position.
    /// </summary>
    private Vector3 GetDestinationPositionFromArray(Vector3 destination, int i, Vector3 random, PawnBase pawn)
    {
        Vector3 vec = destination;
        Quaternion quat = TargetObj.transform.rotation;
        Vector2 spacing = formationSpacing;
        float delatx = 0f;
        float delatz = 0f;
        Vector2 index = m_indexDic[i];
        int row = (int)index.x;
        int col = (int)m_indexDic[i].y;
        delatx = (row * spacing.x - m_formationArray[col] / 2f * spacing.x);
        delatz = (col * spacing.y - m_formationArray.Length / 2f * spacing.y);
        if (m_isSpreadoutType)
        {
            delatx += UnityEngine.Random.Range(-SpreadSpacing.x, SpreadSpacing.x);
            delatz += UnityEngine.Random.Range(-SpreadSpacing.y, SpreadSpacing.y);
        }
        // While spread out, the stored jitter is used with random.x as the sideways shift and
        // random.y as the depth shift. It is added only when the vector from the pawn to the
        // jittered local offset lies within 45 degrees of the anchor's travel direction.
        // Otherwise, and only while the fight state is Doing, the depth shift is subtracted
        // instead.
        if (m_isSpreadout && SoliderAmount > 1)
        {
            float tmpX = random.x;
            float tmpZ = random.y;
            Vector3 tempVec = new Vector3(delatx + tmpX, 0, delatz + tmpZ);
            Vector3 targetDistance = tempVec - pawn.GetPosition();
            Vector3 FormationTargetDistance = destination - TargetObj.transform.position;
            if (Vector3.Angle(targetDistance, FormationTargetDistance) < 45)
            {
                delatx += tmpX;
                delatz += tmpZ;
            }else
            {
                if (FormationBase.Manager.LordFightSceneMgr.CurrentState == FightSceneManager.FightState.Doing)
                    delatz -= tmpZ;
                
            }
              
        }
        Vector3 delatVec = new Vector3(delatx, 0, delatz);
        // Destinations within 5 units of the anchor keep the unrotated offset, and farther ones
        // are rotated by the anchor. For an anchor turned 180 degrees, an offset of (2,0,0)
        // becomes (-2,0,0) only on moves of 5 units or more.
        delatVec = Vector3.Distance(destination, TargetObj.transform.position) < 5.0f ? delatVec : quat * delatVec;
        delatVec += new Vector3(vec.x, vec.y, vec.z);
        return delatVec;
    }

    private Vector3 GetHeroPosition()
    {
        Vector3 posVec = new Vector3();
        float posX = m_targetObj.transform.position.x;
        float posZ = m_targetObj.transform.position.z;

        if (m_isSpreadout)
        {
            posZ += (SpreadSpacing.y - formationSpacing.y) * ((formationVector.y + 1) / 2) * (SpreadSpacing.y / formationSpacing.y);
        }

        posVec = TargetObj.transform.position;
        return posVec;
    }

    /// <summary>
    /// The hero spot is half the row count times the row spacing along the anchor's local z,
    /// rotated and added to destination, with y set to 0. With 3 rows and spacing.y 2 that is +3,
    /// while the pawn rows sit at -3, -1 and 1, so the hero lands past the last row. When spread
    /// out, the hero takes destination's x and z directly.
    /// </summary>
    private Vector3 GetHeroPositionByArray(Vector3 destination)
    {
        Vector3 vec = destination;
        Quaternion quat = TargetObj.transform.rotation;
        Vector2 spacing = !m_isSpreadout ? formationSpacing : SpreadSpacing;
        float delatx = 0f;
        float delatz = 0f;
        delatx = 0;
        delatz = m_formationArray.Length / 2f * spacing.y;
        Vector3 delatVec = new Vector3(delatx, 0, delatz);
        delatVec = quat * delatVec;
        delatVec += new Vector3(vec.x, vec.y, vec.z);
        float currentX = delatVec.x;
        float currentZ = delatVec.z;
        if (m_isSpreadout)
        {
            currentX = destination.x;
            currentZ = destination.z;
        }
        delatVec = new Vector3(currentX, 0, currentZ);
        return delatVec;
    }

    /// <summary>
    /// A move takes Distance/speed seconds and passes the spread-out flag along. A soldier busy
    /// with a skill has the skill stopped so it can move at once. A hero in a skill instead hands
    /// the move to SetOnEndAction and returns. With attackTarget set, the pawn faces that target's
    /// position, read on arrival.
    /// </summary>
    private void PawnMoveTo(PawnBase pawn, Vector3 target, float Distance, float speed, PawnBase attackTarget = null)
    {
        if (pawn.isPlayingSkill())
        {
            if (!pawn.IsHero)
            {
                pawn.StopSkill();
            }
            else
            {
                pawn.SetOnEndAction(() =>
                {
                    pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout);
                });
                return;
            }
        }
        if (attackTarget != null)
        {
            pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout, () =>
            {
                pawn.FaceToPosition(attackTarget.Postion);
            });
        }
        else
        {
            pawn.PawnMoveByTime(target, Distance / speed, m_isSpreadout);
        }
    }

    /// <summary>
    /// Clearing every pair lets the next BattleWith choose fresh targets for all pawns.
    /// </summary>
    public void ClearAttackRelation()
    {
        m_AttackRelation.Clear();
    }

    /// <summary>
    /// Restarts all troop sounds from time 0 unless they are already playing; a second call during
    /// playback does nothing.
    /// </summary>
    public virtual void PlayAudio()
    {
        if (m_isPlayAudio)
            return;
        m_audioTime = 0f;
        m_isPlayAudio = true;
        for (int i = 0; i < m_troopsAudioList.Count; i++)
        {
            m_troopsAudioList[i].Reset();
        }
    }
    /// <summary>
    /// Stops every sound and the timer. m_audioTime is left as it is until the next PlayAudio
    /// resets it.
    /// </summary>
    public virtual void StopAudio()
    {
        m_isPlayAudio = false;
        for (int i = 0; i < m_troopsAudioList.Count; i++)
        {
            m_troopsAudioList[i].StopAudio();
        }
    }

    /// <summary>
    /// Pairs this formation's pawns with the enemy's for one round. Enemy pawns are copied into
    /// enemyPawn and handed out from the end, one per live soldier. When a live assignment empties
    /// the copy, index drops below 0 and the next soldier refills it. So with 5 soldiers, 2 enemies
    /// and no earlier pairs, the targets go enemy 1, 0, 1, 0, 1. A dead enemy at the end is dropped
    /// and the same soldier tries again; if that empties the list, the remaining soldiers get no
    /// order.
    /// </summary>
    public virtual void BattleWith(FormationBase formation, bool isAttackBuilding = false, bool useBig = false, bool OnlyHero = false)
    {
        List<PawnBase> enemyPawn = new List<PawnBase>();
        int index = -1;
        if (!OnlyHero)
        {
            // When isAttackBuilding is true the formation is cast to PartCityWall, so it is
            // expected to be one. Whether the wall still has pawns decides between fighting them
            // and striking the wall itself.
            if (!isAttackBuilding || (formation as PartCityWall).GetController().Pawns.Count > 0)
            {
                for (int i = 0; i < Pawns.Count; i++)
                {
                    if (index < 0)
                    {
                        enemyPawn.AddRange(formation.GetController().Pawns);
                        index = enemyPawn.Count - 1;
                        if (enemyPawn.Count == 0)
                            break;
                    }
                    if (Pawns[i].GetState() == PawnBase.PawnState.Dead)
                        continue;
                    PawnBase pawn = enemyPawn[index];
                    if (pawn.GetState() == PawnBase.PawnState.Dead)
                    {
                        i--;
                        enemyPawn.RemoveAt(index);
                        index--;
                        if (enemyPawn.Count == 0)
                            break;
                    }
                    else
                    {
                        // An existing live pair is kept, so a soldier sticks with its old enemy,
                        // although the enemy at index is still used up. A missing or dead pair is
                        // replaced by the enemy at index.
                        if (!m_AttackRelation.ContainsKey(Pawns[i]))
                        {
                            if (pawn.GetState() != PawnBase.PawnState.Dead)
                            {
                                m_AttackRelation.Add(Pawns[i], enemyPawn[index]);
                            }
                        }
                        else if (m_AttackRelation[Pawns[i]].GetState() != PawnBase.PawnState.Dead)
                        {
                            pawn = m_AttackRelation[Pawns[i]];
                        }
                        else if (pawn.GetState() != PawnBase.PawnState.Dead)
                        {
                            m_AttackRelation[Pawns[i]] = pawn;
                        }
                        PawnBattleWith(Pawns[i], pawn, false, isAttackBuilding);
                        enemyPawn.RemoveAt(index);
                        index--;
                    }
                }
            }
            else
            {
                // With no defenders left on the wall, every soldier is sent with a null target,
                // which PawnBattleWith treats as striking the building. Dead soldiers are in this
                // loop too and are turned away there.
                if(isAttackBuilding && (formation as PartCityWall).GetController().Pawns.Count<=0)
                {
                    foreach(var item in Pawns)
                    {
                        PawnBattleWith(item, null,false, isAttackBuilding);
                    }
                }
            }
        }
        // The hero fights the enemy hero when the enemy is a hero unit that has one. Otherwise it
        // takes the first Live pawn among the enemies not yet handed out, or among a fresh copy
        // when none are left, and keeps an existing live pair. When attacking a building with no
        // defenders, it strikes the wall.
        if (m_Hero != null)
        {
            PawnBase enemy = null;
            if (formation.IsHeroUnit && formation.GetController().GetHero() != null)
            {
                enemy = formation.GetController().GetHero();
                PawnBattleWith(m_Hero, enemy, useBig, isAttackBuilding);
            }
            else if (formation.GetController().Pawns.Count > 0)
            {
                if (index < 0)
                {
                    enemyPawn.AddRange(formation.GetController().Pawns);
                    index = enemyPawn.Count - 1;
                    if (enemyPawn.Count == 0)
                        return;
                }
                for (int i = 0; i < enemyPawn.Count; i++)
                {
                    if (enemyPawn[i].GetState() != PawnBase.PawnState.Live)
                    {
                        continue;
                    }
                    else
                    {
                        if (enemy == null)
                            enemy = enemyPawn[i];
                        else
                        {
                            if (Vector3.Distance(enemyPawn[i].Postion, m_Hero.Postion) < Vector3.Distance(enemy.Postion, m_Hero.Postion))
                            {
                                enemy = enemyPawn[i];
                            }
                        }
                        break;
                    }
                }
                if (!m_AttackRelation.ContainsKey(m_Hero))
                {
                    m_AttackRelation.Add(m_Hero, enemy);
                }
                else if (m_AttackRelation[m_Hero] != null && m_AttackRelation[m_Hero].GetState() != PawnBase.PawnState.Dead)
                {
                    enemy = m_AttackRelation[m_Hero];
                }
                else
                {
                    m_AttackRelation[m_Hero] = enemy;
                }
                PawnBattleWith(m_Hero, enemy, useBig, isAttackBuilding);
            }
            else if (isAttackBuilding)
            {
                PawnBattleWith(m_Hero, null, useBig, isAttackBuilding);
            }
        }
    }

    /// <summary>
    /// With PauseHero true, only the hero is touched. It goes to Stand only when it is not moving,
    /// its Skill0 and Skill1 actions have ended, and it is in neither BigOne state. Otherwise every
    /// live soldier that is not moving goes to Stand, and the hero is left alone.
    /// </summary>
    public virtual void PauseBattle(bool PauseHero = false)
    {
        if (PauseHero)
        {
            if (m_Hero != null)
            {
                if (!m_Hero.IsEqualCurrentState(ActionState.Move))
                {
                    if (m_Hero.IsCurrentStateEnd(ActionState.Skill0))
                    {
                        if (!(m_Hero.IsEqualCurrentState(ActionState.BigOnePre) || m_Hero.IsEqualCurrentState(ActionState.BigOneLoop)))
                        {
                            if (m_Hero.IsCurrentStateEnd(ActionState.Skill1))
                                m_Hero.ChangeState(ActionState.Stand);
                        }
                    }
                }
            }
            return;
        }
        foreach (PawnBase pawn in Pawns)
        {
            if (!pawn.IsEqualCurrentState(ActionState.Move))
            {
                if (pawn.GetState() != PawnBase.PawnState.Dead)
                    pawn.ChangeState(ActionState.Stand);
            }
        }
    }

    /// <summary>
    /// Gathers the soldiers around a target transform. frontlen is at least 5. A soldier closer
    /// than frontlen, or farther than twice it, moves at speed 10 toward a point frontlen in front
    /// of the target, turned by its m_degreeDic angle. A soldier inside that band faces the target
    /// and plays Win. Each soldier's angle is read from m_degreeDic, which SetCircleDic fills.
    /// </summary>
    public void LookAtExcutedHero(Transform target)
    {
        if(target == null)
        {
            return;
        }
        foreach (PawnBase pawn in Pawns)
        {
            float distance = Vector3.Distance(target.position, pawn.Postion);
            float frontlen = Mathf.Max(Frontlength, 5f);
            if (distance > frontlen * 2 || distance < frontlen)
            {
                Vector3 position = Quaternion.Euler(0f, m_degreeDic[pawn] + target.localRotation.y * 2, 0f) * (frontlen * target.forward) + target.position;
                PawnMoveTo(pawn, position, distance, 10);
            }
            else
            {
                pawn.GetTransform().LookAt(new Vector3(target.position.x, 0, target.position.z));
                pawn.ChangeState(ActionState.Win);
            }
        }
    }

    /// <summary>
    /// Moves one pawn into range of its target, or starts its attack. Dead pawns are ignored.
    /// Outside a building assault, a moving soldier is not redirected; when there is a hero, only
    /// the hero can be retargeted mid-move. A null target then ends the call.
    /// </summary>
    protected virtual void PawnBattleWith(PawnBase self, PawnBase target, bool useBig, bool isAttackBuilding)
    {
        if (self.GetState() == PawnBase.PawnState.Dead)
            return;
        if (!isAttackBuilding)
        {
            if(m_Hero!= null)
            {
                if (self != m_Hero && self.IsEqualCurrentState(ActionState.Move))
                    return;
            }
            else if (self.IsEqualCurrentState(ActionState.Move))
                return;
        }
        Vector3 enemyPosition = self.Postion;
        // Against a building, melee pawns aim at a point in their own x lane with z in
        // [-2.5,-1.0]. Archers and Siegers aim at their own position, so the distance is 0 and
        // they attack where they stand.
        if (isAttackBuilding)
        {
            if (m_formationBase.GetFormationServices != FormationBase.FormationServices.Archer && m_formationBase.GetFormationServices != FormationBase.FormationServices.Sieger)
                enemyPosition = new Vector3(self.Postion.x, 0f, Mathf.Clamp(-2.5f + UnityEngine.Random.Range(0f, 1.5f), -2.5f, -1.0f));
        }
        else
        {
            if (target == null)
                return;
            enemyPosition = target.Postion;
        }
        float distance = Vector3.Distance(new Vector3(self.Postion.x, 0, self.Postion.z), new Vector3(enemyPosition.x, 0, enemyPosition.z));
        if (isAttackBuilding)
        {
            // Against a building, melee pawns face a point at z 99 in their own x lane, and
            // Archers and Siegers face their aim point.
            self.FaceToPosition(new Vector3(enemyPosition.x, 0f, isAttackBuilding && (m_formationBase.GetFormationServices == FormationBase.FormationServices.Archer || m_formationBase.GetFormationServices == FormationBase.FormationServices.Sieger) ? enemyPosition.z : 99f));
        }
        // Reach is the strike distance, plus 1 outside building assaults, plus 1 more for the
        // hero. With a strike distance of 1.5, a soldier in a normal fight has reach 2.5. At
        // distance 10 it moves 0.75 of the way (7.5 units) at formation Speed + 1; within reach it
        // attacks instead.
        float Length = (isAttackBuilding ? 0 : 1) + GetActorStrikeDistance();
        if(self.IsHero)
            Length += 1f;
        if (distance > Length)
        {
            Vector3 destination = Vector3.Lerp(new Vector3(self.Postion.x, 0, self.Postion.z),
                new Vector3(enemyPosition.x, 0, enemyPosition.z),
                (distance - Length) / distance);
            PawnMoveTo(self, destination, distance - Length, m_formationBase.GetData().Speed + 1f, target);
        }
        else
        {
            PlaySkillAction(self, target, useBig);
        }
    }

    /// <summary>
    /// useBig applies only to the hero; a soldier asked to use a big skill does nothing.
    /// </summary>
    protected virtual void PlaySkillAction(PawnBase self, PawnBase target, bool useBig)
    {
        if (!useBig)
            self.UseSkill(target);
        else
        {
            if (self == m_Hero)
                self.UseBig(target);
        }
    }

    /// <summary>
    /// Marks count random pawns dead. Normally only pawns that are not moving can die, and deaths
    /// that cannot be placed are saved in m_deadSaves for the next call. For example, count 5 with
    /// 3 still pawns kills 3 and saves 2. A later count of 4 with 10 candidates kills min(6,10) = 6
    /// and clears the saved count. Arrow wounds can pick any pawn in Pawns.
    /// </summary>
    public void RandomPawnDead(int count, bool isArrowWound)
    {
        int last = -1;
        List<PawnBase> temp = new List<PawnBase>();
        if (!isArrowWound)
        {
            for (int i = 0; i < Pawns.Count; i++)
            {
                PawnBase pawn = Pawns[i];
                if (!pawn.IsEqualCurrentState(ActionState.Move))
                {
                    temp.Add(pawn);
                }
            }
        }
        else
            temp.AddRange(Pawns);
        if (!isArrowWound && temp.Count < count)
        {
            m_deadSaves += count - temp.Count;
            count = temp.Count;
        }
        else
        {
            count = Mathf.Min(Mathf.Min(count + m_deadSaves, temp.Count), temp.Count);
            m_deadSaves = 0;
        }
        for (int i = 0; i < count; i++)
        {
            int index = -1;
            // Range(int,int) excludes its upper bound, so any pawn in temp can be chosen. A
            // chosen pawn is taken out of temp so it is not picked again.
            while (index == last)
                index = UnityEngine.Random.Range(0, temp.Count);
            PawnBase pawn = temp[index];
            temp.RemoveAt(index);
            pawn.SetState(PawnBase.PawnState.Dead);
            // Each death reseeds from the shared counter and gets a delay in [-2,0], stored in
            // m_deadTime.
            UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
            float delayTime = UnityEngine.Random.Range(-2.0f, 0f);
            pawn.m_deadTime = delayTime;
        }
    }

    public virtual void HeroAlsoDead()
    {
        if (m_Hero != null)
        {
            m_Hero.SetState(PawnBase.PawnState.Dead);
        }
    }

    public virtual void SetPawnsCD(float t)
    {
        foreach (PawnBase pawn in Pawns)
        {
            pawn.SetSkillCDRaduce(t);
        }
        if (m_Hero != null)
            m_Hero.SetSkillCDRaduce(t);
    }

    #region Attack&disable
    /// <summary>
    /// Spawned from the pool only once and parented at the anchor's origin, so it follows the
    /// formation. It stays until DisableAttackedEffect returns it.
    /// </summary>
    public virtual void EnableAttackedEffect()
    {
        if (m_attackedEffect == null)
        {
            m_attackedEffect = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(919503020).GetComponent<Effect>();
            m_attackedEffect.transform.SetParent(m_targetObj.transform);
            m_attackedEffect.transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// Does nothing in calculation mode. Otherwise the effect goes back to the pool and the field
    /// is cleared, so EnableAttackedEffect can spawn a new one.
    /// </summary>
    public virtual void DisableAttackedEffect()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            return;
        if (m_attackedEffect != null)
        {
            ResourcePoolManager.GetInstance().DespawnResource(m_attackedEffect.transform);
            m_attackedEffect = null;
        }
    }
    #endregion

    /// <summary>
    /// Pauses or resumes the anchor tween and every pawn and the hero, setting their black-pause
    /// flag to match. Does nothing in calculation mode, where FormationTransform has its own
    /// PauseMove and ResumeMove.
    /// </summary>
    public virtual void Pause(bool pause)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            return;
        if (pause)
        {
            if (m_moveController != null)
                m_moveController.Pause();
            foreach (PawnBase pawn in Pawns)
            {
                pawn.SetIsBlackPause(true);
                pawn.Pause();
            }
            if (m_Hero != null)
            {
                m_Hero.SetIsBlackPause(true);
                m_Hero.Pause();
            }
        }
        else
        {
            if (m_moveController != null)
                m_moveController.Play();
            foreach (PawnBase pawn in Pawns)
            {
                pawn.SetIsBlackPause(false);
                pawn.Resume();
            }
            if (m_Hero != null)
            {
                m_Hero.SetIsBlackPause(false);
                m_Hero.Resume();
            }
        }
    }

    /// <summary>
    /// Archers and Siegers reach three times the skill length and all others once. An
    /// m_attackLength of 1.5 gives 4.5 for an Archer and 1.5 for a Saber.
    /// </summary>
    protected virtual float GetActorStrikeDistance()
    {
        return m_attackLength * (m_formationBase.GetFormationServices != FormationBase.FormationServices.Archer && m_formationBase.GetFormationServices != FormationBase.FormationServices.Sieger ? 1f : 3f);
    }

    /// <summary>
    /// formationVector drives the column-and-row layout in GetOneArmyForamtionPosition. The spacing
    /// also feeds the row slots and the hero spot, replacing what InitFormationDatas read from
    /// data.
    /// </summary>
    public void SetFormationVector(Vector2 vector, Vector2 spacing)
    {
        formationVector = vector;
        formationSpacing = spacing;
    }

    public void SetDestination(Vector3 Destination)
    {
        m_destination = Destination;
    }

    public virtual float GetDistance(FormationBase target)
    {
        return Vector3.Distance(GetPosition(), target.GetDirectorPosition());
    }

    public virtual float GetDistance(Vector3 target)
    {
        return Vector3.Distance(GetPosition(), target);
    }

    /// <summary>
    /// Only Saber and Rider formations can spread out; all others ignore the call. The flag is set
    /// even in calculation mode. Only in normal play with more than one soldier is the formation
    /// re-sent to its stored destination at twice its data speed, so pawns re-slot under the new
    /// flag. That move counts as a building assault when the target enemy is a Building, so
    /// FormationBase.TargetEnemy has to be set.
    /// </summary>
    public void SetIsSpreadOut(bool isSpreadOut)
    {
        if (!(FormationBase.GetFormationServices == FormationBase.FormationServices.Saber || FormationBase.GetFormationServices == FormationBase.FormationServices.Rider)) return;
        m_isSpreadout = isSpreadOut;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            return;
        if (SoliderAmount == 1)
            return;
        DirectorMove(m_destination, m_destination, Vector3.Distance(m_destination, TargetObj.transform.position), m_formationBase.GetData().Speed * 2f,
    FormationBase.TargetEnemy.GetFormationServices == FormationBase.FormationServices.Building);
    }

    /// <summary>
    /// Gives each soldier an angle for LookAtExcutedHero. The sign alternates (even index +, odd
    /// index -) and the size is 360*(Count/4)/(index+1), all in integer arithmetic. With 8 pawns
    /// the angles are 720, -360, 240, -180, 144 and so on; with fewer than 4 pawns every angle is
    /// 0.
    /// </summary>
    public void SetCircleDic()
    {
        for (int index = 0; index < Pawns.Count; index++)
        {
            m_degreeDic.Add(Pawns[index], (index % 2 > 0 ? -1 : 1) * (360 * (Pawns.Count / 4) / (index + 1)));
        }
    }

    /// <summary>
    /// Clones the effect once for each soldier and once for the hero and attaches each clone at
    /// pos. The caller gets the clones back to manage; the passed effect itself is not attached.
    /// </summary>
    public virtual List<Effect> AddEffect(ActorEffectPos pos, Effect effect)
    {
        List<Effect> effects = new List<Effect>();
        foreach (PawnBase pawn in Pawns)
        {
            Effect instance = Instantiate(effect);
            pawn.GetActorRenderer().AddEffect(pos, instance);
            effects.Add(instance);
        }
        if (m_Hero != null)
        {
            Effect instance = Instantiate(effect);
            m_Hero.GetActorRenderer().AddEffect(pos, instance);
            effects.Add(instance);
        }
        return effects;
    }

    public void SetOriginalColor(Color color)
    {
        foreach (PawnBase pawn in Pawns)
        {
            pawn.GetActorRenderer().SetOriginalColor(color);
        }
        if (m_Hero != null)
        {
            m_Hero.GetActorRenderer().SetOriginalColor(color);
        }
    }

    /// <summary>
    /// Tears down only once, since the m_isDestoryed flag makes later calls return at once. The
    /// anchor tween is killed without completing and every soldier is destroyed before the list is
    /// emptied. The hero's mesh is set back to LOD mesh 0 before the hero is destroyed, and the
    /// attacked effect goes back to the pool.
    /// </summary>
    public virtual void DestroyByOther()
    {
        if (m_isDestoryed)
            return;
        m_isDestoryed = true;
        if (m_moveController != null)
        {
            m_moveController.Kill(false);
            m_moveController = null;
        }
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            m_pawnList[i].Destroy();
        }
        m_pawnList.Clear();
        if (GetHero() != null)
        {
            LODSwitcher[] switchers = m_Hero.GetActorRenderer().GetComponentsInChildren<LODSwitcher>();
            foreach (var item in switchers)
            {
                m_Hero.GetActorRenderer().GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh = m_Hero.GetActorRenderer().GetComponentInChildren<LODSwitcher>().GetMesh(0);
            }
            GetHero().Destroy();
            m_Hero = null;
        }
        DisableAttackedEffect();
    }

    /// <summary>
    /// Returns the enemy that BattleWith last paired with this pawn, or null when there is none.
    /// </summary>
    public PawnBase GetRelativeAttacker(PawnBase pawn)
    {
        if (m_AttackRelation.ContainsKey(pawn))
        {
            return m_AttackRelation[pawn];
        }
        else
            return null;
    }

    public PawnBase GetHero()
    {
        return m_Hero;
    }

    public List<PawnBase> GetFormationActor()
    {
        return m_pawnList;
    }

    public bool GetIsSpreadOut()
    {
        return m_isSpreadout;
    }

    /// <summary>
    /// The base value is 0; LookAtExcutedHero raises anything below 5 up to 5.
    /// </summary>
    public virtual float Frontlength
    {
        get { return 0f; }
    }

    public List<PawnBase> Pawns
    {
        get { return m_pawnList; }
    }

    public GameObject TargetObj
    {
        get { return m_targetObj; }
    }

    /// <summary>
    /// Mean x and z of every pawn in the list, dead ones included, with y set to 0. An empty list
    /// divides by zero and gives NaN components.
    /// </summary>
    public virtual Vector3 FormationCenter
    {
        get
        {
            Vector3 vec=new Vector3();
            foreach(var item in Pawns)
            {
                vec+=new Vector3(item.Postion.x,0f,item.Postion.z);
            }
            vec /= Pawns.Count;
            return vec;
        }
    }


    /// <summary>
    /// Collects every skinned mesh object under obj. Any that carries an LODSwitcher is fixed to
    /// LOD mesh 1 and has its switcher turned off, the same as in the hero setup.
    /// </summary>
    public virtual List<GameObject> getRenderers(GameObject obj)
    {
        List<GameObject> items = new List<GameObject>();
        SkinnedMeshRenderer[] skinnedMeshRenderers = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skinnedMeshRenderers.Length; i++)
        {
            if (skinnedMeshRenderers[i].GetComponent<LODSwitcher>() != null)
            {
                skinnedMeshRenderers[i].sharedMesh = skinnedMeshRenderers[i].GetComponent<LODSwitcher>().GetMesh(1);
                skinnedMeshRenderers[i].GetComponent<LODSwitcher>().enabled = false;
            }
            items.Add(skinnedMeshRenderers[i].gameObject);
        }
        return items;
    }

    Vector3 GetRandomPos
    {
        get
        {
            Vector3 no = Vector3.zero;
            float Minx, Maxx, Minz;
            Minx = 0.8f;
            Maxx = 1.2f;
            Minz = 1f;
            no = new Vector3(UnityEngine.Random.Range(Minx, Maxx),
                0, Minz);
            return no;
        }
    }

    /// <summary>
    /// In calculation mode the position comes from FormationTransform, or is zero when SetPosition
    /// has not created one. Otherwise it is the anchor's world position.
    /// </summary>
    public Vector3 GetPosition()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            if (m_actorTransform == null)
                return Vector3.zero;
            return m_actorTransform.position;
        }
        if (TargetObj != null)
            return TargetObj.transform.position;
        return Vector3.zero;
    }

    /// <summary>
    /// Creates the FormationTransform on first use, bound to the current FormationBase, then sets
    /// its position directly without starting a move.
    /// </summary>
    public void SetPosition(Vector3 position)
    {
        if (m_actorTransform == null)
            m_actorTransform = new FormationController.FormationTransform(m_formationBase);
        m_actorTransform.position = position;
    }

    public FormationBase FormationBase
    {
        get { return m_formationBase; }
    }

    public void SetIsFight(bool isFight)
    {
        m_isFighting = isFight;
    }

    public bool IsFighting()
    {
        return m_isFighting;
    }

    /// <summary>
    /// Sets the black-pause flag on the controller, soldiers and hero only; unlike Pause, it does
    /// not pause tweens or pawn actions.
    /// </summary>
    public virtual void SetPause(bool pause)
    {
        m_isBlackPause = pause;
        for (int i = 0; i < m_pawnList.Count; i++)
        {
            m_pawnList[i].SetIsBlackPause(pause);
        }
        if (m_Hero != null)
        {
            m_Hero.SetIsBlackPause(pause);
        }
    }

    public partial class FormationTransform
    {
        /// <summary>
        /// FormationTransform holds the formation's position in calculation mode. A MyMoveTweener,
        /// started by DoMove and stepped by Update, drives movement, and StopMove drops it early.
        /// In calculation mode, start and end records are stored with the frame count.
        /// </summary>
        public FormationTransform(FormationBase actor)
        {
            m_actor = actor;
        }
        /// <summary>
        /// position is overwritten from the tweener on each step. Once the move completes the
        /// tweener is dropped and the last value stays.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (m_tweener != null)
                position = m_tweener.Update(deltaTime);
        }

        /// <summary>
        /// Pausing keeps the progress, so ResumeMove continues from the same point.
        /// </summary>
        public void PauseMove()
        {
            if (m_tweener != null)
            {
                m_tweener.Pause();
            }
        }

        public void ResumeMove()
        {
            if (m_tweener != null)
            {
                m_tweener.Resume();
            }
        }

        public Vector3 LookAt(Vector3 position)
        {
            Vector3 vec3 = position;
            Vector3 eulerAngles = rotation;
            Vector3 direction = position - vec3;
            float angle = Vector3.Angle(Vector3.forward, direction);
            if (vec3.z - position.z > 0f)
                angle *= -1f;
            eulerAngles = new Vector3(0f, angle, 0f);
            return eulerAngles;
        }

        /// <summary>
        /// Ends a move early, but only when one is active. It then drops the tweener and logs. In
        /// calculation mode it also stores a MoveEndInfo at the current position for this frame.
        /// With no active move it does nothing.
        /// </summary>
        public virtual void StopMove()
        {
            if (m_tweener != null)
            {
                m_tweener = null;
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID+",抵达"+ position);
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                {
                    tutorial.MoveEndInfo no = new tutorial.MoveEndInfo();
                    no.End_x = position.x;
                    no.End_z = position.z;
                    no.PlayerUID = m_actor.ServerID;
                    m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, no);
                }
            }
        }

        /// <summary>
        /// Starts or replaces a move from the current position. A MoveStartInfo is stored only when
        /// no move is active, so redirecting mid-move records no new start. MoveType is 2 for
        /// building assaults and 1 otherwise, and TarPlayerUID is 0 when there is no target enemy.
        /// On completion the arrive callback runs first, then the end info is stored and the
        /// tweener cleared.
        /// </summary>
        public virtual void DoMove(Vector3 endValue, float duration, Action OnArrive = null, bool isAttackBuilding = false)
        {
            if (m_tweener == null)
            {
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID + ",开始了移动" );
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                {
                    tutorial.MoveStartInfo no = new tutorial.MoveStartInfo();
                    no.PlayerUID = m_actor.ServerID;
                    no.Start_x = endValue.x;
                    no.Start_z = endValue.z;
                    no.MoveType = isAttackBuilding ? 2 : 1;
                    no.TarPlayerUID = m_actor.TargetEnemy != null ? (uint)m_actor.TargetEnemy.ServerID : 0;
                    m_actor.Manager.FightDataSerilizer.StoreMoveSatrtInfo(m_actor.Manager.Handler.FrameCount, no);
                }
            }
            m_tweener = new MyMoveTweener();
            m_tweener.ResetValue(position, endValue, duration, () =>
            {
                if (OnArrive != null)
                    OnArrive();
                if (GlobalValue.IsDebug)
                    GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",军团:" + m_actor.ServerID + ",抵达" + endValue);
                if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
                {
                    tutorial.MoveEndInfo no = new tutorial.MoveEndInfo();
                    no.End_x = endValue.x;
                    no.End_z = endValue.z;
                    no.PlayerUID = m_actor.ServerID;
                    m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, no);
                }
                m_tweener = null;
            });
        }

        protected partial class MyMoveTweener
        {
            public MyMoveTweener()
            {
            }

            /// <summary>
            /// Sets both end points and the duration. NowProgress is not touched here; DoMove
            /// always starts from a new tweener.
            /// </summary>
            public void ResetValue(Vector3 startvalue, Vector3 endvalue, float duration, System.Action oncomplete = null)
            {
                StartPosition = startvalue;
                EndPosition = endvalue;
                FullProgress = duration;
                OnComplete = oncomplete;
            }

            public void Pause()
            {
                m_isPause = true;
            }

            public void Resume()
            {
                m_isPause = false;
            }

            /// <summary>
            /// Returns the interpolated position. While paused, progress holds and the same point
            /// comes back. Otherwise progress grows by deltaTime, and completion needs it to pass
            /// the duration strictly. With duration 2 and steps of 0.5, the fourth step reaches
            /// exactly 1 and returns the end point, and the fifth fires OnComplete once. A duration
            /// of 0 completes on the first positive step.
            /// </summary>
            public Vector3 Update(float deltaTime)
            {
                if (m_isPause)
                {
                    return Vector3.Lerp(StartPosition, EndPosition, NowProgress / FullProgress);
                }
                NowProgress += deltaTime;
                float value = NowProgress / FullProgress;
                if (value > 1.0f)
                {
                    if (OnComplete != null)
                    {
                        OnComplete();
                        OnComplete = null;
                    }
                    return EndPosition;
                }
                return Vector3.Lerp(StartPosition, EndPosition, value);
            }
        }
    }
}
