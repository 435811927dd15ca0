/// <summary>
/// First-charge bonus record tied to a common charge ID. Both popup image arrays stay null until
/// Init is called, which gives each one five empty slots.
/// </summary>
public class BCommonFirstCharge
{
	public uint m_UID;
	
	public string[] m_szEventPopupImg;
	
	public uint m_CommonChargeID;

	public string[] m_szChargePopupImg;
	public int m_PopupTitleStringID;
	
	public int m_BonusType;
	public int m_nChargeStarBonus;
	public int m_nChargeGoldBonus;
	public int m_nChargeItemBonus;
	public int m_nChargeItemBonusValue;
	public int m_nChargeMileageBonus;


	public void Init()
	{
		m_szEventPopupImg = new string[5];
		m_szChargePopupImg = new string[5];
	}
}
