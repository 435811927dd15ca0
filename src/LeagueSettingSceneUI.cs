/*
 * Builds the league setting panel. Awake looks up the start type of the next league (total count
 * plus one), shows the matching title and description, and shows either the season group with each
 * level's maximum reward or the other group. Level buttons store the chosen level and refresh the
 * reward group. Start hands type and level to the reward group and fills five icons for upcoming
 * league types. The progress button either opens the confirmation popup for a season or sends the
 * start request at once and resets the locally stored league data.
 */
using UnityEngine;

public class LeagueSettingSceneUI : MonoBehaviour
{
    public  UILabel SeasonSelect;
    public UILabel Desc;
    public  UISprite Seasonbg;
    public UISprite Seasonbg2;
    /// <summary>
    /// Set once in Awake and read by Start, OnLevelSelect and OnProgressButton.
    /// </summary>
    LEAGUE_START_TYPE eType;
    public  UISprite[] SeasonType = new UISprite[5];      
    public  UILabel[] LevelMaxReward = new UILabel[5];
    LEAGUE_LEVEL level;

    private LeagueSetting_RewardGroup RewardGroup;
    private LeagueSetting_CompletePopup CompletePopup;
    public GameObject SeasonGroup;
    public GameObject OtherGroup;       

    private void Awake()
		{
        RewardGroup = GameObject.Find("RewardGroup").GetComponent<LeagueSetting_RewardGroup>();
        CompletePopup = GameObject.Find("CompletePopup").GetComponent<LeagueSetting_CompletePopup>();
        CompletePopup.OnExit();
			
        // For example, a total count of 3 looks up the type of league 4.
        eType = BLeagueStartTBL.GetLeagueType( LeagueManager.LeagueInfo.GetLeagueTotalCount() + 1);
        // Adds the enum's numeric value to a base id, so each start type reads a consecutive
        // string id.
        SeasonSelect.text = BCommonStringTBL.GetStringG( 1181328 + (uint)eType ); 
			
        if(eType == LEAGUE_START_TYPE.SEASON)
        {
            for(LEAGUE_LEVEL i = LEAGUE_LEVEL.eLL_EASY; i < LEAGUE_LEVEL.eLL_MAX; i++)
            {
                // Reads row i*5+5 for level i: easy uses id 5 and the next level uses id 10.
                // RewardGroup.Refresh and the complete popup also treat that row as the level's
                // maximum.
                BLeagueSeasonResult data =  BLeagueSeasonResultTBL.GetDataByID( ( ((int)i *  5) + 5)  );
            					int leagueReward = data.m_LeaguePoint;		
                LevelMaxReward[ (int)i ].text = leagueReward.ToString();
            }                
            OtherGroup.SetActive(false);
            Desc.text = BCommonStringTBL.GetStringG(1190002);
        }			
        else
        {
            SeasonGroup.SetActive(false);
            
            if(eType == LEAGUE_START_TYPE.ALLSTAR)
                Desc.text = BCommonStringTBL.GetStringG(1181317);
            else if(eType == LEAGUE_START_TYPE.POSTSEASON)
                Desc.text = BCommonStringTBL.GetStringG(7001226);
        }			
        // Selecting easy here gives level a default and refreshes RewardGroup before Start calls
        // its OnEnter.
        OnEasy();
		}
		
    public void Start()
    {       
        // Receives easy unless a level button was pressed between Awake and Start.
        RewardGroup.OnEnter(eType,level);
        
        int value =  LeagueManager.LeagueInfo.GetLeagueTotalCount();
        int Additional = 0;
        // With no league played yet, the backgrounds swap, the label moves to x = -336, and
        // Additional shifts the icon strip forward by one.
        if(value == 0)
        {
            Seasonbg.spriteName = "season_start01_over";
            Seasonbg2.spriteName = "season_start01_non";
            SeasonSelect.transform.localPosition = new Vector3(-336,SeasonSelect.transform.localPosition.y,SeasonSelect.transform.localPosition.z);
            Additional = 1;
        }
        if(value > 1)
        {
           value = 1;
        }
        for (int i = 0; i < 5; i++)
        {
            // With a count of 0 and Additional 1, the strip shows leagues 1 to 5. With a count of
            // 4 it shows leagues 4 to 8.
            LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount() + i + Additional);
            // Types not listed leave that icon's sprite unchanged.
            switch(type)
            { 
                case LEAGUE_START_TYPE.SEASON :
                      SeasonType[i].spriteName = "MLB_64x64";
                    break;
                case LEAGUE_START_TYPE.HRDEABY :
                      SeasonType[i].spriteName = "HRD16_64x64";
                    break;
                case LEAGUE_START_TYPE.ALLSTAR :
                      SeasonType[i].spriteName = "ASG16_64x64";
                    break;
                case LEAGUE_START_TYPE.POSTSEASON :
                      SeasonType[i].spriteName = "PS16_64x64";
                    break;               
            }
        }
    }
		
    public void OnEasy()
    {
        OnLevelSelect(LEAGUE_LEVEL.eLL_EASY);
    }
    public void OnNormal()
    {
        OnLevelSelect(LEAGUE_LEVEL.eLL_NORMAL);
    }
    public void OnHard()
    {
        OnLevelSelect(LEAGUE_LEVEL.eLL_HARD);
    }
    public void OnExtreme()
    {
        OnLevelSelect(LEAGUE_LEVEL.eLL_EXTREME);
    }
    public void OnMuyExtreme()
    {
        OnLevelSelect(LEAGUE_LEVEL.eLL_MUY_EXTREME);
    }
    void OnLevelSelect(LEAGUE_LEVEL _level)
    {
        // The stored level is used later by OnProgressButton and passed to CompletePopup.
        level = _level;
        RewardGroup.Refresh(_level,eType);
    }   

    public void OnProgressButton()
    {
        // For a season, the request is only sent when the user confirms in CompletePopup, whose
        // OnOk sends the same request.
        if(eType == LEAGUE_START_TYPE.SEASON)
        {
            CompletePopup.level = level;
            CompletePopup.OnEnter();            
        }            
        else
        {         
            // Sends the level, the current total count and the team table version.
            Singlton<LeagueManager>.I.m_NetMessage.REQ_LEAGUE_START(level,LeagueManager.LeagueInfo.GetLeagueTotalCount(),GlobalData.GetLevelManager().m_TBLManager.GetTeamTBLVersionManager().GetCurVersion());
            
            #region DB Clear
                // Local league data is cleared right after the request is written. Nothing here
                // waits for a reply.
                GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueScheduleDataDB.DeleteData();
                GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueTeamDataDB.DeleteData();
                GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.DeleteData();           
            #endregion

            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearAllTodayRecord();
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();

            // Written after the record clears and the stamina refill, so the reset values are what
            // gets saved.
            GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
            GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamDataDB.WriteData();

            // 시즌 변경시 홈런더비 데이터 삭제
            GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();
        }
    }

    public void OnHomeButton()
    {
        // The as-cast yields null if the registered game manager is of another type.
        LeagueSettingSceneManager gmMgr = GlobalData.GetGameManager() as LeagueSettingSceneManager;
        gmMgr.OnBackButton();
    }
}
