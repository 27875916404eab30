/// <summary>
/// Event ids under the names the resource and language code use; the values are those of E_GAME_EVENT.
/// </summary>
public static class GameEventKeys
{
    public const int RESOURCE_PRELOAD_START = E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_BEGIN;
    public const int RESOURCE_PRELOAD_END = E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_COMPLETE;
    public const int RESOURCE_PRELOAD_COMPLETE = E_GAME_EVENT.COMMON_RESOURCE_PRELOAD_COMPLETE_ALL;
    public const int OnLanguageChanged = E_GAME_EVENT.LANGUAGE_SETTING_CHANGE;
}
