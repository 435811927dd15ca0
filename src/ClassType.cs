/// <summary>
/// Class type ids of game managers that this game does not have (a bingo quest scene and a play-ball
/// scene). Every real manager's id is a GAMEMANAGER_TYPE value, which these never equal.
/// </summary>
public class ClassType
{
	public const int eCT_QuestBingoScene = -1;
	public const int eCT_PlayBallScene = -2;
}
