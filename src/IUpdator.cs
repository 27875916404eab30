/// <summary>
/// Implemented by objects that are advanced by a float time value through UpdateByTime.
/// </summary>
public interface IUpdator {
    void UpdateByTime(float time);
}
