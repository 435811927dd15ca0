/*
 * Shows the in-game career mission panel. In witness play it shows a career toggle. Otherwise it
 * shows a mission button, a completion notice and a scrolling list of current mission texts.
 * SetData works out whether the player's side is batting or fielding, asks the league mission
 * logic to check records for the batter, base runners or pitcher, and collects their mission
 * entries into currentmissiondata. It fills up to three labels and leaves index on the next entry,
 * which Update then uses to rotate the remaining missions through the labels. The toggle reads and
 * writes the LeagueManager singleton's bCareerOn flag.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CareerMissionUI : MonoBehaviour
{
	public GameObject CompleteNotice;
	public GameObject NoticeGroup;
	/// <summary>
	/// Three label slots; ResetTween and the % 3 wrap in Update address exactly indices 0 to 2, so
	/// the array must hold three labels.
	/// </summary>
	public UILabel[] CurrentMission = new UILabel[3];
	public UIToggle CareerToggle;
	public UIButton MissionBtn;
	public CareerMissionInfoPopup popup;
	public CareerMissionPlayPopup PlayPopup;
	/// <summary>
	/// Position in currentmissiondata of the next mission to show; SetData leaves it after the
	/// labels it filled, and Update advances it, wrapping to 0.
	/// </summary>
	private int index = 0;
	private List<LeagueMissionData> currentmissiondata = new List<LeagueMissionData>();
	/// <summary>
	/// Scroll pause state read by Update: values from 0 to 1 count down a pause, and any value
	/// outside that range lets the labels move.
	/// </summary>
	private float PauseTime = 1.5f;
	/// <summary>
	/// Last formatted cycling-hit mission text, reused by Update whenever a cycling-type mission
	/// comes round again.
	/// </summary>
	public string cycling = string.Empty;
	
	void Awake()
	{
		// Notices and the play popup start hidden until SetData or OnMissionPlayPopup shows them.
		CompleteNotice.SetActive(false);
		NoticeGroup.SetActive(false);
		PlayPopup.OnExit();
	}
	public void OnMissionInfoPopup()
	{
		popup.OnEnter();
	}
	public void OnMissionPlayPopup(AISimulationPlayer player)
	{
		// OnEnter runs first so the panel is active and its toggle is synced before the popup is
		// filled.
		OnEnter();
		PlayPopup.SetData(player);
	}
	public void OnExit()
	{
		this.gameObject.SetActive(false);
		popup.OnExit();
	}
	public void OnEnter()
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		// Witness play shows the career toggle; any other play type shows the mission button
		// instead.
		SetAutoPlay(gm.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS ? true : false);
		this.gameObject.SetActive(true);
		CareerToggle.value = Singlton<LeagueManager>.I.bCareerOn;
		
		CareerToggleText();
	}
	
	public void SetCarrer()
	{
		CareerToggle.value = Singlton<LeagueManager>.I.bCareerOn;
		CareerToggleText();
	}
	
	void CareerToggleText()
	{
		// The label is a shared prefix plus one of two suffixes chosen by the toggle's state.
		if(CareerToggle.value)
		{
			CareerToggle.Text = BCommonStringTBL.GetStringG(7000770u) + BCommonStringTBL.GetStringG(220273u); //true
		}
		else
		{
			CareerToggle.Text = BCommonStringTBL.GetStringG(7000770u) + BCommonStringTBL.GetStringG(220274u); //false
		}
	}
	public void OnCareerToggle()
	{
		// Pushes the UI state into LeagueManager; SetCarrer does the reverse.
		Singlton<LeagueManager>.I.bCareerOn = CareerToggle.value;
		CareerToggleText();
	}
	
	public void Hide()
	{
		// Unlike SetAutoPlay, this hides the toggle and the button together, whatever the play
		// type.
		CareerToggle.gameObject.SetActive(false);
		MissionBtn.gameObject.SetActive(false);
		NoticeGroup.SetActive(false);
	}
	void SetAutoPlay(bool bAuto)
	{
		if (bAuto)
		{
			CareerToggle.gameObject.SetActive(true);
			MissionBtn.gameObject.SetActive(false);
			CompleteNotice.SetActive(false);
			NoticeGroup.SetActive(false);
		}
		else
		{
			CareerToggle.gameObject.SetActive(false);
			MissionBtn.gameObject.SetActive(true);
		}
	}
	
	public void SetCompleteNotice(bool bComplete, int stealfail)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		if (bComplete)
		{
			
		}
		// SetData may switch CompleteNotice on or off; the next line then overrides it with
		// bComplete.
		SetData(gm.m_PlayType, stealfail);
		CompleteNotice.SetActive(bComplete);
	}

	public void SetData(PLAY_SCENE_TYPE type, int stealfail)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		bool bFinish = false;
		// The list is rebuilt on each call, so entries from the previous check do not carry over.
		currentmissiondata.Clear();
		
		AIPlayer Runner = null;
		// Missions are gathered only in game mode 1 outside an all-star game; otherwise the list
		// stays empty and only the buttons below are set.
		if (GlobalData.g_eGameMode == 1 && !LeagueManager.LeagueInfo.IsAllStarGame())
		{
			// The player's side bats in the top of an inning when away and in the bottom when at
			// home; in every other case the pitcher branch runs.
			bool bPlayerInn = true;
			if (gm.m_InningType == INNING_TYPE.eIT_TOP)
			{
				if (GlobalData.g_bMyHomeGround == true)
				{
					bPlayerInn = false;
				}
			}
			else
			{
				if (GlobalData.g_bMyHomeGround != true)
				{
					bPlayerInn = false;
				}
			}


			if (bPlayerInn)
			{
				int iBatterIndex = 0;
				iBatterIndex = gm.m_HDLHitScene.m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(gm.m_HDLHitScene.m_PlayerBatter);
				// Steps back to the previous lineup slot with wrap-around: slot 0 becomes 8 and
				// slot 4 becomes 3.
				if (iBatterIndex == 0)
                {
					iBatterIndex = 8;
				}
                else
                {
					iBatterIndex -= 1;
                }
				Runner = gm.m_HDLHitScene.m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatter((BATTER_LINEUP)iBatterIndex);
				if (type != PLAY_SCENE_TYPE.ePST_WITNESS)
				{
					bFinish = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(Runner.m_AIPlayerData, iBatterIndex);
				}
				// Index and Runner switch to the current batter, whose missions are checked as
				// READY and copied; Runner is later read for the cycling-hit text.
				iBatterIndex = gm.m_HDLHitScene.m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(gm.m_HDLHitScene.m_PlayerBatter);
				Runner = gm.m_HDLHitScene.m_PlayerBatter;
				Singlton<LeagueManager>.I.LeagueMission.CheckRecord(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, gm.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData, CareerMissionState.READY, iBatterIndex);
				for(int i = 0; i < gm.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.datalist.Count; i++)
				{
					currentmissiondata.Add(gm.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.datalist[i]);
				}
				
				if (type == PLAY_SCENE_TYPE.ePST_WITNESS && gm.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData.datalist.Count > 0 && Singlton<LeagueManager>.I.bCareerOn)
				{
					gm.m_MainUI.ShowCareerPlayPopup(gm.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData);
				}
				AIPlayer runner1st = null;
				// stealfail picks which runners' missions are added: when it is not 0 the
				// first-base runner's are included, and when it is not 1 the second-base runner's
				// are. So 0 adds only second base, 1 only first, and 2 adds both.
				if (stealfail != 0)
				{
					runner1st = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
					if (runner1st != null)
					{
						Singlton<LeagueManager>.I.LeagueMission.CheckRecordEx(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, runner1st.m_AIPlayerData, CareerMissionState.READY);
						for (int i = 0; i < runner1st.m_AIPlayerData.datalist.Count; i++)
                        {
							currentmissiondata.Add(runner1st.m_AIPlayerData.datalist[i]);
						}
					}
				}
				else if (type != PLAY_SCENE_TYPE.ePST_WITNESS)
				{
					if (runner1st != null)
					{
						bFinish = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(runner1st.m_AIPlayerData, iBatterIndex);
					}
				}

				if (stealfail != 1) 
				{
					runner1st = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
					if (runner1st != null)
					{
						Singlton<LeagueManager>.I.LeagueMission.CheckRecordEx(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, runner1st.m_AIPlayerData, CareerMissionState.READY);
						for (int i = 0; i < runner1st.m_AIPlayerData.datalist.Count; i++)
						{
							currentmissiondata.Add(runner1st.m_AIPlayerData.datalist[i]);
						}
					}
				}
				else if (type != PLAY_SCENE_TYPE.ePST_WITNESS)
				{
					if (runner1st != null)
					{
						bFinish = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(runner1st.m_AIPlayerData, iBatterIndex);
					}
				}
			}
			else
			{
				AIPlayer pitcher = null;
				pitcher = gm.m_HDLHitScene.m_PlayerBatter.m_AIManager.m_DefenseTeam.GetPitcher();
				Runner = pitcher;

				// Counts completed career entries before CheckRecord so that only the entries this
				// check adds are scanned below.
				int preCareerCompleteCnt = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count;
				Singlton<LeagueManager>.I.LeagueMission.CheckRecord(
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager, pitcher.m_AIPlayerData, CareerMissionState.READY, -1);
				// Clears the mission lists of the six m_PitcherSub entries in the defending team's
				// simulation data.
				for (int i = 0; i < 6; i++)
				{
					gm.m_HDLHitScene.m_PlayerBatter.m_AIManager.m_DefenseTeam.GetSimulationTeamData().m_PitcherSub[i].datalist.Clear();
				}
				if (gm.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS)
				{
					bool bBestPitcher = false;
					if(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count > preCareerCompleteCnt)
					{
						// Walks backwards over just the newly added entries: with 5 before and 7
						// after, it checks positions 6 and 5, and any entry in CURRENTGAMECOMPLETE
						// forces bFinish to true.
						for (int i = 0; i < (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count - preCareerCompleteCnt); i++)
						{
							if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList[GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList.Count - (i + 1)].eState == CareerMissionState.CURRENTGAMECOMPLETE)
							{
								bBestPitcher = true;
							}
						}
					}
					bFinish = Singlton<LeagueManager>.I.LeagueMission.CheckCurrentCompleteRecord(pitcher.m_AIPlayerData, -1);
					if (bBestPitcher) bFinish = true;
				}
				else
				{
					// In witness play the popup opens only if the pitcher has missions and career
					// mode is on.
					if(pitcher.m_AIPlayerData.datalist.Count > 0 && Singlton<LeagueManager>.I.bCareerOn)
					{
						gm.m_MainUI.ShowCareerPlayPopup(pitcher.m_AIPlayerData);
					}
				}
				for (int i = 0; i < pitcher.m_AIPlayerData.datalist.Count; i++)
				{
					currentmissiondata.Add(pitcher.m_AIPlayerData.datalist[i]);
				}
			}
		}

		if (type == PLAY_SCENE_TYPE.ePST_WITNESS)
		{
			CareerToggle.gameObject.SetActive(true);
			MissionBtn.gameObject.SetActive(false);
			CompleteNotice.SetActive(false);
			NoticeGroup.SetActive(false);
		}
		else
		{
			CareerToggle.gameObject.SetActive(false);
			MissionBtn.gameObject.SetActive(true);

			// BCurrentSuccess is cleared once it has lit the notice, so a success raised elsewhere
			// is shown only once.
			if (bFinish || Singlton<LeagueManager>.I.LeagueMission.BCurrentSuccess)
			{
				CompleteNotice.SetActive(true);
				Singlton<LeagueManager>.I.LeagueMission.BCurrentSuccess = false;
			}
			else
			{
				CompleteNotice.SetActive(false);
			}

			// With no missions the group is hidden, and Update then does nothing because it checks
			// NoticeGroup first.
			if (currentmissiondata.Count <= 0)
			{
				NoticeGroup.SetActive(false);
				return;
			}

			NoticeGroup.SetActive(true);
			int length = currentmissiondata.Count;
			// At most three labels are filled: 2 missions fill two, and 5 missions fill three and
			// leave index at 3 for Update to continue from.
			if (length > 2)
			{
				length = 3;
			}
			index = 0;
			for (int i = 0; i < CurrentMission.Length; i++)
			{
				CurrentMission[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < length; i++)
			{
				// For a cycling-hit mission, the format argument depends on the first of HIT1,
				// HIT2 and HIT3 still at zero today; a fourth string is used when all three are
				// non-zero. The result is cached in cycling.
				if (currentmissiondata[index].data.completetype == CareerType.GET_H_CYCLING_HIT) 
				{
					if(Runner.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HIT1) == 0)
					{
						cycling = string.Format(BCommonStringTBL.GetStringG(currentmissiondata[index++].data.InGameString), BCommonStringTBL.GetStringG(1170381u));
					}
					else if (Runner.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HIT2) == 0)
					{
						cycling = string.Format(BCommonStringTBL.GetStringG(currentmissiondata[index++].data.InGameString), BCommonStringTBL.GetStringG(1170382u));
					}
					else if (Runner.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HIT3) == 0)
					{
						cycling = string.Format(BCommonStringTBL.GetStringG(currentmissiondata[index++].data.InGameString), BCommonStringTBL.GetStringG(1170383u));
					}
					else
					{
						cycling = string.Format(BCommonStringTBL.GetStringG(currentmissiondata[index++].data.InGameString), BCommonStringTBL.GetStringG(1170384u));
					}
					CurrentMission[i].text = cycling;
				}
				else
				{
					CurrentMission[i].text = BCommonStringTBL.GetStringG(currentmissiondata[index++].data.InGameString);
				}
				CurrentMission[i].gameObject.SetActive(true);
			}
			// Puts the labels back on their start rows and restarts the pause value.
			ResetTween();
			Debug.LogError(string.Format("currentmissiondata count:{0}", currentmissiondata.Count));
		}
	}
	void ResetTween()
	{
		// Rows are 40 units apart, starting at -30; Update scrolls from these positions.
		CurrentMission[0].transform.localPosition = new Vector3(0, -30, 0);
		CurrentMission[1].transform.localPosition = new Vector3(0, -70, 0);
		CurrentMission[2].transform.localPosition = new Vector3(0, -110, 0);
		PauseTime = 1.5f;
	}
	void Update()
	{
		if (!NoticeGroup.activeSelf)
			return;
		// Scrolling runs only with two or more missions; a single mission stays still.
		if (currentmissiondata.Count >= 2)
		{
			// After a wrap PauseTime is 1, so this holds the labels for about one second; at zero
			// it jumps to 2.5, outside the range, and scrolling resumes. The 1.5 set by ResetTween
			// lets scrolling start at once.
			if (PauseTime <= 1f && PauseTime >= 0f)
			{
				PauseTime -= Time.deltaTime;
				if (PauseTime <= 0f)
					PauseTime = 2.5f;
				return;
			}
			for (int i = 0; i < CurrentMission.Length; i++)
			{
				// Labels rise 20 units per second, so the top label at -30 reaches 10 after about
				// 2 seconds.
				CurrentMission[i].transform.localPosition = new Vector3(0, CurrentMission[i].transform.localPosition.y + Time.deltaTime * 20f, 0);
				if (CurrentMission[i].transform.localPosition.y >= 10f)
				{
					// The label that passed y 10 moves to the bottom row and takes the next
					// mission text.
					CurrentMission[i].transform.localPosition = new Vector3(0, -110, 0);
					if (currentmissiondata.Count <= index)
						index = 0;
					if (!CurrentMission[i].gameObject.activeSelf)
						CurrentMission[i].gameObject.SetActive(true);
					if (currentmissiondata[index].data.completetype == CareerType.GET_H_CYCLING_HIT)
					{
						CurrentMission[i].text = cycling;
					}
					else
					{
						CurrentMission[i].text = BCommonStringTBL.GetStringG(currentmissiondata[index].data.InGameString);
					}
					index++;
					if (currentmissiondata.Count <= index)
						index = 0;
					PauseTime = 1.0f;
					// The next two labels, wrapped with % 3, snap to the top and middle rows to
					// keep the spacing exact; the break skips moving the rest this frame.
					i++;
					CurrentMission[i % 3].transform.localPosition = new Vector3(0, -30, 0);
					i++;
					CurrentMission[i % 3].transform.localPosition = new Vector3(0, -70, 0);
					break;
				}
			}
		}
	}
}
