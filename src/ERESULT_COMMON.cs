/// <summary>
/// The result byte that leads a server answer: 0 is success, anything else an error code.
/// </summary>
public enum ERESULT_COMMON
{
	RC_COMMON_OK = 0,
}
