/// <summary>
/// Row ids of the save tables; every save keeps its data in row 1.
/// </summary>
public enum SAVE_GROUP_ID
{
	eSQ_SAVEDATA_1_DATA = 1,
}
