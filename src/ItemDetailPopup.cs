/*
 * A read-only detail popup for an inventory item. Awake binds the child widgets by name, silences
 * the delete button's default click sound and starts hidden. OnEnter stores the item, shows its
 * icon, name and description and plays the open sound. OnOk hides the popup again.
 */
using UnityEngine;

class ItemDetailPopup : Mono_UI
{
	private UITexture m_Icon;
	private UILabel m_Name;
	private UILabel m_Desc;
	private UIButton m_DeleteBtn;
	
	private ItemInfo m_CuritemInfo = null;
	private InvenData m_CuritemData = null;
	
	public void Awake()
	{
		m_Icon = transform.Find("Icon").GetComponent<UITexture>();
		m_Name = transform.Find("Name").GetComponent<UILabel>();
		m_Desc = transform.Find("Desc").GetComponent<UILabel>();
		GameObject closeBtn = transform.Find("CloseButton2").gameObject;
		closeBtn.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		m_DeleteBtn = transform.Find("DeleteBtn").gameObject.GetComponent<UIButton>();
		m_DeleteBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		// Because the popup starts inactive, it appears only through OnEnter.
		gameObject.SetActive(false);
	}
	
	public override void Init() {}
	
	public void OnEnter(InvenData itemData, ItemInfo itemInfo)
	{
        gameObject.SetActive(true);
		m_CuritemInfo = itemInfo;
		m_CuritemData = itemData;
		
		m_Icon.mainTexture = BItemTBL.GetItemIconTexture(itemInfo);
		
		m_Name.text = BCommonStringTBL.GetStringG(itemInfo.ItemNameIndex);
		m_Desc.text = Utility.GetLinePeedText(BCommonStringTBL.GetStringG(itemInfo.ItemDescIndex));
		
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}
	
	public void OnOk()
	{
		gameObject.SetActive(false);
	}
	
}
