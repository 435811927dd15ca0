/*
 * Drives a paged reward screen: a six-slot gauge showing five table entries per page, reward and
 * top-five ranking panels for the selected entry, a points list, two popups and a countdown label.
 * Initialize(true) must run first, because every other method reads the scene objects it caches by
 * name. Page, slot, entry index, the player's points and the player's own page and slot all live
 * on the scene manager. Click handlers change them and call CheckRankData, which either asks the
 * manager for that page's data or redraws the panels from the LeagueWeekRecordRankSinglton store.
 * Update counts down a remaining-time value held in shared game storage.
 */
using UnityEngine;

public class LeagueWeekRecordRankScenedUI :MonoBehaviour
{
    private LeagueWeekRecordRankSceneManager m_Manager = null;

	private UISlider m_RewardGage = null;
	/// <summary>
	/// Indexed by on-screen slot 0 to 5, matching the scene objects Focus_0 to Focus_5 that
	/// Initialize looks up.
	/// </summary>
	private GameObject[] m_RewardGageFocus = new GameObject[6];

	private GameObject m_RewardArrowLeft = null;
	private GameObject m_RewardArrowRight = null;
	private GameObject m_MyScore = null;

	private GameObject m_RewardGroup = null;
	private GameObject m_RankGroup = null;
	private GameObject m_RankInfo = null;

	private GameObject m_RankInfoPopUp = null;
	private GameObject m_RewardInfoPopUp = null;

	private UILabel m_RemainTimeObj = null;

	/// <summary>
	/// Set to true together with m_PosLimitPoint whenever SetSliderBar records points that carry
	/// past the last slot of a page.
	/// </summary>
	private bool m_PosLimitFlag = false;
	/// <summary>
	/// Points carried from the last slot of one page to the next page. SetSliderBar writes it while
	/// drawing one page and reads it when the following page is drawn, so its value depends on
	/// which page was shown before.
	/// </summary>
	private int m_PosLimitPoint = 0;

	/// <summary>
	/// Last countdown value drawn; Update compares its Seconds part to decide whether the label
	/// needs rewriting.
	/// </summary>
	private System.TimeSpan m_RemainTime;

	/// <summary>
	/// With nFirst true, caches every named scene object and hides the focus slots and both popups;
	/// GameObject.Find returns null for missing objects, so each named object must exist or the
	/// next call on it throws. The gauge lookup, its reset to 0 and the points list rebuild run on
	/// every call.
	/// </summary>
	public void Initialize(bool nFirst)
	{
		if(true == nFirst)
		{
			m_Manager = (LeagueWeekRecordRankSceneManager)GlobalData.GetGameManager();

			for (int i = 0; i < 6; ++i) 
			{
				m_RewardGageFocus [i] = GameObject.Find ("Focus_" + i);
				m_RewardGageFocus [i].gameObject.SetActive (false);
			}

			m_RewardArrowLeft = GameObject.Find ("LeftBtn");
			m_RewardArrowRight = GameObject.Find ("RightBtn");
			m_MyScore = GameObject.Find ("MyScore");

			m_RewardGroup = GameObject.Find ("RewardGroup");
			m_RankGroup = GameObject.Find ("RankGroup");
			m_RankInfo = GameObject.Find ("RankInfo");
			m_RankInfoPopUp = GameObject.Find ("RankInfoPopUp");
			m_RankInfoPopUp.SetActive (false);
			m_RewardInfoPopUp = GameObject.Find ("RewardInfoPopUp");
			m_RewardInfoPopUp.SetActive (false);

			m_RemainTimeObj = GameObject.Find ("RemainTime").GetComponent<UILabel> ();

			GameObject.Find ("InfoLabel").GetComponent<UILabel> ().text = string.Empty;
		}
        
		m_RewardGage = GameObject.Find ("RewardGage").GetComponent<UISlider> ();
		m_RewardGage.value = 0;

		RankInfo ();
	}

	/// <summary>
	/// Each frame, subtracts RealTime.deltaTime from the shared remaining seconds while they are
	/// above zero. Once they reach zero or below, the label is set to 0, 0, 0 on every frame.
	/// </summary>
	void Update()
	{
		if (m_RemainTimeObj != null) 
		{
			if(0f < GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime)
			{
				System.TimeSpan ts = System.TimeSpan.FromSeconds(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime);
				// Rewrites the label only when the seconds part changes, about once per second,
				// even though the label shows only days, hours and minutes. For example, 90061
				// seconds gives 1 day, 1 hour, 1 minute.
				if(m_RemainTime.Seconds != ts.Seconds)
				{
					SetRemainTime(ts.Days, ts.Hours, ts.Minutes);
					m_RemainTime = ts;
				}
				GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueWeekRecorRankRemainTime -= RealTime.deltaTime;
			}
			else
			{
				SetRemainTime(0,0,0);
			}
		}
	}

	/// <summary>
	/// Fills the countdown label through a format string from BCommonStringTBL that takes three
	/// arguments: days, hours and minutes.
	/// </summary>
	public void SetRemainTime(int nDays, int nHours, int nMinutes)
	{
		if (m_RemainTimeObj != null) 
		{
			string str = string.Format (BCommonStringTBL.GetStringG (1181107u), nDays, nHours, nMinutes);
			m_RemainTimeObj.text = str;
		}
	}

	/// <summary>
	/// Redraws the six gauge slots for the manager's current page. Slot i maps to table entry
	/// page*5+i, so adjacent pages share one entry: on page 1, slots 0 to 5 show entries 5 to 10,
	/// and entry 5 is also slot 5 on page 0. Each slot's markers are cleared first and then set by
	/// comparing this page with the player's own page.
	/// </summary>
	public void SetPageSlot()
	{
		uint idx = 0;
		int pointValue = 0;
		AchievementRewardInfo data = null;

		m_RewardArrowLeft.SetActive (true);
		m_RewardArrowRight.SetActive (true);

		// The arrows are tested with else-if. When the page is at or below 0, only the left arrow
		// is hidden.
		if(m_Manager.m_Page <= 0)
		{
			m_RewardArrowLeft.SetActive(false);
		}
		else if(m_Manager.m_Page >= m_Manager.m_PageMax)
		{
			m_RewardArrowRight.SetActive(false);
		}

		m_MyScore.SetActive (true);

		for (int i = 0; i < 6; ++i) 
		{
			m_RewardGageFocus [i].SetActive (true);
			m_RewardGageFocus [i].transform.Find ("BackGround").gameObject.SetActive (false);
			m_RewardGageFocus [i].transform.Find ("Lock").gameObject.SetActive (false);
			m_RewardGageFocus [i].transform.Find ("Clear").gameObject.SetActive (false);
			m_RewardGageFocus [i].transform.Find ("Present").gameObject.SetActive (false);

			// Computed here so it can also index the singleton's m_Rank array below.
			idx = (uint)((m_Manager.m_Page * 5) + (i));
			data = BAchievement_RewardTBL.GetData (idx);
			if(null != data)
			{
				m_RewardGageFocus[i].transform.Find ("GoalScore").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(data._NameStringID), data._limit.ToString("#,##0"));
				pointValue = data._limit;
			}
			else
			{
				// With no table entry, the slot shows a fixed string and its threshold counts as
				// 0.
				m_RewardGageFocus[i].transform.Find ("GoalScore").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181110u);
				pointValue = 0;
			}

			// Only the selected slot gets its background, and that is also when the score caption
			// and the player's formatted points are written.
			if(i == m_Manager.m_Slot)
			{
				m_RewardGageFocus [i].transform.Find ("BackGround").gameObject.SetActive (true);
				m_MyScore.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181109u);
				m_MyScore.transform.Find("Score").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(1181069u), m_Manager.m_Point.ToString("#,##0"));
			}

			// On a page before the player's own, every slot is drawn as cleared. Reward state 1
			// adds the Present marker, and the last slot fills the gauge and hides the score
			// marker.
			if(m_Manager.m_Page < m_Manager.m_MyPage)
			{
				m_RewardGageFocus[i].transform.Find ("Clear").gameObject.SetActive (true);
				if(1 == Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[(int)idx].m_RewardState)
				{
					m_RewardGageFocus[i].transform.Find ("Present").gameObject.SetActive (true);
				}

				if(5 == i)
				{
					SetSliderBar(eWeekRank.SLIDER_FULL);
					m_MyScore.SetActive(false);
				}
			}
			else if(m_Manager.m_Page == m_Manager.m_MyPage)
			{
				// On the player's own page, each slot locks or clears by comparing the player's
				// points with its threshold. For example, 1200 points against 1500 locks, and
				// against 1000 clears.
				if(m_Manager.m_Point < pointValue)
				{
					m_RewardGageFocus[i].transform.Find ("Lock").gameObject.SetActive (true);
				}
				else
				{
					m_RewardGageFocus[i].transform.Find ("Clear").gameObject.SetActive (true);
					if(1 == Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[(int)idx].m_RewardState)
					{
						m_RewardGageFocus[i].transform.Find ("Present").gameObject.SetActive (true);
					}
				}

				// Only the slot matching the player's own slot places the gauge fill and score
				// marker, using that slot's threshold as the next target.
				if(i == m_Manager.m_MySlot)
				{
					SetSliderBar(eWeekRank.NONE, pointValue);
				}
			}
			else if(m_Manager.m_Page > m_Manager.m_MyPage)
			{
				m_RewardGageFocus[i].transform.Find ("Lock").gameObject.SetActive (true);
		
				if(5 == i)
				{
					// On the page right after the player's own, points carried over from the
					// previous page draw a partial fill through the limit path of SetSliderBar.
					// Otherwise the gauge is empty and the score marker is hidden.
					if(0 < m_PosLimitPoint && m_Manager.m_Page - 1 == m_Manager.m_MyPage)
					{
						SetSliderBar(eWeekRank.NONE, pointValue, true);
					}
					else
					{
						SetSliderBar(eWeekRank.SLIDER_ZERO);
						m_MyScore.SetActive(false);
					}
				}
			}
        
			// Slot 0 on page 0 is left without lock, clear or present markers. The click handlers
			// never select it either.
			if(0 >= m_Manager.m_Page && 0 == i)
			{
				m_RewardGageFocus [i].transform.Find ("Lock").gameObject.SetActive (false);
				m_RewardGageFocus [i].transform.Find ("Clear").gameObject.SetActive (false);
				m_RewardGageFocus [i].transform.Find ("Present").gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Sets the gauge value and the x position of the score marker. SLIDER_FULL and SLIDER_ZERO
	/// write the enum's integer value directly. Any other value computes a fill from the player's
	/// points between the previous slot's threshold and nNextRewardPoint. Each whole slot adds
	/// 0.179 to the value, and the first segment is 0.284 on page 0 or 0.104 on later pages.
	/// </summary>
	public void SetSliderBar(eWeekRank nVal, int nNextRewardPoint = 0, bool nLimit = false)
	{
		float startVal = 0.0f;
		float firstVal = 0.179f;
		float totalVal = 0.0f;
		float goalVal1 = 0.0f;
		float goalVal2 = 0.0f;
		float moveVal = 0.0f;

		uint idx = 0;
		float hightVal = 0.895f;
		
		m_RewardGage.value = 0;
		if(eWeekRank.SLIDER_FULL == nVal || eWeekRank.SLIDER_ZERO == nVal)
		{
			m_RewardGage.value = (int)nVal; 
		}
		else
		{
			AchievementRewardInfo data1 = null;
			AchievementRewardInfo data2 = null;
			int startPoint = 0;
			
			if(0 == m_Manager.m_Page)
			{
				startVal = 0.284f;
				
				// Page 0, first segment: progress runs from 0 points. For example, with 500 points
				// and a target of 1000 at slot 1, the value is 0 + 0.284*0.5 = 0.142, and the
				// marker moves halfway from Pos_0 to Pos_1.
				if(1 >= m_Manager.m_MySlot)
				{
					m_PosLimitPoint = 0;
					startPoint = 0;
					
					moveVal = (startVal) * (m_Manager.m_Point - startPoint) / (nNextRewardPoint - startPoint);
					m_RewardGage.value = ((m_Manager.m_MySlot - 1) * firstVal) + moveVal;
					goalVal1 = GameObject.Find("Pos_" + (m_Manager.m_MySlot - 1)).GetComponent<Transform>().localPosition.x;
					goalVal2 = GameObject.Find("Pos_" + (m_Manager.m_MySlot)).GetComponent<Transform>().localPosition.x;
					// Integer arithmetic here truncates the percentage before scaling the marker
					// distance. For example, 333 of 1000 gives 33, not 33.3.
					moveVal = (m_Manager.m_Point - startPoint) *100 / (nNextRewardPoint - startPoint);
					moveVal = Mathf.Abs(goalVal2 - goalVal1) * moveVal / 100;
					
					m_MyScore.GetComponent<Transform>().localPosition = new Vector3(goalVal1 + moveVal, m_MyScore.GetComponent<Transform>().localPosition.y, 0);
				}
				else
				{
					// Page 0, later slots: progress starts at the previous slot's threshold. For
					// example, with slot 3, thresholds 2000 and 3000, and 2500 points, the value
					// is 0.284 + 0.179 + 0.0895 = 0.5525.
					idx = (uint)((m_Manager.m_Page * 5) + (m_Manager.m_MySlot - 1));
					data1 = BAchievement_RewardTBL.GetData(idx);
					
					startPoint = data1._limit;
					moveVal = firstVal * (m_Manager.m_Point - startPoint) / (nNextRewardPoint - startPoint);
					m_RewardGage.value = startVal + ((m_Manager.m_MySlot - 1 - 1) * firstVal) + moveVal;
					goalVal1 = GameObject.Find("Pos_" + (m_Manager.m_MySlot - 1)).GetComponent<Transform>().localPosition.x;
					goalVal2 = GameObject.Find("Pos_" + (m_Manager.m_MySlot)).GetComponent<Transform>().localPosition.x;
					moveVal = (m_Manager.m_Point - startPoint) * 100 / (nNextRewardPoint - startPoint);
					moveVal = Mathf.Abs(goalVal2 - goalVal1) * moveVal / 100;
					
					m_MyScore.GetComponent<Transform>().localPosition = new Vector3(goalVal1 + moveVal, m_MyScore.GetComponent<Transform>().localPosition.y, 0);
					
					// With the player in the last slot, this works out how many points the gauge
					// can show before reaching 0.895. The factor (0.895 - (0.104 + 4*0.179)) /
					// 0.179 is about 0.419, so a 1000-point segment allows 418 points. Any excess
					// is stored as points minus 418 in m_PosLimitPoint for the next page.
					if(m_Manager.m_Page == m_Manager.m_MyPage || m_Manager.m_Page == m_Manager.m_MyPage + 1)
					{
						if(5 == m_Manager.m_MySlot)
						{
							m_PosLimitPoint = 0;
							
							startVal = 0.104f;
							float limitVal = ((nNextRewardPoint - startPoint) * (hightVal - (startVal + firstVal * 4)) / firstVal);
							int limitPoint = (int)limitVal;
							if(m_Manager.m_Point > startPoint + limitPoint)
							{
								m_PosLimitPoint = startPoint + (m_Manager.m_Point - (startPoint + limitPoint));
								m_PosLimitFlag = true;
							}
						}
					}
        
				}
			}
			else
			{
				// With nLimit, the selected slot replaces the player's slot, so a later page can
				// draw progress carried over from the previous one.
				int mySlot = m_Manager.m_MySlot;
				if(nLimit)
				{
					mySlot = m_Manager.m_Slot;
				}
				
				startVal = 0.104f;
				if(1 >= mySlot)
				{
					// Carried-over case: progress runs from m_PosLimitPoint to the threshold of
					// this page's first entry, filling up to 0.104 of the gauge. The marker moves
					// from Pos_0 toward Pos_Start.
					if(0 == mySlot && 0 < m_PosLimitPoint)
					{
						startPoint = m_PosLimitPoint;
						idx = (uint)((m_Manager.m_Page * 5) + (mySlot));
						data2 = BAchievement_RewardTBL.GetData(idx);
						nNextRewardPoint = data2._limit;
						
						moveVal = (startVal) * (m_Manager.m_Point - startPoint) / (nNextRewardPoint - startPoint);
						m_RewardGage.value = moveVal;
						
						goalVal1 = GameObject.Find("Pos_0").GetComponent<Transform>().localPosition.x;
						goalVal2 = GameObject.Find("Pos_Start").GetComponent<Transform>().localPosition.x;
						moveVal = (m_Manager.m_Point - startPoint) *100 / (nNextRewardPoint - startPoint);
						moveVal = Mathf.Abs(goalVal2 - goalVal1) * moveVal / 100;
						
						m_MyScore.GetComponent<Transform>().localPosition = new Vector3(goalVal1 + moveVal, m_MyScore.GetComponent<Transform>().localPosition.y, 0);
					}
					else
					{
						// Clears any carry-over, then measures from the previous entry's
						// threshold. For slot 1 the value is 0.104 plus 0.179 times the fraction
						// reached, and the marker moves from Pos_Start toward Pos_1.
						m_PosLimitPoint = 0;
						
						idx = (uint)((m_Manager.m_Page * 5) + (mySlot - 1));
						data1 = BAchievement_RewardTBL.GetData(idx);
						
						startPoint = data1._limit;
						moveVal = firstVal * (m_Manager.m_Point - startPoint) / (nNextRewardPoint - startPoint);
						m_RewardGage.value = startVal + ((mySlot - 1) * firstVal) + moveVal;
						
						goalVal1 = GameObject.Find("Pos_Start").GetComponent<Transform>().localPosition.x;
						goalVal2 = GameObject.Find("Pos_" + (mySlot)).GetComponent<Transform>().localPosition.x;
						moveVal = (m_Manager.m_Point - startPoint) *100 / (nNextRewardPoint - startPoint);
						moveVal = Mathf.Abs(goalVal2 - goalVal1) * moveVal / 100;
						
						m_MyScore.GetComponent<Transform>().localPosition = new Vector3(goalVal1 + moveVal, m_MyScore.GetComponent<Transform>().localPosition.y, 0);
					}
				}
				else
				{
					// Points are clamped to the target so that the fill and marker never pass this
					// slot. For example, with slot 3, thresholds 2000 and 4000, and 3000 points,
					// the value is 0.104 + 0.358 + 0.0895 = 0.5515.
					int presentPoint = m_Manager.m_Point;
					if(presentPoint > nNextRewardPoint)
					{
						presentPoint = nNextRewardPoint;
					}
					
					idx = (uint)((m_Manager.m_Page * 5) + (mySlot - 1));
					data2 = BAchievement_RewardTBL.GetData(idx);
					
					startPoint = data2._limit;
					moveVal = firstVal * (presentPoint - startPoint) / (nNextRewardPoint - startPoint);
					m_RewardGage.value = startVal + ((mySlot - 1) * firstVal) + moveVal;
					goalVal1 = GameObject.Find("Pos_" + (mySlot - 1)).GetComponent<Transform>().localPosition.x;
					goalVal2 = GameObject.Find("Pos_" + (mySlot)).GetComponent<Transform>().localPosition.x;
					moveVal = (presentPoint - startPoint) *100 / (nNextRewardPoint - startPoint);
					moveVal = Mathf.Abs(goalVal2 - goalVal1) * moveVal / 100;
					
					m_MyScore.GetComponent<Transform>().localPosition = new Vector3(goalVal1 + moveVal, m_MyScore.GetComponent<Transform>().localPosition.y, 0);
					
					// Same carry-over calculation as on page 0, but applied to the clamped points.
					if(m_Manager.m_Page == m_Manager.m_MyPage || m_Manager.m_Page == m_Manager.m_MyPage + 1)
					{
						if(5 == m_Manager.m_MySlot)
						{
							m_PosLimitPoint = 0;
							
							startVal = 0.104f;
							float limitVal = ((nNextRewardPoint - startPoint) * (hightVal - (startVal + firstVal * 4)) / firstVal);
							int limitPoint = (int)limitVal;
							if(presentPoint > startPoint + limitPoint)
							{
								m_PosLimitPoint = startPoint + (presentPoint - (startPoint + limitPoint));
								m_PosLimitFlag = true;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// m_NetCheckPage records per page whether ranking data has arrived. If it has not, the manager
	/// is asked to request it and nothing is redrawn here. Otherwise the gauge, reward panel and
	/// ranking panel are redrawn together.
	/// </summary>
	public void CheckRankData()
	{
		if(false == Singlton<LeagueWeekRecordRankSinglton>.I.m_NetCheckPage[m_Manager.m_Page])
		{
			m_Manager._REQ_SLOTRANK();
		}
		else
		{
			SetPageSlot();
			SetRewardItem();
			SetRewardRank();
		}
	}

	/// <summary>
	/// Draws the reward panel for the entry at m_RankIdx and does nothing if the table has no such
	/// entry. Reward state 1 shows the active button. Any other state shows the disabled button,
	/// and state 2 also swaps that button's label.
	/// </summary>
	public void SetRewardItem()
	{
		AchievementRewardInfo rewardData = BAchievement_RewardTBL.GetData((uint)m_Manager.m_RankIdx);
		if(null != rewardData)
		{
			ItemInfo item = BItemTBL.GetItem(rewardData._itemID);

			m_RewardGroup.transform.Find ("Title").GetComponent<UILabel> ().text = string.Format(BCommonStringTBL.GetStringG(1181114u), rewardData._limit.ToString());
			m_RewardGroup.transform.Find ("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(item);
			m_RewardGroup.transform.Find ("RewardCount").transform.Find("Label").GetComponent<UILabel>().text = "X" + rewardData._itemValue.ToString("N0");
			m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("ActiveBtn").transform.Find ("Label").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1004026u);
			m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("DisableBtn").transform.Find ("Label").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1004026u);

			if(1 == Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[((int)m_Manager.m_RankIdx)].m_RewardState)
			{
				m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("ActiveBtn").gameObject.SetActive (true);
				m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("DisableBtn").gameObject.SetActive (false);
			}
			else
			{
				m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("ActiveBtn").gameObject.SetActive (false);
				m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("DisableBtn").gameObject.SetActive (true);
				if(2 == Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[((int)m_Manager.m_RankIdx)].m_RewardState)
				{
					m_RewardGroup.transform.Find ("RewardBtn").transform.Find ("DisableBtn").transform.Find ("Label").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG(7001387u);
				}
			}
		}
	}

	/// <summary>
	/// Fills the five ranking rows for the selected entry. A row whose clear time is zero or below
	/// is shown as "-" with all other fields blank. Otherwise the clear time in seconds is shown as
	/// days, hours and minutes.
	/// </summary>
	public void SetRewardRank()
	{
		AchievementRewardInfo rewardData = BAchievement_RewardTBL.GetData((uint)m_Manager.m_RankIdx);
		if(null != rewardData)
		{
			m_RankGroup.transform.Find ("Title").GetComponent<UILabel> ().text = string.Format(BCommonStringTBL.GetStringG(1181112u), rewardData._limit.ToString());

			for(int i = 0; i < 5; ++i)
			{
				if(0 >= Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank[((int)m_Manager.m_RankIdx)].m_ClearTime[i]) 
				{
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Num").GetComponent<UILabel> ().text = "-";
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Emblem").GetComponent<UISprite> ().spriteName = string.Empty;
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Rate").GetComponent<UILabel> ().text = string.Empty;
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Name").GetComponent<UILabel> ().text = string.Empty;
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Label").GetComponent<UILabel> ().text = string.Empty;
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Time").GetComponent<UILabel> ().text = string.Empty;
				} 
				else
				{
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Num").GetComponent<UILabel> ().text = (i + 1).ToString ();
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Emblem").GetComponent<UISprite> ().spriteName = TeamIDTBL.GetIcon ((byte)Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank [((int)m_Manager.m_RankIdx)].m_TeamLogo [i],TEAM_ICON.SIZE_32x32);
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Rate").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1170405u) + " " + Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank [((int)m_Manager.m_RankIdx)].m_Rate [i];
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Name").GetComponent<UILabel> ().text = Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank [((int)m_Manager.m_RankIdx)].m_Name [i];
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Label").GetComponent<UILabel> ().text = "Clear Time";
					System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(Singlton<LeagueWeekRecordRankSinglton>.I.m_Rank [((int)m_Manager.m_RankIdx)].m_ClearTime[i]);
					m_RankGroup.transform.Find ("Slot_" + i).transform.Find ("Time").GetComponent<UILabel> ().text = string.Format (BCommonStringTBL.GetStringG(1181108u), timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
				}
			}
		}
	}

	/// <summary>
	/// Opens the rank info popup, writes its fixed headers, then rebuilds its grid with one row per
	/// m_RankInfo item. Rows alternate between two prefabs by even and odd index.
	/// </summary>
	public void RankInfoPopUp()
	{
		GameObject popUp = null;

		m_RankInfoPopUp.SetActive (true);

		m_RankInfoPopUp.transform.Find ("Title").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181117u);
		m_RankInfoPopUp.transform.Find ("Record").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181118u);
		m_RankInfoPopUp.transform.Find ("EasyMode").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181119u);
		m_RankInfoPopUp.transform.Find ("NormalMode").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (7001048u);
		m_RankInfoPopUp.transform.Find ("HardMode").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (7001049u);
		m_RankInfoPopUp.transform.Find ("ExtremeMode").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181121u);
		m_RankInfoPopUp.transform.Find ("MuyExtremeMode").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181122u);

		m_RankInfoPopUp.transform.Find ("InfoLabel").GetComponent<UILabel> ().text = BCommonStringTBL.GetStringG (1181116u);

		// Destroy takes effect only at the end of the frame, so childCount stays the same while
		// this loop runs and every old row gets destroyed. DetachChildren then removes them from
		// the grid at once, so Reposition lays out only the new rows.
		for (int removeSlot = 0; removeSlot < m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.childCount; ++removeSlot) 
		{
			GameObject.Destroy(m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.GetChild(removeSlot).gameObject);
		}
		
		m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.DetachChildren ();
		m_RankInfoPopUp.transform.Find ("InfoList").GetComponent<UIScrollView> ().ResetPosition ();
		m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().Reposition ();

		for (int i = 0; i < Singlton<LeagueWeekRecordRankSinglton>.I.m_RankInfo.Count; ++i) 
		{
			popUp = Instantiate (Resources.Load ("UI/LeagueWeekRecordRank/RankInfoPopUpSlot_" + ((0 == (i % 2))? 0 : 1))) as GameObject;
			popUp.transform.parent = m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").transform;
			popUp.transform.localScale = Vector3.one;
			popUp.name = "RankInfoPopUpSlot_" + i;

			// Each row shows the five per-mode point values from BAchievement_PointTBL for that
			// item's m_PointTblID.
			AchievementPointInfo data = BAchievement_PointTBL.GetData ((uint)Singlton<LeagueWeekRecordRankSinglton>.I.m_RankInfo [i].m_PointTblID);

			popUp.transform.Find("Record").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(data._NameStringID);
			popUp.transform.Find("EasyMode").GetComponent<UILabel>().text = data._easyPoint.ToString("N0");
			popUp.transform.Find("NormalMode").GetComponent<UILabel>().text = data._normalPoint.ToString("N0");
			popUp.transform.Find("HardMode").GetComponent<UILabel>().text = data._hardPoint.ToString("N0");
			popUp.transform.Find("ExtremeMode").GetComponent<UILabel>().text = data._extreamPoint.ToString("N0");
			popUp.transform.Find("MuyExtremeMode").GetComponent<UILabel>().text = data._muyextreamPoint.ToString("N0");
		}

		// Reset and reposition run again after adding rows so that the scroll view and grid fit
		// the new content.
		m_RankInfoPopUp.transform.Find ("InfoList").GetComponent<UIScrollView> ().ResetPosition ();
		m_RankInfoPopUp.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().Reposition ();
	}

	/// <summary>
	/// Rebuilds the always-visible points list with the same destroy, detach and repopulate steps
	/// as RankInfoPopUp. Each row shows a record name and the player's m_Point for that item.
	/// </summary>
	public void RankInfo()
	{
		GameObject popUp = null;

		m_RankInfo.transform.Find ("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181111u);

		for (int removeSlot = 0; removeSlot < m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.childCount; ++removeSlot) 
		{
			GameObject.Destroy(m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.GetChild(removeSlot).gameObject);
		}
		
		m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().transform.DetachChildren ();
		m_RankInfo.transform.Find ("InfoList").GetComponent<UIScrollView> ().ResetPosition ();
		m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().Reposition ();

		for (int i = 0; i < Singlton<LeagueWeekRecordRankSinglton>.I.m_RankInfo.Count; ++i) 
		{
			popUp = Instantiate (Resources.Load ("UI/LeagueWeekRecordRank/RankInfoSlot")) as GameObject;
			popUp.transform.parent = m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").transform;
			popUp.transform.localScale = Vector3.one;
			popUp.name = "RankInfoSlot_" + i;

			AchievementPointInfo data = BAchievement_PointTBL.GetData ((uint)Singlton<LeagueWeekRecordRankSinglton>.I.m_RankInfo [i].m_PointTblID);

			popUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(data._NameStringID);
			popUp.transform.Find("Score").GetComponent<UILabel>().text = Singlton<LeagueWeekRecordRankSinglton>.I.m_RankInfo[i].m_Point.ToString();
		}

		m_RankInfo.transform.Find ("InfoList").GetComponent<UIScrollView> ().ResetPosition ();
		m_RankInfo.transform.Find ("InfoList").transform.Find ("InfoGrid").GetComponent<UIGrid> ().Reposition ();
	}

	/// <summary>
	/// Opens the reward info popup with BeforeReward hidden and fills NowReward from the table
	/// entry at m_RankIdx: item name with formatted count, icon and description strings.
	/// </summary>
	public void CreateRewardInfoPopUp()
	{
		m_RewardInfoPopUp.SetActive (true);
		m_RewardInfoPopUp.transform.Find ("BeforeReward").gameObject.SetActive (false);

		m_RewardInfoPopUp.transform.Find ("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181123u);
		m_RewardInfoPopUp.transform.Find ("NowReward").transform.Find ("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181124u);
		
		AchievementRewardInfo rewardData = BAchievement_RewardTBL.GetData((uint)m_Manager.m_RankIdx);
		ItemInfo item = BItemTBL.GetItem(rewardData._itemID);
		string itemValue = rewardData._itemValue.ToString("#,##0").Trim();
		m_RewardInfoPopUp.transform.Find ("NowReward").transform.Find ("Desc_1").GetComponent<UILabel>().text = BItemTBL.GetItemName(item.UID) + " X " + itemValue;
		m_RewardInfoPopUp.transform.Find ("NowReward").transform.Find ("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(item);
		m_RewardInfoPopUp.transform.Find ("NowReward").transform.Find ("Desc_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181125u);
		
		m_RewardInfoPopUp.transform.Find ("OkBtn").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340u);
	}

	/// <summary>
	/// Moves back one page with slot 0 selected. On reaching page 0 it selects slot 1 instead,
	/// since slot 0 there cannot be selected. For example, going from page 2 to page 1 selects
	/// entry 5.
	/// </summary>
	public void OnClick_ArrowLeft()
	{
		m_Manager.m_Page -= 1;
		m_Manager.m_Slot = 0;

		if(0 >= m_Manager.m_Page)
		{
			m_Manager.m_Page = 0;
			m_Manager.m_Slot = 1;
		}

		m_Manager.m_RankIdx = (m_Manager.m_Page * 5) + m_Manager.m_Slot;		
		CheckRankData();
	}

	/// <summary>
	/// Moves forward one page, capped at m_PageMax, with slot 0 selected. For example, going from
	/// page 1 to page 2 selects entry 10, the same entry as slot 5 on page 1.
	/// </summary>
	public void OnClick_ArrowRight()
	{
		m_Manager.m_Page += 1;
		m_Manager.m_Slot = 0;

		if(m_Manager.m_Page >= m_Manager.m_PageMax)
		{
			m_Manager.m_Page = m_Manager.m_PageMax;
		}

		m_Manager.m_RankIdx = (m_Manager.m_Page * 5) + m_Manager.m_Slot;	
		CheckRankData();
	}

	/// <summary>
	/// Reads the slot number from the last character of the clicked object's name, so Focus_3 gives
	/// 3. int.Parse throws if that character is not a digit. Clicking the slot already selected, or
	/// slot 0 on page 0, does nothing.
	/// </summary>
	public void OnClick_Focus(GameObject nGameObject)
	{
		string strNumber = nGameObject.name.Substring(nGameObject.name.Length - 1);
		int number = int.Parse(strNumber);

		if(m_Manager.m_Slot != number)
		{
			if(0 == m_Manager.m_Page && 0 == number)
			{
				return;
			}

			m_Manager.m_Slot = number;
			m_Manager.m_RankIdx = (m_Manager.m_Page * 5) + m_Manager.m_Slot;
			CheckRankData();
		}
	}

	/// <summary>
	/// Sends the reward request for the selected entry only when the reward table has that entry.
	/// </summary>
	public void OnClick_Reward()
	{
		AchievementRewardInfo rewardData = BAchievement_RewardTBL.GetData((uint)m_Manager.m_RankIdx);
		if(null != rewardData)
		{
			m_Manager._REQ_REWARD(m_Manager.m_RankIdx);
		}
	}

	public void OnClick_RewardInfoPopUp()
	{
		m_RewardInfoPopUp.SetActive (false);
	}

	public void OnClick_RankInfoPopUp()
	{
		RankInfoPopUp ();
	}

	public void OnClick_RankInfoPopUpClose()
	{
		m_RankInfoPopUp.SetActive (false);
	}

	/// <summary>
	/// Returns to the league main scene, passing false as PushScene's second argument.
	/// </summary>
	public void OnClick_ErrorBack(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, false);
	}

#region Shortcut 
	
	//---------------------------------------------------------------
	//홈 메뉴 아이콘 클릭 이벤트
	public void OnClick_Home()
	{
		// Each shortcut plays the click sound before pushing its scene. Home and league main pass
		// true as PushScene's second argument, while schedule and record pass false.
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK );
		
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);	//돌아갈곳 명시
	}
	
	//---------------------------------------------------------------
	//리그 메뉴 아이콘 클릭 이벤트
	public void OnClick_LeagueMain()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK );
		
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, true);	//돌아갈곳 명시
	}
	
	//---------------------------------------------------------------
	//일정 아이콘 클릭 이벤트
	public void OnClick_Schedule()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK );
		
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueScheduleScene, false);	//돌아갈곳 명시
	}
	
	//---------------------------------------------------------------
	//기록 아이콘 클릭 이벤트
	public void OnClick_Record()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK );
		
		GlobalData.GetLevelManager().PushScene(GameScene.LeagueRankScene, false);	//돌아갈곳 명시
	}

#endregion Shortcut 
	
}
