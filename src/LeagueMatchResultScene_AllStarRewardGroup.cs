/*
 * Fills the all-star match result panel. On entry it shows the panel and refreshes the today-MVP
 * popup. It then sets the round title from the league type and fills the reward rows. SetReward
 * works out whether the player's side won by comparing the home and away scores against which
 * league was home. It then looks up a reward row by league level, result and all-star flag and
 * writes each reward plus a gold total. OnBackBtn picks the next scene from the same league type.
 */
using UnityEngine;


public class LeagueMatchResultScene_AllStarRewardGroup : MonoBehaviour
{
    public UILabel round;
    /// <summary>
    /// Created lazily by SetTodayMVPInfo on the first entry and kept for later entries, so one
    /// popup instance serves every visit to this group.
    /// </summary>
    private AllStarMvpPopup m_MVPPopup;

    public void OnEnter()
    {
        gameObject.SetActive(true);
        round.text = Utility.GetLeagueString(-1);

        // mvp
        SetTodayMVPInfo();

        // The league type is derived from the total league count. ALLSTAR picks one title string
        // and every other type picks the other, replacing the text set at the top of this method.
        LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());

        if (type == LEAGUE_START_TYPE.ALLSTAR)
        {
            round.text = BCommonStringTBL.GetStringG(1181301);
        }
        else
        {
            round.text = BCommonStringTBL.GetStringG(1181302);
        }

        SetReward();
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Rows are indexed by role: 0 participation, 1 win or loss, 2 squad, 3 total, 4 all-star MVP.
    /// </summary>
    public UILabel[] RewardGold = new UILabel[4];
    public UILabel[] RewardItem = new UILabel[4];

    void SetReward()
    {
        TEAM_LEAGUE myLeague = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

        AISimulationManager aiBaseShiml = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // Every branch below overwrites this. Equal scores fall into the else branch and are
        // handled as an away win.
        bool isWin = true;

        // The winner is found from the score, then mapped to the player's league. For example,
        // home 5 and away 3 with bALHome false (AL away) and the player in AL gives a loss.
        if (aiBaseShiml.m_Team[(int)TEAM.HOME].m_Score > aiBaseShiml.m_Team[(int)TEAM.AWAY].m_Score)
        {
            if (Singlton<AllStarManager>.I.bALHome)
            {
                if (myLeague == TEAM_LEAGUE.AL) isWin = true;
                else isWin = false;
            }
            else
            {
                if (myLeague == TEAM_LEAGUE.AL) isWin = false;
                else isWin = true;
            }
        }
        else
        {
            if (Singlton<AllStarManager>.I.bALHome)
            {
                if (myLeague == TEAM_LEAGUE.AL) isWin = false;
                else isWin = true;
            }
            else
            {
                if (myLeague == TEAM_LEAGUE.AL) isWin = true;
                else isWin = false;
            }
        }

        // Any type other than SEASON counts as all-star here, which is broader than the
        // ALLSTAR-only check in OnEnter.
        bool isAllstar = false;
        if (BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount()) != LEAGUE_START_TYPE.SEASON)
        {
            isAllstar = true;
        }

        // The reward row is keyed by league level, the result computed above and the all-star
        // flag. Every label below reads from it.
        AllStar_RewardInfo rewardInfo = BAllStarGame_RewardTBL.GetAllStarReward((int)LeagueManager.LeagueInfo.GetLeagueLevel(), isWin, isAllstar);

        // 획득 보상 set

        ItemInfo item = BItemTBL.GetItem((uint)rewardInfo.winloseRewardItem);

        // 출전 보상
        RewardGold[0].text = rewardInfo.defaultrewardcount.ToString() + BCommonStringTBL.GetStringG(220271);
        RewardItem[0].text = string.Empty;

        // 승리 보상
        RewardGold[1].text = rewardInfo.winloseRewardGold.ToString() + BCommonStringTBL.GetStringG(220271);
        if (item != null)
            RewardItem[1].text = BCommonStringTBL.GetStringG(item.ItemNameIndex) + " x" + rewardInfo.winloseRewardItemCount.ToString();
        else
            RewardItem[1].text = string.Empty;


        // 선수단 보상
        RewardGold[2].text = rewardInfo.levelrewardcount.ToString() + BCommonStringTBL.GetStringG(220271);
        RewardItem[2].text = string.Empty;


        // Allstar Mvp
        RewardGold[4].text = string.Empty;
        RewardItem[4].text = string.Empty;

        // This stays 0 unless the MVP check passes, so the total only includes the MVP reward when
        // it is shown. For example, participation 100, win 200, squad 50 and MVP 30 give a total
        // of 380.
        int mvpRewdGold = 0;

        PlayerCard mvpPlayercard = LeagueManager.LeagueInfo.GetLeagueMvp().GetMatchMvp();
        // A card ID of 0 or less means no MVP card. CheckMyMvp must return exactly 1 for the MVP
        // row to be filled.
        if (0 < mvpPlayercard.GetCardID() && AllStarManager.CheckMyMvp(mvpPlayercard.GetCardID()) == 1)
        {
            mvpRewdGold = rewardInfo.AllstarMvpReward;
            RewardGold[4].text = mvpRewdGold.ToString() + " " + BCommonStringTBL.GetStringG(220271);
            RewardItem[4].text = string.Empty;
        }

        // 합계
        RewardGold[3].text = (mvpRewdGold + rewardInfo.defaultrewardcount + rewardInfo.winloseRewardGold + rewardInfo.levelrewardcount).ToString() + BCommonStringTBL.GetStringG(220271);

        // The total row repeats the win/loss item, since that is the only item reward set here.
        if (item != null)
            RewardItem[3].text = BCommonStringTBL.GetStringG(item.ItemNameIndex) + " x" + rewardInfo.winloseRewardItemCount.ToString();
        else
            RewardItem[3].text = string.Empty;
    }

    void SetTodayMVPInfo()
    {
        // Built from the prefab only once. OnExit runs right after creation, and later entries
        // only refresh the data.
        if (m_MVPPopup == null)
        {
            m_MVPPopup = ICreate.Create<AllStarMvpPopup>("Anchor", "UI/MLB/AllStarMVPPopup");
            m_MVPPopup.OnExit();
        }

        m_MVPPopup.SetTodayMVPInfo();
    }

    public void OnBackBtn()
    {
        LeagueMatchResultSceneManager manager = GlobalData.GetGameManager() as LeagueMatchResultSceneManager;

        LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());

        // For an all-star league the main, result and match result scenes are deleted before the
        // intro scene is pushed. Other types push the main scene without deleting anything.
        if (type == LEAGUE_START_TYPE.ALLSTAR)
        {
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueMainScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueResultScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueMatchResultScene);
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueIntroScene, false);
        }
        else
        {
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, false);
        }
    }
}
