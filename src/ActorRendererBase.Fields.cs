using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The data half of ActorRendererBase: the Animator state names, the body points effects attach
/// to (set on the prefab or from Lua), and what each renderer type must answer about its actions.
/// </summary>
public abstract partial class ActorRendererBase
{
    // Animator state names. The misspelled ACITON_ names are bound under that spelling in Lua.
    public const string ACTION_NAME_STAND = "Stand";
    public const string ACTION_NAME_MOVE = "Move";
    public const string ACTION_NAME_HURT = "Hurt";
    public const string ACTION_NAME_DEAD = "Dead";
    public const string ACTION_NAME_DEAD_2 = "Dead2";
    public const string ACTION_NAME_WIN = "Win";
    public const string ACTION_NAME_SHOW = "Show";
    public const string ACTION_NAME_STUN = "Stun";
    public const string ACTION_NAME_APPEAR = "Appear";
    public const string ACTION_NAME_RELIVE = "Relive";
    public const string ACTION_NAME_SKILL_GUILD = "SkillGuide";
    public const string ACITON_NAME_SKILL_0 = "Skill0";
    public const string ACITON_NAME_SKILL_1 = "Skill1";
    public const string ACITON_NAME_SKILL_2 = "Skill2";
    public const string ACITON_NAME_SKILL_3 = "Skill3";
    public const string ACITON_NAME_SKILL_4 = "Skill4";
    public const string ACTION_NAME_SKILL_1_PRE = "Skill1Pre";
    public const string ACTION_NAME_SKILL_1_LOOP = "Skill1Loop";
    // Suffixes of a moving skill's stages, appended to the skill's name ("Skill0" + "Arrive").
    public const string ACTION_NAME_SKILL_MOVE_BEGIN = "Begin";
    public const string ACTION_NAME_SKILL_MOVE_MOVE = "Move";
    public const string ACTION_NAME_SKILL_MOVE_ARRIVE = "Arrive";
    public const string ACTION_NAME_SKILL_MOVE_BACK = "Back";

    public Transform m_head;
    public Transform m_hurt;
    public Transform m_foot;
    public Transform m_primaryWeapon;
    public Transform m_secondWeapon;
    public Transform m_rightHand;
    public Transform m_leftHand;
    public Transform m_prefabChest;
    public Transform m_prefabHead;
    public Transform m_prefabHurt;
    public Transform m_hud;
    public Transform m_easyShadow;
    public Transform m_effectBegin;
    public Transform m_effectBegin2;
    public GameObject m_gameScale;
    public bool m_log;
    public Rigidbody m_rigidbody;
    public ActorBloodBar m_bloodBar;
    public RoleShaderChange m_shaderChange;
    public Animator m_animator;

    protected float m_targetScale;
    protected Queue<string> m_actionNameQueue;
    protected Vector3 m_originGameScale;
    protected FightHUDText m_fightHUDText;
    protected bool m_isDestroy;
    protected ActorBase m_actor;

    /// <summary>
    /// True while the current Animator state (or baked clip) is the named action.
    /// </summary>
    public abstract bool IsAction(string actionName);

    /// <summary>
    /// True once the named action has played through (or is not the current one).
    /// </summary>
    public abstract bool IsEnd(string actionName);
}
