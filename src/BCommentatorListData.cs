/// <summary>
/// Record linking a group UID to a file name, with a function code and one parameter.
/// </summary>
public class BCommentatorListData
{
	public uint GroupUID;
	public string FileName;
	public ushort Func;
	public uint Param;
}
