/// <summary>
/// Two layer numbers: character is 8 and ground is 9.
/// </summary>
public enum SelectLayer
{
	character = 8,
	ground = 9,
}
