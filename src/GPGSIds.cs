public static class GPGSIds
{
#if ENABLE_SDK
    public const string achievement_first_blood = "YOUR_ACHIEVEMENT_ID";
#else
	public const string achievement_first_blood = "test1";
#endif
}
