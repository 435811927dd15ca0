/// <summary>
/// Item UIDs of gold (PersonalData.m_nPoint) and stars (m_nCash), which rewards show as an amount and a currency word.
/// </summary>
public enum RESERVE_ITEM : uint
{
	PLAYERCOIN = 7000001,
	TEAMCOIN = 7000002,
}
