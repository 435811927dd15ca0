/*
 * Fills a scrollable grid with career-mission rows for the local player's simulated team, showing
 * batters or pitchers depending on battertoggle. SetData clears the grid and picks the team from
 * AISimulationManager by home-ground status. It then feeds each player's mission data list and
 * matching career-complete entries into the two AddList overloads, and each overload instantiates
 * one CareerRecord prefab per row. Rows are numbered and striped as they are added, so the order
 * of the AddList calls sets the displayed rank. After the rows are built, Desc is chosen by
 * whether any row exists, and the grid and scroll view are laid out again.
 */
using UnityEngine;
using System.Collections.Generic;
public class CareerMissionInfoPopup : Mono_UI {
	public UIGrid m_Grid;
	public UIScrollView m_Panel;
	
	public UILabel Desc;
	/// <summary>
	/// When on, SetData lists batters (lineup and substitutes); when off, it lists the starting
	/// pitcher and substitute pitchers.
	/// </summary>
	public UIToggle battertoggle;

	public override void Init ()
	{
		SetData();
	}

	public void Reposition()
	{
		m_Grid.Reposition();	
		m_Panel.ResetPosition();
	}

	public void SetData()
	{
		
		// Destroy is deferred to the end of the frame, so DetachChildren follows to drop the old
		// rows from the grid at once; without it, childCount would still count them, and the Rank
		// numbers and the Desc check would be off.
		for (int i=0; i<m_Grid.transform.childCount; i++) {
			GameObject.Destroy (m_Grid.transform.GetChild (i).gameObject);
		}	
		m_Grid.transform.DetachChildren ();
		
		AISimulationTeam curteam =null;

		AISimulationManager aim = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
	
		
		// On the home ground the team is m_Team[1], otherwise m_Team[0], matching the scoreboard,
		// where index 1 is the home side.
		if (GlobalData.IsMyHomeGround ()) {
			curteam = aim.m_Team[1];
		} else {
			curteam = aim.m_Team[0];
		}		
		if(battertoggle.value)
		{
			// For each lineup batter, its own data list is added first with batter filtering, then
			// every career-complete entry with the same unique ID and a type below 201; idx sets
			// the row striping.
			for (int idx=0; idx<curteam.m_BatterLineup.Length; idx++) {
				AddList (curteam.m_BatterLineup [idx].GetPlayerCardInfo (), curteam.m_BatterLineup [idx].datalist, true, idx);
				
				for (int j=0; j<aim.m_CareercompleteList.Count; j++) {
					if (aim.m_CareercompleteList [j].UID == curteam.m_BatterLineup [idx].GetPlayerCardInfo ().GetUniqueID () &&
						(int)aim.m_CareercompleteList [j].type < 201) {
						AddList (curteam.m_BatterLineup [idx].GetPlayerCardInfo (), aim.m_CareercompleteList[j], idx);
					}
				}
			}
			
			// Substitutes get only career-complete rows, not their data list, and idx restarts at
			// 0, so striping restarts as well.
			for (int idx=0; idx<curteam.m_BatterSub.Length; idx++) {
				
				for (int j=0; j<aim.m_CareercompleteList.Count; j++) {
					if (aim.m_CareercompleteList [j].UID == curteam.m_BatterSub [idx].GetPlayerCardInfo ().GetUniqueID () &&
					    (int)aim.m_CareercompleteList [j].type < 201) {
						AddList (curteam.m_BatterSub [idx].GetPlayerCardInfo (), aim.m_CareercompleteList[j], idx);
					}
				}
			}
		}else{		
			// The starting pitcher's data list is filtered as pitcher rows, then career-complete
			// entries for the same ID with a type above 117 are added.
			AddList (curteam.m_Pitcher.GetPlayerCardInfo (), curteam.m_Pitcher.datalist, false, 0);
			
			for (int idx=0; idx<aim.m_CareercompleteList.Count; idx++) {
				if (aim.m_CareercompleteList [idx].UID == curteam.m_Pitcher.GetPlayerCardInfo ().GetUniqueID () &&
					(int)aim.m_CareercompleteList [idx].type > 117) {
					AddList (curteam.m_Pitcher.GetPlayerCardInfo (), aim.m_CareercompleteList [idx], 0);
				}
			}
			
			for (int idx=0; idx<curteam.m_PitcherSub.Length; idx++) {
				for (int j=0; j<aim.m_CareercompleteList.Count; j++) {
					if (aim.m_CareercompleteList [j].UID == curteam.m_PitcherSub [idx].GetPlayerCardInfo ().GetUniqueID () &&
					    (int)aim.m_CareercompleteList [j].type > 117) {
						AddList (curteam.m_PitcherSub [idx].GetPlayerCardInfo (), aim.m_CareercompleteList [j], idx);
					}
				}
			}
		}

		// An empty grid after all AddList calls selects the other description string.
		if(m_Grid.transform.childCount>0){
			Desc.text= BCommonStringTBL.GetStringG( 7000773 );
		}
		else {
			Desc.text = BCommonStringTBL.GetStringG( 7000772 );
		}
		Reposition();
	}

	/// <summary>
	/// Both toggle handlers just rebuild; the current battertoggle value decides which list
	/// appears.
	/// </summary>
	public  void OnPitcher()
	{
		SetData();
	}
	public void OnBatter()
	{
		SetData();
	}

	/// <summary>
	/// Adds one row per data-list entry that passes the filter: batters skip completetype above
	/// 117, and pitchers skip completetype below 201, so for example 120 is skipped for a batter
	/// and 150 for a pitcher.
	/// </summary>
	void AddList(PlayerCard card, List<LeagueMissionData> datalist, bool bBatter, int nIndex)
	{
		for (int i=0; i<datalist.Count; i++) {
			if(bBatter)
			{
				if( (int)datalist[i].data.completetype > 117)
				{
					continue;
				}
			}else{
				if( (int)datalist[i].data.completetype < 201)
				{
					continue;
				}
			}
			// The prefab is loaded and instantiated per row; setting parent keeps the world
			// transform, so localScale is reset to one to undo the grid's scale.
			GameObject gameobj = Object.Instantiate (Resources.Load ("UI/PlayGame/CareerRecord"))as GameObject;
			gameobj.transform.parent = m_Grid.transform;
			gameobj.transform.localScale = Vector3.one;

			BPlayerCardBaseInfo BaseCard = new BPlayerCardBaseInfo();
			BaseCard.initialize(card.GetCardID());
			// Even nIndex values swap in the alternate board sprite, and odd ones keep the
			// prefab's, which gives alternating stripes per player.
			if (nIndex % 2 == 0) {
				gameobj.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "com_list02";
			}
			gameobj.transform.FindChild("Position").GetComponent<UILabel>().text =Utility.GetDefPositionString((BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition());
			gameobj.transform.FindChild("Name").GetComponent<UILabel>().text =BaseCard.GetName();
			
			// Rank is read after the row is attached, so rows are numbered 1, 2, 3 in creation
			// order across both AddList overloads.
			gameobj.transform.FindChild("Rank").GetComponent<UILabel>().text =m_Grid.transform.childCount.ToString();
			gameobj.transform.FindChild("career").GetComponent<UILabel>().text =LeagueMissionManager.GetCareerString( datalist[i].data.TitleString);
			
			// For the cycling-hit type, the first of HIT1, HIT2, HIT3 and HOMERUN whose value
			// today is zero picks the condition string; for example, HIT1 = 1 and HIT2 = 0 gives
			// 1170382, and all four nonzero gives 10121001.
			if(datalist[i].data.completetype == CareerType.GET_H_CYCLING_HIT){
				
				if( card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT1) == 0 )
				{
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170381);
				}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT2) == 0 ){
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170382);
				}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT3) == 0 ){
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170383);
				}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN) == 0 ){
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170384);
				}else{
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 10121001);
				}
				
			}else{
			// Other types use string ID 11000000 plus the mission UID, for example UID 25 gives
			// 11000025.
			gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( (uint)(11000000 + datalist[i].data.UID) );	
			}
			
			
			gameobj.transform.FindChild("result").GetComponent<UILabel>().color =Color.white;
			gameobj.transform.FindChild("result").GetComponent<UILabel>().text =LeagueMissionManager.GetResultString(datalist[i].state);	
			
		}
	}

	/// <summary>
	/// Adds a row for one career-complete entry; READY entries and entries with no table data add
	/// nothing and do not change the numbering.
	/// </summary>
	void AddList(PlayerCard card, CAREERINFO carrerinfo, int nIndex)
	{
		if(carrerinfo.eState == CareerMissionState.READY)
		{
			return;
		}
		BPlayerCardBaseInfo BaseCard = new BPlayerCardBaseInfo();
		BaseCard.initialize(card.GetCardID());
		
		// The table is looked up by type and count, except CAREER_GET_P_NOOUTFULLBASE, which is
		// looked up by type alone.
		CareerMissionData data = CareerMissionTBL.GetData (carrerinfo.type, carrerinfo.count);
		if( carrerinfo.type == CareerType.CAREER_GET_P_NOOUTFULLBASE)
		{
			data = CareerMissionTBL.GetData (carrerinfo.type);
		}
		if (data == null) {
			return;
		}
		GameObject gameobj = Object.Instantiate (Resources.Load ("UI/PlayGame/CareerRecord"))as GameObject;
		gameobj.transform.parent = m_Grid.transform;
		gameobj.transform.localScale = Vector3.one;
		if (nIndex % 2 == 0) {
			gameobj.transform.FindChild("ItemBoard").GetComponent<UISprite>().spriteName = "com_list02";
		}
		gameobj.transform.FindChild("Position").GetComponent<UILabel>().text =Utility.GetDefPositionString((BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition());
		gameobj.transform.FindChild("Name").GetComponent<UILabel>().text =BaseCard.GetName();

		gameobj.transform.FindChild("Rank").GetComponent<UILabel>().text =m_Grid.transform.childCount.ToString();
		gameobj.transform.FindChild("career").GetComponent<UILabel>().text =LeagueMissionManager.GetCareerString( data.TitleString);

		// The cycling-hit check here uses the entry's type, not the table row's completetype.
		if(carrerinfo.type == CareerType.GET_H_CYCLING_HIT){
			
			if( card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT1) == 0 )
			{
				gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170381);
			}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT2) == 0 ){
				gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170382);
			}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT3) == 0 ){
				gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170383);
			}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN) == 0 ){
				gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170384);
			}else{
				gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 10121001);
			}
			
		}else{
		gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( (uint)(11000000 + data.UID) );	
		}

		gameobj.transform.FindChild("result").GetComponent<UILabel>().color =Color.white;
		// A NONE state shows string 7001431, and every other state that reaches here shows
		// 7001430.
		if(carrerinfo.eState == CareerMissionState.NONE)
		{
			gameobj.transform.FindChild("result").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 7001431);
		}else if(carrerinfo.eState == CareerMissionState.READY)
		{
		}else{
			gameobj.transform.FindChild("result").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 7001430);
		}
	}

}
