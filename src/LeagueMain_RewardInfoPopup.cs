/*
 * Shows the reward tiers for the player's league level. InitData reads five consecutive
 * season-result rows into point and puts the current-point label on the highest tier the player
 * has reached. Init then fills each tier's item labels and icon by looking up the result row for
 * that tier's point value.
 */
using UnityEngine;

public class LeagueMain_RewardInfoPopup : Mono_UI
{
	public UILabel Title;	

	public UILabel[,] RewardInfo = new UILabel[5, 5];

	public UILabel[] Currentpoint = new UILabel[5];
	public UITexture[] RewardIcon = new UITexture[5];
	public UILabel m_level;

	public UILabel[] MyPoint = new UILabel[5];

	int[] point = new int[5];

	bool m_bInit = false;
	
	void Awake()
	{
		Title = transform.Find("Title").GetComponent<UILabel>();

		for(int i=0; i< 5; i++)
		{
			Transform TableGO = transform.Find("RewardGroup" + (i + 1).ToString());

			for(int j=0; j< 5; j++)
			{
				RewardInfo[i, j] = TableGO.Find("rewardInfo" + (j + 1).ToString()).GetComponent<UILabel>();
			}
		}

		InitData();
	}
		
		void InitData()
		{
			LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();

			int level = (int)Level;

			m_level.text = Utility.GetLevelString(Level);

			// The first tier is row level*5+1, for example 11 at level 2. Each later tier is read
			// as UID+1, and once a row is missing, every later tier is set to -1.
			BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByID(level * 5+ 1);

			point[0] = data.m_LeaguePoint;

			for(int i=1; i<point.Length; i++)
			{
				if(data != null)
				{
					data = BLeagueSeasonResultTBL.GetDataByID((int)data.m_UID + 1);
					if(data != null)
					{
						point[i] = data.m_LeaguePoint;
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

			int Currentpoint = LeagueManager.LeagueInfo.GetLeaguePoint();

			for(int i=0; i<point.Length; i++)
			{
				if(i ==0)
				{
					// Tier 0 always shows the current points. For each later tier that is reached,
					// the label there is shown and the previous tier's label is hidden, so only
					// the highest reached tier keeps it.
					MyPoint[i].text = string.Format( BCommonStringTBL.GetStringG(7000706), (Currentpoint));
				}
				else if(Currentpoint >= point[i])
				{
					MyPoint[i].text = string.Format( BCommonStringTBL.GetStringG(7000706), (Currentpoint));

					if(MyPoint[i - 1].gameObject.activeSelf)
						MyPoint[i - 1].gameObject.SetActive(false);
				}
				else
				{
					MyPoint[i].gameObject.SetActive(false);
				}
			}
		}

	public override void Init()
	{
		if(m_bInit == false)
		{
			m_bInit = true;
		}

		for(int i=0; i<point.Length; i++)
		{
			UpdateRewardInfo(i);
		}
	}

	void UpdateRewardInfo(int index)
	{
		BLeagueSeasonResult data = BLeagueSeasonResultTBL.GetDataByPoint(point[index]);

		Currentpoint[index].text = point[index].ToString() + BCommonStringTBL.GetStringG(220641);

		for(int i=0; i<5; i++)
		{
			// An item ID of zero or below marks an empty slot, and its label is hidden. The first
			// slot's item also supplies the tier's icon.
			if(data.RewardItemID[i] <= 0)
			{
				RewardInfo[index, i].gameObject.SetActive(false);
				continue;
			}

			ItemInfo info = BItemTBL.GetItem((uint)data.RewardItemID[i]);

			if(i == 0)
			{
				RewardIcon[index].mainTexture = BItemTBL.GetItemIconTexture(info);
			}

			RewardInfo[index, i].text = BCommonStringTBL.GetStringG(info.ItemNameIndex) + " x" + data.RewardItemCount[i].ToString();
			RewardInfo[index, i].gameObject.SetActive(true);
		}
	}
}
