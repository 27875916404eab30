/// <summary>
/// Error codes; only Err_None, with the value zero, is defined here.
/// </summary>
public enum Err_Define
{
	Err_None = 0,
}
