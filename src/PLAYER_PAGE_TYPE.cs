/// <summary>
/// The page of record columns shown in the league player ranking.
/// </summary>
public enum PLAYER_PAGE_TYPE
{
	ONE,
	TWO,
	THREE,
}
