/// <summary>
/// Ids of the local notifications the game registers with the platform.
/// </summary>
public enum eAosLocalPush
{
	ID_FreeAgent = 1,
	ID_FreeDraft_Rookie,
	ID_FreeDraft_Pro,
	ID_SeasonPlay_Reward,
	ID_SeasonPlay_Pitching,
	ID_Come_Back,
	ID_Come_Back_Day7,
	ID_Come_Back_Day30,
	ID_BattleTicket,
	ID_SeasonTicket,
}
