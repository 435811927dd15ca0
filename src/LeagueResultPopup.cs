/*
 * Shows the season result popup with five reward tiers for the current league level. Awake caches
 * each tier's labels under its RewardItem board. Init reads up to five consecutive season-result
 * rows starting at level*5+1 and keeps their point thresholds. It then fills each tier's rewards
 * through UpdateRewardInfo and marks the highest tier the player's points have reached. RewardItem
 * needs five entries assigned before Awake runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueResultPopup : Mono_UI
{

    public UILabel levellabel;
    public ItemClass[] RewardItem = new ItemClass[5];
    /// <summary>
    /// Indexed as [tier, reward slot], with slots taken from the children rewardInfo1 to
    /// rewardInfo5 of each tier's board.
    /// </summary>
    private UILabel[,] RewardInfo = new UILabel[5, 5];
    private UILabel[] Currentpoint = new UILabel[5];
    private UILabel[] mypoint = new UILabel[5];
    private int[] point = new int[5];

    void Awake()
    {
        LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType( LeagueManager.LeagueInfo.GetLeagueTotalCount() + 1  );
		
        for (int  i= 0; i < 5; i++)
        {
            Transform board = RewardItem[i].transform;
			
            for (int j = 0; j < 5; j++)
            {
                RewardInfo[i, j] = board.Find("rewardInfo" + ( j+1).ToString()).GetComponent<UILabel>();
            }
        }
        for (int i = 0; i < 5; i++)
        {
            Currentpoint[i] = RewardItem[i].transform.FindChild("Label").GetComponent<UILabel>();
            mypoint[i] = RewardItem[i].transform.FindChild("pointLabel").GetComponent<UILabel>();
        }
    }

    public override void Init()
    {
        levellabel.text = GetLevelString( LeagueManager.LeagueInfo.GetLeagueLevel() ); 
        List<BLeagueSeasonPoint> list = BLeagueSeasonPointTBL.GetData( LeagueManager.LeagueInfo.GetLeagueLevel() );

        LEAGUE_LEVEL level = LeagueManager.LeagueInfo.GetLeagueLevel();
        int idx = (int)level;

        // Example: a level with integer value 2 starts at ID 11, so the tiers come from rows 11 to
        // 15.
        BLeagueSeasonResult result = BLeagueSeasonResultTBL.GetDataByID( idx * 5 + 1 );// 1 ~ 5, 6 ~ 10, 11 ~ 15, 16 ~ 20

        point[0] = result.m_LeaguePoint;

        for (int i = 1; i < point.Length; i++)
        {
            if (result != null)
            {
                // Each next tier is the row whose UID is one higher. Once a row is missing, that
                // tier and every later one get -1.
                result = BLeagueSeasonResultTBL.GetDataByID((int)result.m_UID + 1);

                if (result != null)
                {
                    point[i] = result.m_LeaguePoint;
                }
                else
                {
                    point[i] = -1;
                }
            }
            else
            {
                point[i] = -1;
            }
        }

        for (int i = 0; i < point.Length; i++)
        {
            UpdateRewardInfo(i);
        }

        int playerpoint = LeagueManager.LeagueInfo.GetLeaguePoint();

        // Tier 0 is always marked, and each later tier that is reached hides the previous tier's
        // mark. Example: with thresholds 0, 100, 200, 300, 400 and 250 points, only tier 2 stays
        // marked.
        for (int i = 0; i < point.Length; i++)
        {
            if (i == 0)
            {
                mypoint[i].text = BCommonStringTBL.GetStringG(7000707); //달성
            }
            else if (playerpoint >= point[i])
            {
                mypoint[i].text = BCommonStringTBL.GetStringG(7000707); //달성
                if (mypoint[i - 1].gameObject.activeSelf)
                {
                    mypoint[i - 1].gameObject.SetActive(false);

                }
            }
            else
            {
                mypoint[i].gameObject.SetActive(false);
            }
        }
    }
   

    private void UpdateRewardInfo(int index)
    {
        // Rewards are looked up again by point value rather than by the row UID used in Init.
        BLeagueSeasonResult result = BLeagueSeasonResultTBL.GetDataByPoint(point[index]);

        // The threshold number is followed by a suffix string from the string table.
        Currentpoint[index].text = point[index].ToString() + BCommonStringTBL.GetStringG(220641);

        for (int i = 0; i < 5; i++)
        {
            // A reward ID of zero or less marks an empty slot, and its label is hidden.
            if (result.RewardItemID[i] <= 0)
            {
               
                RewardInfo[index, i].gameObject.SetActive(false);
            }
            else
            {
                ItemInfo item = BItemTBL.GetItem((uint)result.RewardItemID[i]);

                // Only slot 0 sets the tier's item icon. If slot 0 is empty, the RewardItem keeps
                // its current state.
                if (i == 0)
                {
                    RewardItem[index].Setting(item.UID, result.RewardItemCount[i]);
                    RewardItem[index].gameObject.SetActive(true);
                }

                RewardInfo[index, i].text = BCommonStringTBL.GetStringG(item.ItemNameIndex) + " x" + result.RewardItemCount[i].ToString();
                RewardInfo[index, i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Maps each league level to a string-table entry; levels not listed give an empty string.
    /// </summary>
    private string GetLevelString(LEAGUE_LEVEL level)
    {
        switch (level)
        {
            case LEAGUE_LEVEL.eLL_EASY:
                return BCommonStringTBL.GetStringG(1181119);
            case LEAGUE_LEVEL.eLL_NORMAL:
                return BCommonStringTBL.GetStringG(7001048);
            case LEAGUE_LEVEL.eLL_HARD:
                return BCommonStringTBL.GetStringG(7001049);
            case LEAGUE_LEVEL.eLL_EXTREME:
                return BCommonStringTBL.GetStringG(1181121);
            case LEAGUE_LEVEL.eLL_MUY_EXTREME:
                return BCommonStringTBL.GetStringG(1181122);
            default:
                return string.Empty;
        }
    }

    private int getRewadIndex()
    {
        return 1;
    }
}
