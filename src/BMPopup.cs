/*
 * Shows one promotional popup. Initialize fills its art, price, day counter and optional player
 * cards from a PackageADPopup row and its BMINFO state, and raises its draw depth so several
 * popups can stack. The button handlers then either report the row's destination through Where2Go,
 * toggle the hide-for-today flag through BMPopupManager, or close the popup and call End so the
 * manager can destroy it.
 */
using UnityEngine;
using System;

public class BMPopup : MonoBehaviour {
	public UITexture Texture2BM;
	public GameObject CheckToday;
	public GameObject checkTodaySprite;
	public GameObject BigPriceGroup;
	public UISprite FixPriceSprite_Big;
	public UILabel FixPriceLabel_Big;
	public UISprite CloseButtonSprite;
	public GameObject DaysGroup;
	public UILabel EndDays;
	public GameObject PlayerList;
	
	public ADDelegate Where2Go  = null;
	public ClickDelegate End  = null;
	
	private BUYTYPE popupType;
	private PackageADPopup infomation;
	private BMINFO infomation2;
	
	private void Awake()
	{
	}
	
	public uint GetID()
	{
		return infomation.UniqueIndex;
	}
	
	public void Initialize( int i,  PackageADPopup info, BMINFO info2, ADDelegate go, ClickDelegate del)
	{
		infomation = info;
		infomation2 = info2;
		
		Where2Go = go;
		End = del;
		
		// Offset i is added to the widget depths and to the panel depth. The manager passes a
		// larger i for earlier popups, so those draw above later ones.
		int depth = CloseButtonSprite.depth;
		depth += i;
		CloseButtonSprite.depth = depth;
		
		UILabel label = CheckToday.transform.FindChild("Label").GetComponent<UILabel>();
		depth = label.depth;
		depth += i;
		label.depth = depth;
		
		depth = checkTodaySprite.GetComponent<UISprite>().depth;
		depth += i;
		checkTodaySprite.GetComponent<UISprite>().depth = depth;
		
		depth = GetComponent<UIPanel>().depth;
		depth += i;
		GetComponent<UIPanel>().depth = depth;
		
		if(info.WhereTogo == ADTOGO.PREMIUMPOPUP)
		{
			PlayerList.SetActive(true);
			settingPlayerList();
		}
		else{
			PlayerList.SetActive(false);
		}
		
		Texture2BM.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/BMPopup/" + infomation.TextureName[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang]) as Texture;
		if(info.Type == ADPOPUPTYPE.OLDFRIEND_NOTICE ||info.Type == ADPOPUPTYPE.NEWFACE_NOTICE)
		{
			if(!DaysGroup.activeSelf) DaysGroup.SetActive(true);
			EndDays.text = string.Format(BCommonStringTBL.GetStringG(7001638U), Singlton<BMPopupManager>.I.EndDay);
		}
		else{
			DaysGroup.SetActive(false);			
		}
		// A zero IOSLink marks a star-priced popup, and its price group is hidden. Any other value
		// shows the store price from ANDLink's charge row.
		if(infomation.IOSLink == 0){
			popupType = BUYTYPE.STAR;
		}
		else{
			popupType = BUYTYPE.INAPP;			
		}
		BCommonCharge data = BCommonChargeTBL.GetData(infomation.ANDLink);
		switch(popupType){
		
		case BUYTYPE.INAPP:
			FixPriceSprite_Big.spriteName = getSprite(data.m_PID);
			FixPriceLabel_Big.text = HiveManager.GetInAppString(data.m_PID);
			// The CNY currency sprite is stretched to twice its width.
			if(HiveManager.GetCountry(data.m_PID) == "CNY"){
				FixPriceSprite_Big.transform.localScale = new Vector3(2,1,1);
			}
			break;
		case BUYTYPE.STAR:
			BigPriceGroup.SetActive(false);
			break;
			
		}
		// The mark is visible when TodayNotice is false, so a visible mark means the popup is left
		// out of the list until the entries are rebuilt on a new day.
		checkTodaySprite.SetActive(!infomation2.TodayNotice);
	}
	
	public void Close()
	{
		// Only the texture component is destroyed here. The deactivated object stays until the
		// manager's End handler destroys the inactive children of the panel.
		Destroy(Texture2BM);
		gameObject.SetActive(false);
		if(End != null)
			End();
	}
	
	public void GotoBM()
	{
		Debug.LogError("infomation.WhereTogo  : "+infomation.WhereTogo.ToString());
		if(infomation.WhereTogo == ADTOGO.NONE)
		{
			return;
		}
		
		// Start-package destinations are ignored while the in-app charge common value is 0.
		if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 0 && infomation.WhereTogo == ADTOGO.STARTPACKAGEPOPUP)
		{
			return;
		}
		
		
		if(Where2Go != null)
			Where2Go(infomation.WhereTogo);
	}
	
	public void CheckingToday()
	{	
		bool act = checkTodaySprite.activeSelf;
		checkTodaySprite.SetActive(!act);
		
		bool isTrue = checkTodaySprite.activeSelf;
		// act holds the state before the toggle, and that equals the new TodayNotice. When the
		// mark becomes visible, act is false, so the popup is dropped for today.
		Singlton<BMPopupManager>.I.SettingTodayCheck(infomation.UniqueIndex,act);
	}
	
	private string getSprite(string pid)
	{
		
		// Unrecognised currency codes fall back to the dollar icon.
		switch(HiveManager.GetCountry(pid))
		{
		case "KRW":
			return "icon_won";
		case "JPY":
			return "icon_yen";
		case "CNY":
			return "icon_ntdollar";
		default:
			return "icon_dollar";
		}
	}

	private void settingPlayerList()
	{
		// Reads eight DisplayCardID entries. Cards whose Set returns false are removed from the
		// grid and destroyed before the grid is centered and repositioned.
		for(int i = 0; i < 8; i ++)
		{
			GameObject obj = NGUITools.AddChild(PlayerList, Resources.Load("UI/MLB/GlobalUI/BM_Player") as GameObject);
			bool Condition = obj.GetComponent<BM_Player>().Set(infomation.DisplayCardID[i]);
			if(!Condition)
			{
				PlayerList.GetComponent<UIGrid>().RemoveChild(obj.transform);
				Destroy(obj);
			}
			
		}
		
		PlayerList.GetComponent<UIGrid>().pivot = UIWidget.Pivot.Center;
		PlayerList.GetComponent<UIGrid>().Reposition();
	}
	
}
