/// <summary>
/// Skill event ids under the names the skill controllers send them with; the values are those of
/// E_GAME_EVENT, which the fight scene and the buff listeners register for.
/// </summary>
public enum EventCode
{
    BIG_SKILL_START = E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_START,
    BIG_SKILL_END = E_GAME_EVENT.FIGHT_HERO_SKILL_BLACK_END,
    SKILL_BREAK_GUIDESKILL = E_GAME_EVENT.FIGHT_GUIDE_SKILL_BREAK_AFTER_EFFECT,
}
