/*
 * One row of a scrolling item inventory list. Init binds the item, its table info and a callback,
 * then shows or hides the year, sub-info, equip, use and time widgets by how the item is used and
 * by its effect category. Each button handler passes its action and the row's item to the
 * callback, except deletion, which confirms through a popup and then asks the inventory scene
 * manager directly. Update refreshes the remaining-time text of uniforms and coupons every frame.
 */
using UnityEngine;

public class ItemInvenListItem : UIDragScrollView
{
	public InvenData m_Item;
	public ItemInfo m_itemInfo;
	public UILabel m_ItemYear;	// 몇년 상품
	public UILabel m_ItemSubInfo;	// 점수, 장착시간 몇주 등등의 상품 설명
	public GameObject m_EquipBtn; // 아이템 장착버튼
	public UILabel[] m_UniformTitle = new UILabel[6];
	public UILabel[] m_UniformValue = new UILabel[6];
	public UIButton m_UseBtn;
	public UITexture m_ItemIcon;
	public UILabel m_ItemNum; // 아이템 개수
	public UILabel m_ItemName; // 아이템 이름
	public UIButton m_DeleteButtom;
	public UILabel m_ItemTime;	// 아이템 사용가능 기간
	public GameObject m_UnifromTime;
	public UILabel m_UnifromTimeLabel;
	
	/// <summary>
	/// Set by Init; every click handler invokes it, so a click before Init throws
	/// NullReferenceException.
	/// </summary>
	private ItemInvenSlotDelegate inputDelegate;
	
	public void Init(InvenData Invenitem, ItemInfo itemInfo, ItemInvenSlotDelegate del)
	{
		m_Item = Invenitem;
		m_itemInfo = itemInfo;
		inputDelegate = del;
		
		BCommonStringTBL commonstringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(m_itemInfo);
		
		// An index of 0 hides the label instead of looking up its text.
		if (m_itemInfo.ItemInfoYear > 0)
		{
			m_ItemYear.text = BCommonStringTBL.GetStringG(m_itemInfo.ItemInfoYear);
		}
		else
		{
			m_ItemYear.gameObject.SetActive(false);
		}
		
		if (m_itemInfo.ItemDescIndex2 > 0)
		{
			m_ItemSubInfo.text = BCommonStringTBL.GetStringG(m_itemInfo.ItemDescIndex2);
		}
		else
		{
			m_ItemSubInfo.gameObject.SetActive(false);
		}
		
		// Equip items show the equip button and the time block, E_USE items show an enabled use
		// button, and any other kind shows the use button disabled.
		switch(m_itemInfo.ItemUsing)
		{
		case ItemInfo.E_ITEM_USING.E_EQUIP:
			m_EquipBtn.SetActive(true);
			m_UseBtn.gameObject.SetActive(false);
			m_UnifromTime.SetActive(true);
			break;
		case ItemInfo.E_ITEM_USING.E_USE:
			m_EquipBtn.SetActive(false);
			m_UseBtn.gameObject.SetActive(true);
			m_UseBtn.isEnabled = true;
			m_UnifromTime.SetActive(false);
			break;
		default:
			m_EquipBtn.SetActive(false);
			m_UseBtn.gameObject.SetActive(true);
			m_UseBtn.isEnabled = false;
			m_UnifromTime.SetActive(false);
			break;
		}
		
		m_ItemName.text = commonstringTbl.GetString(m_itemInfo.ItemNameIndex);
		
		if (!m_ItemNum.gameObject.activeSelf)
			m_ItemNum.gameObject.SetActive(true);

		// Non-coupons put the remaining string in the count label and hide the time label; coupons
		// put it in the time label and show a fixed "x1". Both writes happen only while IsCanUse
		// is true, so otherwise the old text stays.
		if(m_itemInfo.EffectCategory != ItemInfo.E_EFFECT_CATEGORY.E_COUPON)
		{
			if( GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(m_Item, m_itemInfo) )
			{
				m_ItemNum.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_Item, m_itemInfo);
			}
				
			m_ItemTime.gameObject.SetActive(false);
		}
		else
		{
			if(GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(m_Item, m_itemInfo))
			{
				m_ItemTime.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_Item, m_itemInfo);
			}
			m_ItemNum.text = "x1";
		}
		
		if (m_itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
		{
			string durationtime = string.Empty;
			
			if( GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(m_Item, m_itemInfo) )
			{
				GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_Item, m_itemInfo);
			}
			
			UILabel label = m_UnifromTime.transform.FindChild("Label").GetComponent<UILabel>();
			label.text = durationtime;
			
			m_ItemNum.gameObject.SetActive(false);
			// arrStat needs at least as many entries as m_UniformTitle; a StatValue of -1 blanks
			// the pair, and a StatValue of 12 shows as "12%".
			for (int i = 0; i < m_UniformTitle.Length; i++ )
			{
				if(m_itemInfo.arrStat[i].StatValue != -1)
				{
					m_UniformTitle[i].text = BItemTBL.GetItemStatString(m_itemInfo.arrStat[i].StatCategory);
					m_UniformValue[i].text =  m_itemInfo.arrStat[i].StatValue.ToString() + "%";
				}
				else
				{
					m_UniformTitle[i].text = string.Empty;
					m_UniformValue[i].text = string.Empty;
				}
			}
		}
	}
	
	public void OnEquipBtn()
	{
		// Only uniform-category items pass an equip action on; other categories ignore the click.
		if (m_itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
		{
			inputDelegate.Invoke(USEITEM_TYPE.EQUIP, m_Item, m_itemInfo);
		}
	}

	public void OnUseBtn()
	{
        // Only the four box effect categories pass a use action on; any other category does
        // nothing.
        switch (m_itemInfo.EffectCategory)
        {
            case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX:
            case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX:
            case ItemInfo.E_EFFECT_CATEGORY.E_STAFF_RANDOM:
            case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_PACKAGEBOX:
                inputDelegate.Invoke(USEITEM_TYPE.USE, m_Item, m_itemInfo);
                break;
        }
	}
	
	public void OnClick()
	{
		inputDelegate.Invoke(USEITEM_TYPE.DETAIL, m_Item, m_itemInfo);
	}
	
	public void OnBuyBtn(GameObject go)
	{
		inputDelegate.Invoke(USEITEM_TYPE.BUY, m_Item, m_itemInfo);
	}
	
	public void SetCount(int num)
	{
		m_ItemNum.text = "x" + num.ToString();
		// For uniforms the number goes into the time block's label instead, and the count label
		// shows the item name.
		if (m_itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
		{
			UILabel label = m_UnifromTime.transform.FindChild("Label").GetComponent<UILabel>();
    		label.text = num.ToString();
			m_ItemNum.text = BCommonStringTBL.GetStringG(m_itemInfo.ItemNameIndex);
		}
	}

	public void OnDeleteItemBtn()
	{
        // Items that cannot be deleted get a notice and no confirmation.
        if (!m_itemInfo.CanDelete)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG((uint)220567), BCommonStringTBL.GetStringG((uint)1181396), true, null, null));
            return;
        }

        // OK in the confirmation runs OnTeamItemDeleteOk. RememberPosition runs right after the
        // popup opens, before the player answers.
        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG((uint)220567), BCommonStringTBL.GetStringG((uint)220399/*정말삭제*/), 
                                     true, 
			                         new UIEventListener.VoidDelegate(OnTeamItemDeleteOk), 
			                         null, null, null, null, false, false, string.Empty,
			                         false, null));
		InventorySceneManager Imanager = (InventorySceneManager)GlobalData.GetGameManager();
		Imanager.RememberPosition();
		
	}

	private void OnTeamItemDeleteOk(GameObject go)
	{
		InventorySceneManager Imanager = (InventorySceneManager)GlobalData.GetGameManager();
		// The row is hidden as soon as the request is sent, without waiting for a reply.
		Imanager.REQ_TEAMITEM_DELETE((byte)m_itemInfo.ItemCategory, (int)m_Item.ItemUniqueID);
		gameObject.SetActive(false);
	}
	
	void Update()
	{
		// When the item can no longer be used, nothing is written, so the last text remains.
		if(GlobalData.GetLevelManager().m_MyItemManager.IsCanUse(m_Item, m_itemInfo))
		{
			if (m_itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
			{
				m_UnifromTimeLabel.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_Item, m_itemInfo);
			}
			else if(m_itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COUPON)
			{
				m_ItemTime.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(m_Item, m_itemInfo);
			}
		}
	}
}
