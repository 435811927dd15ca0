/*
 * Shows a timed prompt offering the player a chance to step into the simulated game. OnEnter fills
 * the title and text from the common string table, adding inning and point details in battle mode,
 * and starts a timer; Update closes the prompt through OnExit once the timer passes 10 seconds.
 * The OK button opens a gold charge prompt when points fall short, requests battle entry
 * otherwise, and in other modes closes the prompt and switches the scene to play. Closing the
 * payment window re-runs OnEnter, which restarts the timer and refreshes the shown points.
 */
using System;
using UnityEngine;

public class ChancePlayPopUp : MonoBehaviour
{
	private GameObject m_InterventionPopup_Title;

	private GameObject m_InterventionPopup_Desc;

	private TextBroadCastSceneManager m_Manager;

	/// <summary>
	/// Counts the seconds the prompt has been open, advancing only while Active.
	/// </summary>
	public CustomTimer m_ChancePlayAlarmPopupTimer;

	public void SetSceneManager(TextBroadCastSceneManager manager)
	{
		this.m_Manager = manager;
	}

	private void Awake()
	{
		// The scene objects are looked up by name, so they must exist when this component wakes.
		this.m_ChancePlayAlarmPopupTimer = new CustomTimer();
		this.m_InterventionPopup_Title = GameObject.Find("InterventionPopUp_Title");
		this.m_InterventionPopup_Desc = GameObject.Find("InterventionPopUp_Text");
		GameObject gameObject = GameObject.Find("InterventionCancelButton");
		gameObject.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
	}

	public void OnEnter()
	{
		base.gameObject.SetActive(true);
		// Clears the manager's m_On flag, as ResetPlay does while tweens play.
		this.m_Manager.m_On = false;
		this.m_ChancePlayAlarmPopupTimer.Active = true;
		// Time restarts at 0 on every entry, including the re-entry after the payment window
		// closes.
		this.m_ChancePlayAlarmPopupTimer.Time = 0f;
		BCommonStringTBL bcommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			// Whether our own team is batting picks the title and the chance or danger sound; the
			// description is built the same way in both branches.
			if (this.m_Manager.m_SimulationManager.IsMyTeamAttack())
			{
				this.m_InterventionPopup_Title.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220919u);
				string text;
				// Top and bottom of the inning use different format strings, each filled with the
				// inning number.
				if (this.m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
				{
					text = string.Format(bcommonStringTBL.GetString(220868u), this.m_Manager.m_SimulationManager.m_Inning);
				}
				else
				{
					text = string.Format(bcommonStringTBL.GetString(220869u), this.m_Manager.m_SimulationManager.m_Inning);
				}
				// The point total and cost are formatted with N0 group separators, and the ^&^&
				// pieces go through Utility.GetLinePeedText with the rest of the text.
				text = string.Concat(new string[]
				{
					text,
					"^&^&",
					bcommonStringTBL.GetString(220872u),
					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0"),
					" ",
					bcommonStringTBL.GetString(220873u),
					GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0"),
					"^&^&",
					bcommonStringTBL.GetString(220425u)
				});
				this.m_InterventionPopup_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(text);
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CHANCE);
			}
			else
			{
				this.m_InterventionPopup_Title.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220920u);
				string text;
				if (this.m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
				{
					text = string.Format(bcommonStringTBL.GetString(220868u), this.m_Manager.m_SimulationManager.m_Inning);
				}
				else
				{
					text = string.Format(bcommonStringTBL.GetString(220869u), this.m_Manager.m_SimulationManager.m_Inning);
				}
				text = string.Concat(new string[]
				{
					text,
					"^&^&",
					bcommonStringTBL.GetString(220872u),
					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0"),
					" ",
					bcommonStringTBL.GetString(220873u),
					GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0"),
					"^&^&",
					bcommonStringTBL.GetString(220425u)
				});
				this.m_InterventionPopup_Desc.GetComponent<UILabel>().text = Utility.GetLinePeedText(text);
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DANGER);
			}
		}
		else if (this.m_Manager.m_SimulationManager.IsMyTeamAttack())
		{
			// Outside battle mode the texts are fixed strings with no inning or cost details.
			this.m_InterventionPopup_Title.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220522u);
			this.m_InterventionPopup_Desc.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220524u);
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CHANCE);
		}
		else
		{
			this.m_InterventionPopup_Title.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220523u);
			this.m_InterventionPopup_Desc.GetComponent<UILabel>().text = bcommonStringTBL.GetString(220525u);
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DANGER);
		}
	}

	public void OnExit()
	{
		this.m_ChancePlayAlarmPopupTimer.Active = false;
		// OnExit is the shared close path for cancel, timeout and the non-battle OK, so each of
		// them sets m_ChancePlayInterventionCancel and resumes through GoPlay(true).
		this.m_Manager.m_ChancePlayInterventionCancel = true;
		base.gameObject.SetActive(false);
		this.m_Manager.m_SceneUI.GoPlay(true);
	}

	private void Update()
	{
		if (this.m_ChancePlayAlarmPopupTimer.Active)
		{
			// smoothDeltaTime is summed, so the 10-second limit is measured against smoothed frame
			// times.
			this.m_ChancePlayAlarmPopupTimer.Time += Time.smoothDeltaTime;
			if (this.m_ChancePlayAlarmPopupTimer.Time > 10f)
			{
				this.OnExit();
			}
		}
	}

	public void OnChancePlayOKButton()
	{
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			// The timer stops before any check, so the prompt cannot time out while the shortage
			// popup or the battle request is pending; in battle mode the prompt itself stays open.
			this.m_ChancePlayAlarmPopupTimer.Active = false;
			// Example: 500 points against a cost of 800 opens the shortage popup, while 800 points
			// against 800 proceeds.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint < GlobalData.GetLevelManager().m_BattleModeInGameCost)
			{
				BCommonStringTBL bcommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
				string str = bcommonStringTBL.GetString(220872u) + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0") + ", " + bcommonStringTBL.GetString(220873u) + GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString("N0");
				string msg = bcommonStringTBL.GetString(220905u) + Environment.NewLine + Environment.NewLine + str;
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104u), msg, false, new UIEventListener.VoidDelegate(this.GoldChargePopupOpen), null, null, null, null, false, false, string.Empty, false, null));
			}
			else if (Singlton<TutoManager>.I.GetActive())
			{
			}
			else
			{
				this.m_Manager.m_SceneManager._REQ_BATTLE_ENTER_GAME();
			}
		}
		else
		{
			// OnExit runs first, so the cancel flag and GoPlay(true) happen before the switch to
			// play.
			this.OnExit();
			this.m_ChancePlayAlarmPopupTimer.Active = false;
			this.m_Manager.m_SceneManager.TBCToPlay();
		}
	}

	public void GoldChargePopupOpen(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(true, false, false);
		// The close event routes back to onClosePayment, so the prompt reappears showing the
		// updated points.
		GlobalUIManager.Instance.m_PaymentPopUp.SetCloseEvent(new UIEventListener.VoidDelegate(this.onClosePayment));
	}

	public void onClosePayment(GameObject go)
	{
		this.OnEnter();
	}

	public void OnChancePlayCancelButton()
	{
		this.OnExit();
	}
}
