/// <summary>
/// Holds one staff card's table values and turns its kind into display text by looking up fixed
/// string IDs in BCommonStringTBL, both for the kind's name and for its experience-bonus label.
/// </summary>
public class BStaffCard
{
	public uint						m_UID;
	public STAFFCARD_KIND			m_Kind;
	public uint						m_StaffUID;
	public string					m_Photo;
	public uint						BatterExpHack;
	public uint						PitcherExpHack;
	public uint						m_TeamPoint;
	public uint						m_TableLimitNumberOfGames;
	public int						m_RecharterCount;
	public uint						m_RechartGoldCost;
	public uint						m_RechartStarCost;
	
	public string GetKindString()
	{
		switch (m_Kind)
		{
		case STAFFCARD_KIND.eBCCK_JUNIOR:
			return BCommonStringTBL.GetStringG (7001402);
			
		case STAFFCARD_KIND.eBCCK_SENIOR:
			return BCommonStringTBL.GetStringG (7001403);
			
		case STAFFCARD_KIND.eBCCK_MASTER:
			return BCommonStringTBL.GetStringG (7001404);
			
		// Any kind other than the three listed gets a fixed marker text instead of a looked-up
		// string.
		default:
			return "KIND ERROR! FIND PROGRAMMER";
		}
	}
	
	public string GetKindExpHackString()
	{
		switch (m_Kind)
		{
		case STAFFCARD_KIND.eBCCK_JUNIOR:
			return BCommonStringTBL.GetStringG (7000846);
		case STAFFCARD_KIND.eBCCK_SENIOR:
			return BCommonStringTBL.GetStringG (7000847);
		case STAFFCARD_KIND.eBCCK_MASTER:
			return BCommonStringTBL.GetStringG (7000848);
		default:
			// The fallback here has different wording from GetKindString, which shows which of the
			// two lookups met the unknown kind.
			return "KIND ERROR! FIND NO KIND EXP BUFF";
		}
	}
}
