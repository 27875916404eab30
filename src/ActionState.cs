/// <summary>
/// Named animation and behaviour states for actors: skills from zero upward, then movement, combat,
/// difficulty and display states, with Unknown as -1.
/// </summary>
public enum ActionState
{
	Skill0 = 0,
	Skill1,
	Skill2,
	Skill3,
	Skill4,
	Stand,
	Hurt,
	Move,
	Dead,
	Win,
	Appear,
	Relive,
	Easy,
	Normal,
	Hard,
	GetChest,
	Why,
	JumpAppear,
	VeryHard,
	BigOnePre,
	BigOneLoop,
	Show,
	Stun,
	Unknown = -1,
}
