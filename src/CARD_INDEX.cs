/// <summary>
/// PlayerCard.m_CardType: batter, pitcher, and the duplicate batter and pitcher cards.
/// </summary>
public enum CARD_INDEX
{
	eCARD_BATTER = 0,
	eCARD_PITCHER = 1,
	eCARD_DUPLICATE_BATTER = 2,
	eCARD_DUPLICATE_PITCHER = 3,
}
