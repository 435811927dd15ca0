/*
 * Keeps per-popup display state keyed by the popup table's unique index and decides which
 * promotional popups to open. Initialize rebuilds that state on a new day or a new table version
 * and saves it. PlayMenuPopup and PlayShopPopup filter and sort rows through chekckpopuplist,
 * spawn one BMPopup for each row under the BMPopupPanel object, and hand each popup GOtoWhere and
 * EndPopup as callbacks. SettingTodayCheck records the hide-for-today choice, and SettingEndDay
 * computes the day count that the notice popups display.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class BMINFO
{
	public uint UniqueIndex = 0;
	public bool IsShowShop = false;
	public bool TodayNotice = true;
}

public class BMPopupManager : Singlton<BMPopupManager> {
	/// <summary>
	/// This is captured once, when the instance is created. The day checks and isTime use this
	/// value rather than the current clock.
	/// </summary>
	private DateTime today = DateTime.Now;
	
	public int checkDay = 0;
	public bool IsNew = false;
	public bool IsOld = false;
	public int EndDay = 0;
	public bool CheckUser = false;
	public int TBLVersion = -1;
	
	
	/// <summary>
	/// KeyList keeps insertion order so InfomationList can be walked by index. Both collections
	/// must gain and lose the same keys.
	/// </summary>
	public Dictionary<uint, BMINFO> InfomationList= new Dictionary<uint, BMINFO>();
	public List<uint> KeyList = new List<uint>();
	
	public void Initialize()
	{
		List<PackageADPopup> pop = BPopup_Premium_WelcomePackTBL.Alldata();
		if(today.Day != checkDay || TBLVersion != BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_BMPOPUP_VERSION))
		{
			
			// A new day drops every entry, so every TodayNotice flag goes back to true. A version
			// change alone keeps the existing entries and adds only indices that are not yet
			// present.
			if(today.Day != checkDay)
			{
				InfomationList.Clear();
				KeyList.Clear();
			}
			
			Debug.LogError("NEW BMTBL");
			for(int i =0; i< pop.Count; i++)
			{
				BMINFO add = new BMINFO();
				add.UniqueIndex = pop[i].UniqueIndex;
				add.IsShowShop = pop[i].IsShowShop;
				add.TodayNotice = true;
				
				BMINFO check = null;
				if(!InfomationList.TryGetValue(add.UniqueIndex,out check))
				{
					InfomationList.Add(add.UniqueIndex, add);
					KeyList.Add(add.UniqueIndex);
				}
			}
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnBMPopupDB.DeleteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnBMPopupDB.WriteData();
		}
	}

	public void PlayMenuPopup()
	{
		
		List<BMPopup> temp = new List<BMPopup>();
		List<PackageADPopup> list = chekckpopuplist(false);
		
		for(int i =0; i< list.Count; i++)
		{
			Transform newWin = GameObject.Find("BMPopupPanel").transform;
			GameObject popup = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/BMPopup")) as GameObject;
			popup.transform.parent = newWin;
			popup.transform.localScale = Vector3.one;
			
			BMPopup pop = popup.GetComponent<BMPopup>();
			// The depth offset counts down. With three rows, the first sorted row gets +3 and
			// draws on top, and the last gets +1.
			pop.Initialize(list.Count - i,list[i], getInfo(list[i].UniqueIndex),new ADDelegate(GOtoWhere), new ClickDelegate(EndPopup));
			if(pop != null)
				temp.Add(pop);
		}
	}
	
	
	
	
	public void PlayShopPopup()
	{
		List<BMPopup> temp = new List<BMPopup>();
		List<PackageADPopup> list = chekckpopuplist(true);
		
		
		for(int i =0; i< list.Count; i++)
		{
			Transform newWin = GameObject.Find("BMPopupPanel").transform;
			GameObject popup = NGUITools.AddChild(newWin.gameObject,   Resources.Load("UI/MLB/GlobalUI/BMPopup") as GameObject);
			BMPopup pop = popup.GetComponent<BMPopup>();
			pop.Initialize(list.Count - i,list[i], getInfo(list[i].UniqueIndex),new ADDelegate(GOtoWhere), new ClickDelegate(EndPopup));
			if(pop != null)
				temp.Add(pop);
		}
	}
	
	
	public void GOtoWhere(ADTOGO go)
	{

		Transform newWin = GameObject.Find("BMPopupPanel").transform;
		if(newWin != null)
		{
			// Object.Destroy takes effect at the end of the frame. The child count therefore stays
			// fixed while this loop runs, and every child is removed.
			for(int i=0; i < newWin.GetChildCount();i++)
			{
				UnityEngine.Object.Destroy(newWin.GetChild(i).gameObject);
			}
		}
		
		switch(go)
		{	
		case ADTOGO.PREMIUMPOPUP:
			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
			{
				SinglePlayMenuSceneManager main = (SinglePlayMenuSceneManager)(GlobalData.GetGameManager());
	            if( main != null ) main.OnClick_FixPurchase();
			}else if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
			{
				ShopSceneManager main = (ShopSceneManager)(GlobalData.GetGameManager());
	            if( main != null ) main.OnClick_FixPurchase();
			}
			
			break;
		case ADTOGO.SHOP:
			
			GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
			GlobalData.GetLevelManager().PushScene(GameScene.ShopScene,false);
			
			break;
		case ADTOGO.STARTPACKAGEPOPUP:
			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
			{
				SinglePlayMenuSceneManager main = (SinglePlayMenuSceneManager)(GlobalData.GetGameManager());
	            if( main != null ) main.OnClick_StarPackage();
			}else if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
			{
				ShopSceneManager main = (ShopSceneManager)(GlobalData.GetGameManager());
	            if( main != null ) main.OnClick_StarPackage();
			}
			break;
		}
	}
	
	public void EndPopup()
	{
		Transform newWin = GameObject.Find("BMPopupPanel").transform;
		
		if(newWin != null)
		{
			
			for(int i = 0; i < newWin.GetChildCount(); i ++)
			{
				Transform poppop = newWin.GetChild(i);
				// Close deactivates a popup before calling End. As a result, only closed popups
				// are destroyed here and open ones stay.
				if(!poppop.gameObject.activeSelf)
				{
					UnityEngine.Object.Destroy(poppop.gameObject);
				}
			}
			
		}
	}
	
	private List<PackageADPopup> chekckpopuplist(bool IsShowShop)
	{
		List<PackageADPopup> returnList = new List<PackageADPopup>();
		int trash = 0;
		for(int i = 0; i < InfomationList.Count; i++)
		{
			BMINFO getObj;
			if(InfomationList.TryGetValue(KeyList[i],out getObj))
			{
				
				// A row needs a matching shop flag, TodayNotice still true and a ShowIndex of at
				// least 1. Notice types are further gated by IsNew, IsOld or the time window.
				if(getObj.IsShowShop == IsShowShop  && getObj.TodayNotice == true)
				{
					
					PackageADPopup popup = BPopup_Premium_WelcomePackTBL.GetInfo2Index(getObj.UniqueIndex);
					if(popup != null)
					{
						if(popup.ShowIndex >= 1)
						{
							
							if(popup.Type == ADPOPUPTYPE.NEWFACE_NOTICE){
								if(IsNew)returnList.Add(popup);
							}
							else if(popup.Type == ADPOPUPTYPE.OLDFRIEND_NOTICE){
								if(IsOld)returnList.Add(popup);
							}
							else if(popup.Type == ADPOPUPTYPE.TIME_NOTICE){
								if(isTime(popup))returnList.Add(popup);
							}
							else
							{
								returnList.Add(popup);
							}
						}
					}else{
						
						// Keys whose row is gone from the table are dropped from both collections,
						// and i is stepped back. For keys 5, 7 and 9 with 7 missing, the next pass
						// reads 9 at index 1.
						uint key = KeyList[i];
						InfomationList.Remove(key);
						KeyList.Remove(key);
						trash++;
						i--;
					}
				}
			}
			if(trash > 0)
				GlobalData.GetLevelManager().m_GameDataStorage.m_OnBMPopupDB.WriteData();
			
		}
		// CompareShowRule puts higher Type first, then lower ShowIndex.
		returnList.Sort(new CompareShowRule());
		return returnList;
	}
	
	private bool isTime( PackageADPopup inputdata)
	{
		// The date becomes a yyyymmdd integer and the time an hhmm integer, so 14:05 gives 1405.
		// Both ranges include their ends.
		int getyaer = today.Year;
		getyaer *= 10000;

		int getMonth = today.Month;
		getMonth *= 100;
		int getDay = today.Day;
		
		int value = getyaer + getMonth + getDay;
		if(inputdata.StartDay > value) return false;
		if(value > inputdata.EndDay) return false;
		//startTime ~ endTime
		
		value = today.Hour * 100;
		value += today.Minute;
		if(inputdata.StartTime > value) return false;
		if(value > inputdata.EndTime) return false;
		
		return true;
	}
	
	private BMINFO getInfo(uint ID){
	
		BMINFO temp;
		if(InfomationList.TryGetValue(ID,out temp))
		{
			return temp;
		}
		Debug.LogError("getInfo ERROR ID " + ID.ToString());
		return null;
	}
	
	
	public void SettingTodayCheck(uint ID, bool check)
	{
		BMINFO temp;
		if(InfomationList.TryGetValue(ID,out temp))
		{
			temp.TodayNotice = check;
		}
		// Saves even when the ID has no entry.
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnBMPopupDB.WriteData();
	}
	
	public void SettingEndDay(int time){
		
		// EndDay is the whole days of the span plus one, capped at 15. A span of 90000 seconds is
		// one whole day, so EndDay becomes 2.
		TimeSpan diff = TimeSpan.FromSeconds(time - DateTime.Now.Second);
		EndDay = diff.Days + 1;
		if( EndDay > 15 ) EndDay = 15;
		
	}
	
}
