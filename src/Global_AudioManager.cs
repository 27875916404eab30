using UnityEngine;

public enum AudioChannelType
{
	Default,
	Music,
	Ambience,
}

/// <summary>
/// Members number implicitly from 0, so reordering changes any stored integer.
/// </summary>
public enum AudioPickSubItemMode
{
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,               // straight from start to finish
	SequenceWithRandomStart, // choose a starting point based on expected duration of chosen area
	AllSimultaneously,
	TwoSimultaneously,
	StartLoopSequenceWithFirst,
	RandomNotSameTwiceOddsEvens,
}

public enum AudioSubItemType
{
	Clip,
	Item,
}
