/*
 * Shows a short-lived popup that lists one simulated player's mission rows and pauses the text
 * broadcast while it is open. SetData opens the popup, turns m_TBCManager.m_On off outside witness
 * play, rebuilds the grid from the player's data list and lays it out. OnOK, OnCancel and the
 * timeout in Update all close through OnExit. Outside witness play, OnExit sets the cancel flag
 * and turns the broadcast back on before the base exit runs.
 */
using UnityEngine;
using System.Collections.Generic;
public class CareerMissionPlayPopup : Mono_UI {
	public UIGrid m_Grid;
	public UIScrollView m_Panel;

	public UILabel Desc;
	public override void Init ()
	{
		m_Time = 0.0f;
	}
	/// <summary>
	/// Seconds counted by Update since Init or the last timeout; the popup closes itself once this
	/// passes 5.
	/// </summary>
	public float m_Time;
	public void Reposition()
	{
		m_Grid.Reposition();	
		m_Panel.ResetPosition();
	}
	
	public void OnOK()
	{
		// In witness play this flags a return to hand play and closes; if the hit scene's state is
		// 4, it also turns witness mode off in the play UI, sets the auto-play toggle text and
		// enters the prepare step. Otherwise TBCToPlay runs first, and OnExit then also sets
		// m_CareerPlayCancel and m_On.
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
		if( gm.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			gm.m_bBackToHandPlay = true;
			OnExit();
			if( gm.m_HDLHitScene.m_SceneState.GetSceneState() == 4 )
			{
				gm.m_MainUI.GetPlayUI().SetWitness(false);
				gm.m_MainUI.GetPlayUI().SetAutoPlayToggleString(7000723);
				gm.m_HDLHitScene.OnEnterPrepare();
			}

		}else{
			gm.TBCToPlay();
			OnExit();
		}
	}
	public void OnCancel()
	{
		OnExit();
	}
	
	public void OnExit()
	{
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();

		// Witness play leaves the broadcast manager alone; other modes mark the career play as
		// cancelled and resume the broadcast that SetData paused.
		if( gm.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
		{

		}else{
			gm.m_TBCManager.m_CareerPlayCancel = true;
			gm.m_TBCManager.m_On = true;
		}
		base.OnExit ();
	}
	
	

	public void SetData(AISimulationPlayer player)
	{
		OnEnter ();
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
		// Pauses the broadcast while the popup is shown; OnExit turns it back on.
		if( gm.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			gm.m_TBCManager.m_On = false;
		}
		// Destroy is deferred, so DetachChildren empties the grid at once and the Rank numbering
		// starts again from 1.
		for (int i=0; i<m_Grid.transform.childCount; i++) {
			GameObject.Destroy (m_Grid.transform.GetChild (i).gameObject);
		}	
		m_Grid.transform.DetachChildren ();
		AddList (player.GetPlayerCardInfo (), player.datalist);
		
		Reposition();
	}

	/// <summary>
	/// Every entry becomes a row, with no batter or pitcher filtering and no striping.
	/// </summary>
	void AddList(PlayerCard card, List<LeagueMissionData> datalist)
	{
		for (int i=0; i<datalist.Count; i++) {
			GameObject gameobj = Object.Instantiate (Resources.Load ("UI/PlayGame/CareerRecord"))as GameObject;
			gameobj.transform.parent = m_Grid.transform;
			gameobj.transform.localScale = Vector3.one;
			
			BPlayerCardBaseInfo BaseCard = new BPlayerCardBaseInfo();
			BaseCard.initialize(card.GetCardID());
			
			gameobj.transform.FindChild("Position").GetComponent<UILabel>().text =Utility.GetDefPositionString((BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition());
			
			gameobj.transform.FindChild("Name").GetComponent<UILabel>().text =BaseCard.GetName();
			
			gameobj.transform.FindChild("Rank").GetComponent<UILabel>().text =m_Grid.transform.childCount.ToString();
			gameobj.transform.FindChild("career").GetComponent<UILabel>().text =LeagueMissionManager.GetCareerString( datalist[i].data.TitleString);

			// For a cycling hit, the first of HIT1, HIT2 and HIT3 that is zero picks the condition
			// string; if all three are nonzero, string 1170384 is used.
			if(datalist[i].data.completetype == CareerType.GET_H_CYCLING_HIT){
				
				if( card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT1) == 0 )
				{
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170381);
				}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT2) == 0 ){
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170382);
				}else if(card.GetTodayRecordValue( PLAYERCARD_RECORD.HIT3) == 0 ){
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170383);
				}else{
					gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( 1170384);
				}
				
			}else{
			gameobj.transform.FindChild("condition").GetComponent<UILabel>().text =BCommonStringTBL.GetStringG( (uint)(11000000 + datalist[i].data.UID) );
			}
			gameobj.transform.FindChild("result").GetComponent<UILabel>().color =Color.white;
			gameobj.transform.FindChild("result").GetComponent<UILabel>().text =LeagueMissionManager.GetResultString(datalist[i].state);	
			
		}
	}

	/// <summary>
	/// Adds each frame's time; after more than 5 seconds it clears bCareerOn, refreshes the career
	/// display in the witness mission UI or the broadcast scene UI, closes through OnCancel and
	/// restarts the timer.
	/// </summary>
	void Update()
	{
		m_Time +=Time.deltaTime;
		if (m_Time > 5) {
			HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
			Singlton< LeagueManager >.I.bCareerOn = false;
			if( gm.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
			{
				gm.m_MainUI.m_MissionUI.SetCarrer();
			}else{
				gm.m_TBCManager.m_SceneUI.SetCareer();
			}
			OnCancel ();			

			m_Time = 0.0f;
			
		}
	}
	

}
