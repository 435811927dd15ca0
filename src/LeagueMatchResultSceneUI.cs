/*
 * Switches the league result scene between its match, player record, career and reward panels.
 * SetState records the new state, enters the matching group and exits the groups it replaces, and
 * the back button returns to MATCH from the record or career view. Awake finds the main match
 * group by name, Start hides both reward groups and caches the hand-play count, and OnEnter sets
 * the all-star flag that decides which reward group opens.
 */
using UnityEngine;

public class LeagueMatchResultSceneUI : MonoBehaviour {
    GameObject m_InningScoreGroup;

    LeagueMatchResultScene_MyMatchGroup myMatchGroup;
    public LeagueMatchResultScene_PlayerRecordGroup PlayerRecordGroup;
    public LeagueMatchResultScene_RewardGroup rewardGroup;
    public LeagueMatchResultScene_AllStarRewardGroup AllStarRewardGroup;
    public LeagueMatchResultScene_CareerGroup m_Career;
    LEAGUERESULT_STATE eState = LEAGUERESULT_STATE.MATCH;

    int handplaycount = 0;

    bool bAllstar = false;
    void Start()
    {
        rewardGroup.gameObject.SetActive(false);
        AllStarRewardGroup.gameObject.SetActive(false);
        // Read once here, so SetReward passes 0 if it is called before Start has run.
        handplaycount = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_nHandPlayCount;
    }
    /// <summary>
    /// Returns true for every known state. In REWARD it only forwards the back press to whichever
    /// reward group is active, checking the normal group first; an unknown state returns false.
    /// </summary>
    public bool OnBackBtn()
    {
        switch (eState)
        {
            case LEAGUERESULT_STATE.MATCH:
                myMatchGroup.OnBackBtn();
                return true;
            case LEAGUERESULT_STATE.RECORD:
                PlayerRecordGroup.OnExit();
                myMatchGroup.OnEnter();
                eState = LEAGUERESULT_STATE.MATCH;
                return true;
            case LEAGUERESULT_STATE.REWARD:
                if (rewardGroup.gameObject.activeSelf == true)
                {
                    rewardGroup.OnBackBtn();
                }
                else if (AllStarRewardGroup.gameObject.activeSelf == true)
                {
                    AllStarRewardGroup.OnBackBtn();
                }

                return true;

            case LEAGUERESULT_STATE.CAREER:
                m_Career.OnExit();
                myMatchGroup.OnEnter();
                eState = LEAGUERESULT_STATE.MATCH;
                return true;

            default:
                return false;
        }
    }
    public void OnCareer()
    {
        SetState(LEAGUERESULT_STATE.CAREER);
    }
    public void OnClickExitCareer()
    {
        SetState(LEAGUERESULT_STATE.MATCH);
    }
    public void Awake()
    {
        AttachUI();
    }
    void AttachUI()
    {
        myMatchGroup = GameObject.Find("GameResultMainGroup").GetComponent<LeagueMatchResultScene_MyMatchGroup>();
        m_InningScoreGroup = GameObject.Find("InningScoreGroup");
    }
    /// <summary>
    /// bAllstar must be set here before any later SetState(REWARD) call, because that call picks
    /// the reward group from it.
    /// </summary>
    public void OnEnter()
    {
        bAllstar = LeagueManager.LeagueInfo.IsAllStarGame();
        SetState(LEAGUERESULT_STATE.MATCH);
    }
    public void SetReward(int itemUID,int ItemCount,int itemUID2, int ItemCount2, byte Group, byte Group2, byte Winlose)
    {
        rewardGroup.SetRandomReward(itemUID, ItemCount, itemUID2, ItemCount2, Group, Group2, Winlose, handplaycount);
        SetState(LEAGUERESULT_STATE.REWARD);
    }
    public void ReceiveReward()
    {
        rewardGroup.ReceiveReward();
    }
    /// <summary>
    /// For MATCH, CAREER and RECORD only one active reward group is exited, the normal one if both
    /// are active. REWARD enters the all-star or normal group based on bAllstar and leaves the
    /// career group as it is.
    /// </summary>
    public void SetState(LEAGUERESULT_STATE _eState)
    {
        eState = _eState;
        switch (eState)
        {
            case LEAGUERESULT_STATE.MATCH:
                PlayerRecordGroup.OnExit();
                myMatchGroup.OnEnter();
                m_Career.OnExit();
                if (rewardGroup.gameObject.activeSelf == true)
                {
                    rewardGroup.OnExit();
                }
                else if (AllStarRewardGroup.gameObject.activeSelf == true)
                {
                    AllStarRewardGroup.OnExit();
                }
                break;
            case LEAGUERESULT_STATE.CAREER:
                myMatchGroup.OnExit();
                m_Career.OnEnter();
                if (rewardGroup.gameObject.activeSelf == true)
                {
                    rewardGroup.OnExit();
                }
                else if (AllStarRewardGroup.gameObject.activeSelf == true)
                {
                    AllStarRewardGroup.OnExit();
                }
                break;
            case LEAGUERESULT_STATE.RECORD:
                PlayerRecordGroup.OnEnter();
                myMatchGroup.OnExit();
                if (rewardGroup.gameObject.activeSelf == true)
                {
                    rewardGroup.OnExit();
                }
                else if (AllStarRewardGroup.gameObject.activeSelf == true)
                {
                    AllStarRewardGroup.OnExit();
                }
                break;
            case LEAGUERESULT_STATE.REWARD:
                PlayerRecordGroup.OnExit();
                myMatchGroup.OnExit();
                if (bAllstar)
                    AllStarRewardGroup.OnEnter();
                else
                    rewardGroup.OnEnter();
                break;
        }
    }
    public void OnClickPlayerRecordButton()
    {
        SetState(LEAGUERESULT_STATE.RECORD);
    }
    public void OnClickExitPlayerRecordScene()
    {
        SetState(LEAGUERESULT_STATE.MATCH);
    }
    public void SettingStartBatterList(System.Collections.Generic.List<int> inputBatterList)
    {
        PlayerRecordGroup.SettingBatterList(inputBatterList);
    }
}
