///<summary>
///  리그 경기종료후 보상내용표시 넉넉하게 10개줄있음
///</summary>
public class LeagueMatchResult_RewardDetailPopup : Mono_UI
{
    /// <summary>
    /// Heading over the point column. In the postseason it is hidden along with every RewardPoint
    /// label.
    /// </summary>
    public UnityEngine.GameObject RewardPointTitle;

    /// <summary>
    /// Gold column with one label per row. Rows are 0 base, 1 win, 2 per-hand pay, 3 level, 4
    /// league type percent, 5 VIP, 6 total, 7 match MVP, 8 monthly MVP and 9 career. The array must
    /// hold at least ten labels.
    /// </summary>
    public UILabel[] RewardGold = new UILabel[10]; //골드

    /// <summary>
    /// Point column on the same rows as RewardGold. Only rows 0, 1, 3 and the total in row 6 carry
    /// points; the other rows are set to an empty string.
    /// </summary>
    public UILabel[] RewardPoint = new UILabel[10]; //포인트


    public override void Init()
    {
    }

    /// <summary>
    /// Fills every row from the BLeagueSeasonPointTBL entry for the current league level and match
    /// type. The current game manager must be a LeagueMatchResultSceneManager, because bMyteamWin
    /// is read from it. Per-hand gold is handplaycount times HandPlayReward, so 3 hands at 50 gives
    /// 150.
    /// </summary>
    public void SetData(int handplaycount)
    {
        // The point labels are only hidden here; the code below still writes their text.
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            for (int index = 0; index < RewardPoint.Length; ++index)
            {
                RewardPoint[index].gameObject.SetActive(false);
            }
            RewardPointTitle.SetActive(false);
        }

        BLeagueSeasonPoint data = BLeagueSeasonPointTBL.GetData(LeagueManager.LeagueInfo.GetLeagueLevel(),
            LeagueManager.LeagueInfo.GetMatchInfo().m_LeaugeMatchType);
        LeagueMatchResultSceneManager result = GlobalData.GetGameManager() as LeagueMatchResultSceneManager;
        int handrewardgold = handplaycount * data.HandPlayReward;

        RewardGold[0].text = data.Reward + " " + BCommonStringTBL.GetStringG(220271); //기본보상
        RewardPoint[0].text = data.DefaultPoint + " " + BCommonStringTBL.GetStringG(220506); //기본포인트
        // A loss writes 0 into the win row instead of leaving the row's earlier text.
        if (result.bMyteamWin)
        {
            RewardGold[1].text = data.WinReward + " " + BCommonStringTBL.GetStringG(220271); //승리팀보상
            RewardPoint[1].text = data.winPoint + " " + BCommonStringTBL.GetStringG(220506); //승리팀보상
        }
        else
        {
            RewardGold[1].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
            RewardPoint[1].text = "0" + " " + BCommonStringTBL.GetStringG(220506);
        }
        RewardGold[2].text = handrewardgold + " " + BCommonStringTBL.GetStringG(220271); //게임수당
        RewardPoint[2].text = string.Empty;
        RewardGold[3].text = data.LevelReward + " " + BCommonStringTBL.GetStringG(220271); //레벨보상
        RewardPoint[3].text = data.LevelPoint + " " + BCommonStringTBL.GetStringG(220506); //레벨보상
        RewardGold[4].text = "+" + data.TypeRewardPercent + " %"; //리그 타입 보너스
        RewardPoint[4].text = string.Empty;
        // The VIP bonus table is indexed by the player's VIP grade, and the same entry is added
        // again in the total.
        VipInfo vipinfo = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_LEAGUE_ADD_MATCH_REWARD);
        RewardGold[5].text =
            vipinfo.value[(int) GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade] + " " +
            BCommonStringTBL.GetStringG(220271); //VIP
        RewardPoint[5].text = string.Empty;
        // Match MVP gold counts only when the MVP card belongs to the player's team. mvpReward
        // carries it into the total in row 6.
        PlayerCard mvpcard = LeagueManager.LeagueInfo.GetLeagueMvp().GetMatchMvp();
        int mvpReward = 0;
        if (mvpcard.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            mvpReward = data.MatchMvpReward;
            RewardGold[7].text = data.MatchMvpReward + " " + BCommonStringTBL.GetStringG(220271); //경기 MVP
            RewardPoint[7].text = string.Empty;
        }
        else
        {
            RewardGold[7].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
            RewardPoint[7].text = string.Empty;
        }

        // Monthly MVP gold is possible only in the regular season, and only on the last round of a
        // month.
        if (!LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            byte currentRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
            // Looks up the schedule one before the total round count. The subtraction is cast back
            // to byte, so a round count of 0 becomes 255.
            DailyScheduleInfo schedule =
                LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule((byte) (currentRound - (byte) 1));


            if (schedule.IsMonthlyLastRound()) //월간 MVP
            {
                MonthlyMvpPlayer monthlymvpcard = LeagueManager.LeagueInfo.GetLeagueMvp().GetMonthlyMvp(schedule.m_Month);
                // GetMonthlyMvp may return null, which shows 0 like a month MVP from another team.
                if (monthlymvpcard != null &&
                    monthlymvpcard.GetTeamUID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                {
                    mvpReward += data.MonthMvpReward;
                    RewardGold[8].text = data.MonthMvpReward + " " + BCommonStringTBL.GetStringG(220271); //월간 MVP
                    RewardPoint[8].text = string.Empty;
                }
                else
                {
                    RewardGold[8].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
                    RewardPoint[8].text = string.Empty;
                }
            }
            else
            {
                RewardGold[8].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
                RewardPoint[8].text = string.Empty;
            }
        }
        else
        {
            RewardGold[8].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
            RewardPoint[8].text = string.Empty;
        }

        // Career gold is read only when the manager reports class type 20; any other manager
        // leaves it at 0.
        MonoBehaviourExtend manager = GlobalData.GetGameManager();

        int CareerReward = 0;
        if (manager.GetClassType() == 20)
        {
            CareerReward = (manager as LeagueMatchResultSceneManager).careerpoint;
        }
        if (CareerReward > 0)
        {
            RewardGold[9].text = CareerReward + " " + BCommonStringTBL.GetStringG(220271);
        }
        else
        {
            RewardGold[9].text = "0" + " " + BCommonStringTBL.GetStringG(220271);
        }
        RewardPoint[9].text = string.Empty;

        // Example of a win: base 100 + win 50 + hands 150 + level 20 = 320, and 320 × 110 / 100 =
        // 352. Adding MVP 30, career 0 and VIP 10 gives 392. Row 4 shows the same percent as "+110
        // %".
        if (result.bMyteamWin)
        {
            // The sum is multiplied by TypeRewardPercent before dividing by 100, so a percent below
            // 100 is not lost to integer division. MVP, career and VIP gold are added after the
            // multiplier.
            RewardGold[6].text =
                (((data.Reward + data.WinReward + handrewardgold + data.LevelReward)*data.TypeRewardPercent/100 +
                  mvpReward + CareerReward +
                  vipinfo.value[(int) GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade]) + " " +
                 BCommonStringTBL.GetStringG(220271)); //TotalReward
            // Points take no percent multiplier. A win adds DefaultPoint, winPoint and LevelPoint,
            // while a loss below drops winPoint.
            RewardPoint[6].text = (data.DefaultPoint + data.winPoint + data.LevelPoint) + " " +
                                  BCommonStringTBL.GetStringG(220506);
        }
        else
        {
            // On a loss, win gold is left out; career gold is added after the multiplier, as in the
            // win branch.
            RewardGold[6].text =
                ((((data.Reward + handrewardgold + data.LevelReward)*data.TypeRewardPercent/100 +
                   mvpReward + CareerReward +
                   vipinfo.value[(int) GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade]) + " " +
                  BCommonStringTBL.GetStringG(220271)));
            RewardPoint[6].text = (data.DefaultPoint + data.LevelPoint) + " " + BCommonStringTBL.GetStringG(220506);
        }
    }
}
