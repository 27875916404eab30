/// <summary>
/// The graphics quality levels the player can choose, in QualitySettings' order.
/// </summary>
public enum GameQualitySetting
{
    Low = 0,
    Middle = 1,
    High = 2,
}
