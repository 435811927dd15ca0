/*
 * Shows a confirm popup for using an item to enter a game, and routes the choice by game mode.
 * Awake looks up the popup's parts by name and sets their sounds and texts; OnEnter and OnExit
 * only toggle the object.
 */
using UnityEngine;

public class UseItemPopUp : MonoBehaviour {

	public GameObject m_UseItem_Title;
	public GameObject m_UseItem_Desc;
	public GameObject m_UseItem_OK;
	public GameObject m_UseItem_Cancel;

	private float m_TimeSclae;
	// Use this for initialization
	void Awake () {
		// Finds the children by name, replacing any inspector references, so they must be active
		// when Awake runs.
		m_UseItem_Title = GameObject.Find ("UseItem_Title");
		m_UseItem_Desc = GameObject.Find ("UseItem_Desc");
		m_UseItem_OK = GameObject.Find ("UseItem_OK");
		m_UseItem_Cancel = GameObject.Find ("UseItem_Cancel");
		
		m_UseItem_OK.GetComponent<UIButton> ().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
		m_UseItem_Cancel.GetComponent<UIButton> ().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		
		m_UseItem_Title.GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG ( 220354 );
		m_UseItem_Desc.GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG ( 220355 );
	}
	
	public void OnEnter()
	{
		gameObject.SetActive (true);
	}
	public void OnExit()
	{
		gameObject.SetActive (false);
	}
	/// <summary>
	/// Mode 1 enters the league game; mode 0 requests matchday entrance at the table's entrance
	/// cost unless the tutorial is active. A missing matchday table returns before OnExit, which
	/// leaves the popup open.
	/// </summary>
	public void OnUseItem_OKButton()
	{
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
		if( GlobalData.g_eGameMode == 1)
		{
			gm.onLeagueGameEntrance();
		}else if (GlobalData.g_eGameMode == 0)
		{
			BMatchdayCommonTBL common = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_COMMON_TBL ) as BMatchdayCommonTBL;
			if( null == common )
				return;
			if(Singlton<TutoManager>.I.GetActive()){

			}else{
				gm._REQ_MATCHDAY_ENTRANCE(common.GetEntranceCost() );
			}
		}
		OnExit();
	}
	/// <summary>
	/// Cancel resumes the text broadcast through SetOn before hiding.
	/// </summary>
	public void OnUseItem_CancleButton()
	{
		HDLSceneManager gm = ( HDLSceneManager ) GlobalData.GetGameManager();
		gm.m_TBCManager.SetOn();
		OnExit();
	}
}
