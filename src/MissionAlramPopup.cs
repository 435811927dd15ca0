/*
 * Decides on the main menu whether to show a one-time alert about finished missions. If it shows,
 * it fills the alert with text and buttons for the daily-only, basic-only or both case. A button
 * press then sets the mission manager's mission type and pushes the mission scene. Initialize runs
 * the check, and Awake must already have found the child widgets. The state it shares is the
 * mission manager's two complete counts, its team flag and its popup-check flag.
 */
using UnityEngine;

public class MissionAlramPopup : MonoBehaviour
{
	private UILabel m_Title;
	private UILabel m_Explain;
	private UILabel m_Explain2;
	private GameObject m_OkBtn;
	private UILabel m_OkBtnLabel;
	private GameObject m_Ok2Btn;
	private UILabel m_Ok2BtnLabel;
	private GameObject m_CloseBtn;

	/// <summary>
	/// Set by Control_Popup and read by Key_OkButton: true sends the Ok button to the daily type,
	/// false to the basic type.
	/// </summary>
	private bool m_DailyTypeMove;

	//=====================================================
	// 초기화
	//=====================================================
	private void Awake()
	{
		// Every widget is found by child name under Frame; if a child is renamed, Find returns
		// null and the chained call throws here.
		m_Title = transform.Find("Frame").transform.Find("MissionTitle").GetComponent<UILabel>();
		m_Explain = transform.Find("Frame").transform.Find("Explain").GetComponent<UILabel>();
		m_Explain2 = transform.Find("Frame").transform.Find("Explain2").GetComponent<UILabel>();
		m_OkBtn = transform.Find("Frame").transform.Find("OkBtn").gameObject;
		m_OkBtnLabel = m_OkBtn.transform.Find("Label").GetComponent<UILabel>();
		m_Ok2Btn = transform.Find("Frame").transform.Find("Ok2Btn").gameObject;
		m_Ok2BtnLabel = m_Ok2Btn.transform.Find("Label").GetComponent<UILabel>();
		m_CloseBtn = transform.Find("Frame").transform.Find("CloseBtn").gameObject;
	}

	public void Initialize()
	{
		Control_Popup();
	}
	
	private void Control_Popup()
	{
		bool t_Active = false;
		int t_Daily = 0;
		int t_Basic = 0;
		int t_Count = 0;
		

		// Hidden first, so the popup stays closed whenever the checks below do not pass.
		Control_SetActivePopup( false );
		
		if( !GlobalData.GetLevelManager().m_MissionManager.m_MainmenuPopupCheck )
		{
			t_Daily = GlobalData.GetLevelManager().m_MissionManager.m_CompleteDailyMissionCount;
			t_Basic = GlobalData.GetLevelManager().m_MissionManager.m_CompleteBasicMissionCount;
			t_Count = t_Daily + t_Basic;
			
			// With a team created the threshold is five combined completes, otherwise one: daily 3
			// plus basic 2 gives 5 and opens it, while 2 plus 2 does not.
			if( GlobalData.GetLevelManager().m_MissionManager.m_TeamCreate )
			{
				if( t_Count >= 5 )
					t_Active = true;
			}
			else
			{
				if( t_Count > 0 )
					t_Active = true;
			}

			if( t_Active )
			{
				Control_SetActivePopup( true );
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_REWARD_OPEN);

				// Setting the flag makes later calls skip the whole check until it is reset
				// elsewhere, so the alert appears once.
				GlobalData.GetLevelManager().m_MissionManager.m_MainmenuPopupCheck = true;
				// All three buttons are hidden, then each case below turns back on only the ones
				// it needs, at its own positions.
				m_CloseBtn.SetActive( false );
				m_OkBtn.SetActive( false );
				m_Ok2Btn.SetActive( false );
				
				if( t_Daily > 0 &&	// 일일미션도 있고
				    t_Basic > 0 )	// 기본 업적도 있을 때
				{
					// Three buttons are spaced 180 apart: close on the left, Ok (daily) in the
					// centre, Ok2 (basic) on the right. The explain string takes the daily and
					// basic counts as its two arguments.
					m_CloseBtn.SetActive( true );
					m_CloseBtn.transform.localPosition = new Vector3( -180, -160, 0 );
					m_OkBtn.SetActive( true );
					m_OkBtn.transform.localPosition = new Vector3( 0, -160, 0 );
					m_Ok2Btn.SetActive( true );
					m_Ok2Btn.transform.localPosition = new Vector3( 180, -160, 0 );

					m_Title.text = BCommonStringTBL.GetStringG( 7000224 );
					m_Explain.text = string.Format( BCommonStringTBL.GetStringG( 7000216 ), t_Daily, t_Basic );
					m_Explain2.text = BCommonStringTBL.GetStringG( 7000219 );
					m_OkBtnLabel.text = BCommonStringTBL.GetStringG( 7000220 );
					m_Ok2BtnLabel.text = BCommonStringTBL.GetStringG( 7000221 );

					m_DailyTypeMove = true;
				}
				else
				{
					// Two buttons sit at -100 and 100, and Ok2 stays hidden, so Ok is the only way
					// on to the mission scene.
					m_CloseBtn.SetActive( true );
					m_CloseBtn.transform.localPosition = new Vector3( -100, -160, 0 );
					m_OkBtn.SetActive( true );
					m_OkBtn.transform.localPosition = new Vector3( 100, -160, 0 );

					if( t_Daily > 0 ) 	// 일일 미션만 있을 경우
					{
						m_Title.text = BCommonStringTBL.GetStringG( 7000222 );
						m_Explain.text = string.Format( BCommonStringTBL.GetStringG( 7000214 ), t_Daily ); ;
						m_Explain2.text = BCommonStringTBL.GetStringG( 7000217 );
						m_OkBtnLabel.text = BCommonStringTBL.GetStringG( 7000220 );
						m_DailyTypeMove = true;
					}
					else				// 기본 업적만 있을 경우
					{
						m_Title.text = BCommonStringTBL.GetStringG( 7000223 );
						m_Explain.text = string.Format( BCommonStringTBL.GetStringG( 7000215 ), t_Basic ); ;
						m_Explain2.text = BCommonStringTBL.GetStringG( 7000218 );
						m_OkBtnLabel.text = BCommonStringTBL.GetStringG( 7000221 );
						m_DailyTypeMove = false;
					}
				}
			}
		}
	}

	public bool Control_GetActivePopup()
	{
		return gameObject.activeSelf;
	}

	public void Control_SetActivePopup( bool nActive )
	{
		gameObject.SetActive( nActive );
	}

	public void Key_CloseButton()
	{
		Control_SetActivePopup( false );
	}
	
	public void Key_OkButton()
	{
		Control_SetActivePopup( false );
		
		// The mission type is set before PushScene so the manager already holds it when the
		// mission scene starts.
		if( m_DailyTypeMove )
		{
			GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Daily;
		}
		else
		{
			GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Basic;
		}
		GlobalData.GetLevelManager().PushScene( GameScene.MissionScene, false );
	}
	
	public void Key_Ok2Button()
	{
		Control_SetActivePopup( false );
		
		// Ok2 is only visible in the both-types layout and always selects the basic type.
		GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Basic;
		GlobalData.GetLevelManager().PushScene( GameScene.MissionScene, false );
	}
}
