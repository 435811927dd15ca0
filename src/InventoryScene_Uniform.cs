/*
 * Shows the home uniform panel of the inventory. CheckUniform picks between SetDefaultUniform and
 * the item equipped in the home slot by comparing the game rule's uniform IDs with the team
 * table's defaults. EquipUniform fills the name, photo and per-stat labels from an inventory item
 * plus the uniform table. SetDefaultUniform fills them from the uniform table alone and swaps the
 * release button for the shop button. m_item and m_itemInfo are the shared state: Update reads
 * them every frame to refresh the remaining-time label, and unequips and clears them once the item
 * can no longer be used.
 */
using UnityEngine;

public class InventoryScene_Uniform : MonoBehaviour
{
	
	public UILabel m_UniformName;
	public GameObject m_EquipedUniformDisplay;
	public UILabel m_EquipedItemRemainDays;
	public UILabel[] m_UniformAbility;
	public UILabel[] m_UniformAbilityValue;
	
	public UIButton m_UniformReleaseBtn;
	public UIButton m_ShopBtn;
	
	private InvenData m_item;
	private ItemInfo m_itemInfo;
	
	private void Awake()
	{
		m_ShopBtn.Text = BCommonStringTBL.GetStringG((uint)1170029);
		// The remaining-days label is made visible once here; later code only clears its text and
		// never hides it.
		this.m_EquipedItemRemainDays.gameObject.SetActive(true);
	}
	
	private void Update()
	{
		// EquipUniform sets both fields together, and CheckUniform and OnTakeOffUniform clear both
		// together, so both must be present before the item manager is asked anything.
		if (null != m_item && null != m_itemInfo)
		{
			if (GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(m_item,m_itemInfo))
			{
				m_EquipedItemRemainDays.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_item, m_itemInfo);
			}
			else
			{
				// The loading UI wraps the unequip request within one frame; because
				// OnTakeOffUniform nulls both fields, this branch runs at most once per expiring
				// item.
				GameUI.ActiveLoadingUI(true, string.Empty);
				OnTakeOffUniform();
				GameUI.ActiveLoadingUI(false, string.Empty);
			}
		}
		else
		{
			m_EquipedItemRemainDays.text = string.Empty;
		}
		
	}
	
	public void OnEnter()
	{
		base.gameObject.SetActive(true);
		CheckUniform();
	}
	
	private void CheckUniform()
	{
		BTeamTBL teamtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team;
		// A missing team ID is only logged; execution goes on to the uniform comparison.
		if (!teamtbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		}
		uint TempAway = team.m_AwayUniform;
		uint TempHome = team.m_HomeUniform;
		uint comHome = GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform((byte)E_EQUIP_POSITION.eEP_HOME);
		
		// When both rule IDs equal the team's away and home defaults, SetDefaultUniform decides
		// what to show; otherwise the fields are cleared and whatever the item manager reports in
		// the home equip slot is shown, leaving the labels untouched if it reports nothing.
		if(GameRule.GetUniformID(false) == TempAway && GameRule.GetUniformID(true) == TempHome)
		{
			SetDefaultUniform();
		}
		else 
		{
			m_item = null;
			m_itemInfo = null;
			
			if(GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform(out m_item, out m_itemInfo, (byte)E_EQUIP_POSITION.eEP_HOME))
				EquipUniform(m_item, m_itemInfo);		
		}
	}
	
	public void OnExit()
	{
		this.gameObject.SetActive(false);
	}
	
	public void OnTakeOffUniform()
	{
		uint equipUniform = GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform((byte)ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
		// An ID of 0 means nothing is equipped, so no request is sent; the fields are cleared
		// either way.
		if (equipUniform != 0)
		{
			InventorySceneManager Imanager = (InventorySceneManager)GlobalData.GetGameManager();
			// The cast requires the current game manager to be an InventorySceneManager and throws
			// InvalidCastException otherwise.
			Imanager.REQ_TEAMITEM_EQUIP(0, (int)equipUniform, 0, 1);
		}
		
		m_item = null;
		m_itemInfo = null;
	}
	
	public void EquipUniform(InvenData Item, ItemInfo itemInfo)
	{
		if (null != m_item)
			m_item = null;
		if (null != m_itemInfo)
			m_itemInfo = null;
		m_item = Item;
		m_itemInfo = itemInfo;
		m_EquipedUniformDisplay.SetActive(true);
		
		BplayerTeamUniformTBL uniformTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniform;
		// The item's EffectValue is the uniform table key; on a miss the fields stay set but the
		// name, photo and stats are not refreshed.
		if (!uniformTbl.FindFromTBL(itemInfo.EffectValue, out uniform))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + itemInfo.EffectValue);
			return;
		}
		m_UniformName.text = BCommonStringTBL.GetStringG((uint)itemInfo.ItemNameIndex);
		Texture2D img = Singlton<AssetBundleManager>.I.LoadData_Object(uniform.m_UniformPhoto, false) as Texture2D;

		m_EquipedUniformDisplay.GetComponent<UITexture>().mainTexture = img;
		
		// The label arrays must be at least as long as arrStat; a StatValue of -1 hides the pair,
		// and a StatValue of 5 shows as "5%".
		for (int i = 0; i < itemInfo.arrStat.Length; i++)
		{
			if(itemInfo.arrStat[i].StatValue == -1)
			{
				m_UniformAbility[i].gameObject.SetActive(false);
				m_UniformAbilityValue[i].gameObject.SetActive(false);
			}
			else
			{
				m_UniformAbility[i].gameObject.SetActive(true);
				m_UniformAbility[i].text = BItemTBL.GetItemStatString(itemInfo.arrStat[i].StatCategory);
				m_UniformAbilityValue[i].text =  itemInfo.arrStat[i].StatValue.ToString() + "%";
			}
		}
		
		// An equipped item hides the shop button and shows an enabled release button, the reverse
		// of SetDefaultUniform.
		m_ShopBtn.gameObject.SetActive(false);
		m_UniformReleaseBtn.isEnabled = true;
		if (!m_UniformReleaseBtn.gameObject.activeSelf)
			m_UniformReleaseBtn.gameObject.SetActive(true);
	}
	
	public void SetDefaultUniform()
	{
		InvenData item = null;
		ItemInfo itemInfo = null;
		
		// An equipped home uniform takes precedence over the rule's default uniform.
		if(GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform(out item, out itemInfo, (byte)E_EQUIP_POSITION.eEP_HOME))
		{
			EquipUniform(item, itemInfo);
			return;
		}
        uint uniformID = GameRule.GetUniformID( true );
		BplayerTeamUniformTBL uniformTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniform;
		if (!uniformTbl.FindFromTBL(uniformID, out uniform))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
			return;
		}
		
		// Unlike EquipUniform, the name comes straight from the uniform table row rather than from
		// the common string table.
		m_UniformName.text = uniform.m_Name;
		Texture2D img = Singlton<AssetBundleManager>.I.LoadData_Object(uniform.m_UniformPhoto, false) as Texture2D;
		m_EquipedUniformDisplay.GetComponent<UITexture>().mainTexture = img;
		
		m_EquipedItemRemainDays.text = string.Empty;
		// The stat labels are blanked, not hidden, so they keep the active state the last equipped
		// item left them in.
		for (int i = 0; i < m_UniformAbility.Length; i++)
		{
			m_UniformAbility[i].text = string.Empty;
			m_UniformAbilityValue[i].text = string.Empty;
		}
		
		m_UniformReleaseBtn.gameObject.SetActive(false);
		m_ShopBtn.gameObject.SetActive(true);
	}

}
