/// <summary>
/// The camera of league games (GameConfigData.m_LeagueCamera); standard is the default.
/// </summary>
public enum LEAGUE_CAMERA_MODE
{
	STANDARD_CAMERA = 0,
	ACTION_CAMERA = 1,
}
