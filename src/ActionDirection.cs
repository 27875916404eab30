/// <summary>
/// The directions ActorRendererController.GetDirection gives; IsRight() is true for Right.
/// </summary>
public static class ActionDirection
{
    public const int Right = 2;
}
