/*
 * Confirmation popup for starting a season league. Awake caches five labels under each of the five
 * reward items plus each item's point label, and hooks the OK button. Init shows the level name,
 * five point thresholds taken from consecutive result rows, the rewards for each threshold and the
 * season's maximum reward. OK sends the league start request using the level that
 * LeagueSettingSceneUI assigned before opening the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueSetting_CompletePopup : Mono_UI {
    public LEAGUE_LEVEL level;
    public  UILabel levellabel;
    public  UILabel _seasonreward;
    public ItemClass[] RewardItem = new ItemClass[5];
    /// <summary>
    /// Indexed as [reward item, line], read from children rewardInfo1 to rewardInfo5 of each item.
    /// </summary>
    private UILabel[,] RewardInfo = new UILabel[5,5];
    private UILabel[] Currentpoint = new UILabel[5];
    /// <summary>
    /// Point thresholds filled by setiingIndex. A value of -1 marks a missing row.
    /// </summary>
    private int[] point = new int[5];
    public UIButton OnOkBtn;
			
private void Awake()
		{
        LEAGUE_START_TYPE eType = BLeagueStartTBL.GetLeagueType( LeagueManager.LeagueInfo.GetLeagueTotalCount() + 1);
				
        for (int i = 0; i < 5; i++)
        {
            Transform tr = RewardItem[i].transform;
            for (int y = 0; y < 5; y++)
            {
                RewardInfo[i, y] = tr.Find("rewardInfo" + (y + 1).ToString()).GetComponent<UILabel>();
            }
        } 

        for (int i = 0; i < 5; i++)
        {
            Currentpoint[i] = RewardItem[i].transform.FindChild("Label").GetComponent<UILabel>();
        }

        OnOkBtn.ClickDelegate = OnOk; 
		}
		
		public override void Init ()
		{
        levellabel.text =Utility.GetLevelString(level);
        List<BLeagueSeasonPoint> poinInfo =  BLeagueSeasonPointTBL.GetData(level);        
        setiingIndex();
        for (int i = 0; i < RewardItem.Length;i++)
        {
            UpdateRewardInfo(i);
        }

        // Row level*5+5 is the last of the five rows that setiingIndex walks.
        BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByID( (((int)level * 5) + 5));
        int seasonReward = data.m_LeaguePoint;
        _seasonreward.text = string.Format( BCommonStringTBL.GetStringG(7000339),seasonReward.ToString());
		}

    private void setiingIndex()
    {
        // Starts at row level*5+1 and follows m_UID+1. For level 1 that reads ids 6, 7, 8, 9 and
        // 10. Once a row is missing, that slot and every later slot get -1.
        BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByID( ((int)level * 5) + 1);
        point[0] = data.m_LeaguePoint;

        for(int i = 1; i < point.Length; i++)
        {
            if(data != null)
            {
                data = BLeagueSeasonResultTBL.GetDataByID( (int)data.m_UID + 1 );
                if(data != null)
                    point[i] = data.m_LeaguePoint;
                else
                    point[i] = -1;
            }
            else
            {
                point[i] = -1;
            }
        }
    }

    public void OnOk()
    {
        // Count and table version are read at click time, not when the popup opened.
        int totalcount = LeagueManager.LeagueInfo.GetLeagueTotalCount();
        int teamTablVer = GlobalData.GetLevelManager().m_TBLManager.GetTeamTBLVersionManager().GetCurVersion();
        Singlton<LeagueManager>.I.m_NetMessage.REQ_LEAGUE_START(level,totalcount,teamTablVer);
    }

    void UpdateRewardInfo(int index)
    {
        // Finds the result row again from the point value that setiingIndex stored.
        BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByPoint(point[index]);

        Currentpoint[index].text =  data.m_LeaguePoint.ToString() + BCommonStringTBL.GetStringG(220641);
        ItemInfo iteminfo = BItemTBL.GetItem((uint)data.RewardItemID[0]);
        // The item widget shows the first reward and its count. The text lines below list all
        // five.
        RewardItem[index].Setting(iteminfo.UID,data.RewardItemCount[0]);
        RewardItem[index].gameObject.SetActive(true);

        for (int y = 0; y < 5; y++)
        {
            // An id of zero or less marks an empty slot, so its line is hidden.
            if (data.RewardItemID[y] <= 0)
            {
                RewardInfo[index, y].gameObject.SetActive(false);                
            }
            else
            {
                iteminfo = BItemTBL.GetItem((uint)data.RewardItemID[y]);
                RewardInfo[index, y].text = BCommonStringTBL.GetStringG(iteminfo.ItemNameIndex) + " x" + data.RewardItemCount[y].ToString();
                RewardInfo[index, y].gameObject.SetActive(true);
            }
        }
    }
}
