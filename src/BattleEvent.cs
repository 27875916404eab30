/// <summary>
/// Events a legion formation's skill sends, in the LORD block of E_GAME_EVENT.
/// </summary>
public class BattleEvent
{
    public static class BattleEventDefines
    {
        /// <summary>A formation used a hurting skill; the parameter is the caster.</summary>
        public const int eEvent_UseHurtSkill = E_GAME_EVENT.LORD_FORMATION_USE_HURT_SKILL;
        /// <summary>Sent to the caster with its hit targets: caster, list of targets.</summary>
        public const int eEvent_AttackBefore_Skill = E_GAME_EVENT.LORD_FORMATION_ATTACK_BEFORE_DAMAGE;
        public const int eEvent_AttackAfter_Skill = E_GAME_EVENT.LORD_FORMATION_ATTACK_AFTER_DAMAGE;
        /// <summary>Sent for each target hit: target, caster.</summary>
        public const int eEvent_BeAttackBefore_Skill = E_GAME_EVENT.LORD_FORMATION_HURT_BEFORE_DAMAGE;
        public const int eEvent_BeAttackAfter_Skill = E_GAME_EVENT.LORD_FORMATION_HURT_AFTER_DAMAGE;
        /// <summary>The target was hurt: target, caster (the same event as eEvent_BeAttackAfter_Skill).</summary>
        public const int eEvent_AttackAfter_Hurt = E_GAME_EVENT.LORD_FORMATION_HURT_AFTER_DAMAGE;
        /// <summary>Sent to the caster whose targets parried; the ids follow the LORD block.</summary>
        public const int eEvent_ParryBefore_Skill = E_GAME_EVENT.LORD_FORMATION_PAUSE + 1;
        public const int eEvent_ParryAfter_Skill = E_GAME_EVENT.LORD_FORMATION_PAUSE + 2;
    }
}
