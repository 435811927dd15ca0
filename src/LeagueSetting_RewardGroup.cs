/*
 * Shows the reward preview for the chosen level and league type. OnEnter hides the point labels,
 * the middle toggle and the extra lines for non-season leagues and relabels the min/max strings.
 * Refresh reads three point thresholds for a season and selects the max toggle. The Min, Middle
 * and Max handlers pass UpdateRewardInfo either a point value (season) or a flag (all-star and
 * postseason, where 1 is the max case and 0 the min case). eType and level are shared state set by
 * both OnEnter and Refresh.
 */
using UnityEngine;

public class LeagueSetting_RewardGroup : Mono_UI
{ 
    private UITexture RewardIcon;
    private UIToggle MaxToggle;
    public UIToggle MiddleToggle;
    private LEAGUE_START_TYPE eType;
    LEAGUE_LEVEL level;
    /// <summary>
    /// Five reward lines, bound in Awake from children RewardInfo1 to RewardInfo5.
    /// </summary>
    private UILabel[] RewardInfo = new UILabel[5];
    
    public UILabel[] RewardPoint = new UILabel[3];    
    public UILabel[] minmaxstring = new UILabel[2];
    /// <summary>
    /// Season min, middle and max points, filled in Refresh and reused by the toggle handlers.
    /// </summary>
    private int[] Rewardvalue = new int[3];
			
private void Awake()
		{
        for (int i = 0; i < 5; i++)
        {
            RewardInfo[i] = transform.Find("RewardInfo" + (i + 1).ToString()).GetComponent<UILabel>();
        }
				
        RewardIcon = transform.Find("RewardIcon").GetComponent<UITexture>();
        MaxToggle = transform.Find("MaxToggle").GetComponent<UIToggle>();
		}
		
		public override void Init ()
		{			
		}
    public void OnEnter(LEAGUE_START_TYPE type,LEAGUE_LEVEL _level)
    {
        eType = type;
        level = _level;
				
        if(eType != LEAGUE_START_TYPE.SEASON)						// 시즌을 제외한 다른 경기에서는 Min,Mid,Max 버튼 비활성화
        {
            for( int i = 0 ; i < RewardPoint.Length; i++)
            {
                RewardPoint[i].gameObject.SetActive(false);
            }
				
            MiddleToggle.gameObject.SetActive(false);
            
            
            // Starts at 2 so the first two lines stay available for the base reward and the
            // win/lose reward.
            for( int i = 2 ; i < RewardInfo.Length; i++)
            {
                RewardInfo[i].gameObject.SetActive(false);
            }
            RewardInfo[0].fontSize = 16;
				
            if(eType == LEAGUE_START_TYPE.ALLSTAR)
            {
							minmaxstring[0].text = BCommonStringTBL.GetStringG(1009046);
							minmaxstring[1].text = BCommonStringTBL.GetStringG(1009045);
                // 올스타전 현재는 승리 패배에 상관없이 동일한 보상을 준다.	(시즌에 상관없이 )
                RewardInfo[1].fontSize = 16;
                // Moves the second line down 20 units and sets its z to 0.
                RewardInfo[1].transform.localPosition = new Vector3( RewardInfo[1].transform.localPosition.x , RewardInfo[1].transform.localPosition.y - 20 , 0 );
            }
            else if(eType == LEAGUE_START_TYPE.POSTSEASON)
            {
                minmaxstring[0].text = BCommonStringTBL.GetStringG(7001225);
                minmaxstring[1].text = BCommonStringTBL.GetStringG(220444);
                RewardInfo[1].gameObject.SetActive( false );
            }
        }
        OnEnter();
    }
		
		/// <summary>
		/// Updates the reward info.
		/// </summary>
		/// <param name="point">Point.</param>
		void UpdateRewardInfo(int point)
		{
			// What point means depends on eType: a season point value, or 1/0 for the max or min
			// case of the other types.
			if(eType == LEAGUE_START_TYPE.SEASON)
			{
				BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByPoint(point);
				
				// RewardInfo holds five labels, so this indexing relies on RewardItemID having at
				// most five entries.
				for (int y = 0; y < data.RewardItemID.Length; y++)
				{
					if (data.RewardItemID[y] <= 0)
					{
						RewardInfo[y].gameObject.SetActive(false);
					}
					else
					{
						ItemInfo iteminfo = BItemTBL.GetItem((uint)data.RewardItemID[y]);
						if (y == 0)
						{
							// The icon always comes from the first reward item.
							RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(iteminfo);
						}
						RewardInfo[y].text = BCommonStringTBL.GetStringG(iteminfo.ItemNameIndex) + " x" + data.RewardItemCount[y].ToString();
						RewardInfo[y].gameObject.SetActive(true);
					}
				}
				
			}
			else if(eType == LEAGUE_START_TYPE.ALLSTAR)
			{
				bool IsDefault = false;
				
				if(point == 1)
					IsDefault = true;
				
				string finstring = string.Empty;
				string finwinloseString = string.Empty;
				bool IsClassicStatus = false;
				// The type is looked up again from the next league number, not taken from eType.
				// IsClassicStatus is true whenever that next league is not a season.
				LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount() + 1);

                if(type != LEAGUE_START_TYPE.SEASON )
                {
                    IsClassicStatus = true;
                }

				AllStar_RewardInfo _data =  BAllStarGame_RewardTBL.GetAllStarReward( (int)level , IsDefault,IsClassicStatus);

				// If no reward row or item is found, the labels are set to empty strings.
				if(_data != null)
				{
					ItemInfo iteminfo = BItemTBL.GetItem((uint)_data.defaultreward);
					if(iteminfo != null)
					{
						RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(iteminfo);
						// For example, a default count of 100, win/lose gold of 50 and a level
						// count of 30 show 180 followed by string 220271.
						int value = _data.defaultrewardcount + _data.winloseRewardGold + _data.levelrewardcount;						
						finstring = value.ToString() + " " + BCommonStringTBL.GetStringG( 220271 );						
					}

					iteminfo = BItemTBL.GetItem((uint)_data.winloseRewardItem);
					if(iteminfo != null)
					{
						finwinloseString = BCommonStringTBL.GetStringG(iteminfo.ItemNameIndex) + " x" + _data.winloseRewardItemCount;
					}
				}

				

				RewardInfo[0].text = finstring;
				RewardInfo[1].text = finwinloseString;
			}
			else if(eType == LEAGUE_START_TYPE.POSTSEASON)
			{
				BPostSeasonResultRewardInfo data;
				
				// 1 selects the world series win row. Any other value selects the world series
				// row.
				if(point == 1)
					data = BLeaguePostSeasonResultTBL.GetData(LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN, level );
				else
					data = BLeaguePostSeasonResultTBL.GetData(LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES, level );
				
				ItemInfo iteminfo = BItemTBL.GetItem(data.RewardItem);
				
				RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(iteminfo);
				
				RewardInfo[0].text =  BCommonStringTBL.GetStringG(iteminfo.ItemNameIndex) + " x" +  data.RewardValue.ToString(); 
			}
		}
		
		public void Refresh(LEAGUE_LEVEL _level, LEAGUE_START_TYPE type)
		{
			level = _level;
			eType = type;

            // Reads rows level*5+1, +3 and +5. For level 2 these are ids 11, 13 and 15.
            if(eType == LEAGUE_START_TYPE.SEASON)
			{
				int Level = (int)level;
					
				BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByID( Level * 5 + 1 );				
				Rewardvalue[0] = data.m_LeaguePoint;						
				
				data = BLeagueSeasonResultTBL.GetDataByID( Level * 5  + 3 );
				Rewardvalue[1] = data.m_LeaguePoint;
				
				data = BLeagueSeasonResultTBL.GetDataByID( Level * 5 + 5 );
				Rewardvalue[2] = data.m_LeaguePoint;
				
				for(int i = 0; i <3; i++)
				{
					RewardPoint[i].text = Rewardvalue[i].ToString();
				}
				
				// The max toggle is selected and the max reward is shown each time the level
				// changes.
				MaxToggle.value = true;
				UpdateRewardInfo( Rewardvalue[2] );
			}
			else
			{
				MaxToggle.value = true;
				// For non-season types, 1 shows the max or winning case.
				UpdateRewardInfo(1);
			}
		}
		
		public void OnMinLevel()
		{
			if(eType == LEAGUE_START_TYPE.SEASON)
			{
				UpdateRewardInfo(Rewardvalue[0]);
			}
			else
			{
				UpdateRewardInfo(0);
			}
		}
		
		public void OnMaxLevel()
		{
			if(eType == LEAGUE_START_TYPE.SEASON)
			{			
				UpdateRewardInfo(Rewardvalue[2]);
			}
			else
			{
				UpdateRewardInfo(1);
			}
		}
		
		public void OnMiddleLevel()
		{
			// Always passes Rewardvalue[1]. For non-season types the middle toggle is hidden in
			// OnEnter.
			UpdateRewardInfo(Rewardvalue[1]);
		}
}
