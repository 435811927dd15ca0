/*
 * Shows the weekly reward panel. It has a menu list with one slot per tier from the record reward
 * table, and a reward list of progress slots for the player's own tier. Control_ApplyInfoList
 * stores the player's info, rebuilds the menu list, which also selects m_SelectData as the tier
 * whose ID equals the player's week reward ID, and then builds the reward slots from that tier.
 * Both lists scroll so their chosen entry is in view, and reward slot presses go on to
 * dg_WeekRewardBtn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//배틀모드 로비 위클리 리워드 UI
public class BattleModeLobbyWeekRewardUI : MonoBehaviour
{

	public void Initialize()
	{

	}

	public void Control_ActiveUI(bool nActive)
	{
		gameObject.SetActive(nActive);
	}

	public void Control_WeekTime(string nTime)
	{
		m_Time.text = nTime;
	}

	public void Control_ApplyInfoList(BattleUserInfo nMyInfo)
	{
		m_MyInfo = nMyInfo;

		Control_ApplyMenuInfoList();

		Control_ApplyRewardInfoList();
	}

	private void Control_ApplyMenuInfoList()
	{
		Control_ClearMenuList();
		
		// Slots and scrolling happen only when the table has rows; the old slots are cleared
		// either way.
		if ( m_WeekRecordData.Count > 0 )
		{
			Control_CreateMenuList();
			
			Control_TargetMenuPosition();
		}
	}

	private void Control_ClearMenuList()
	{
		foreach (Transform child in m_MenuGrid.transform)
		{
			Destroy(child.gameObject);
		}
		
		m_MenuGrid.transform.DetachChildren();
	}

	private void Control_CreateMenuList()
	{
		int i = 0;
		
		GameObject tMenuSlot = null;
		bool tCheck = false;
		eBattleModeLobby tSlotType = eBattleModeLobby.TopRanker1;
		
		foreach (RecordRewardData nData in m_WeekRecordData)
		{
			tMenuSlot = null;
			tCheck = false;
			tSlotType = eBattleModeLobby.TopRanker1;
			
			tMenuSlot = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyWeekMainSlot")) as GameObject;
			tMenuSlot.transform.parent = m_MenuGrid.transform;
			tMenuSlot.transform.localScale = Vector3.one;
			tMenuSlot.name = "MenuSlot_" + i.ToString();

			// Finds the player's tier. This sets m_SelectData, which the reward list needs; if no
			// tier matches, m_SelectData keeps its earlier value, which starts as null.
			if (m_MyInfo.m_WeekRewardID == m_WeekRecordData[i].m_ID)
			{
				m_SelectData = m_WeekRecordData[i];
				m_MenuTarget = i;
				tCheck = true;
			}
			
			// The first slot gets TopRanker1, the last gets DailyRewardListMax and the middle ones
			// get TopRanker2. A one-row table gets TopRanker1 because index 0 is checked first.
			if (i == 0)
			{
				tSlotType = eBattleModeLobby.TopRanker1;
			}
			else if (i == m_WeekRecordData.Count - 1)
			{
				tSlotType = eBattleModeLobby.DailyRewardListMax;
			}
			else
			{
				tSlotType = eBattleModeLobby.TopRanker2;
			}
			tMenuSlot.GetComponent<BattleLobbyWeekMainSlotUI>().Initialize(m_MyInfo, nData, tCheck, tSlotType);
			i++;
			
			Control_SortMenuList();
		}
	}

	/// <summary>
	/// Dragging is turned off at 4 or fewer tiers, then the wrap content is re-sorted, the grid
	/// repositioned and the view reset.
	/// </summary>
	private void Control_SortMenuList()
	{
		m_MenuScrollView.disableDragIfFits = false;
		
		if ( m_WeekRecordData.Count <= 4 )
		{
			m_MenuScrollView.disableDragIfFits = true;
		}
		
		m_MenuWrapContent.minIndex = m_WeekRecordData.Count;
		m_MenuWrapContent.maxIndex = 0;
		m_MenuWrapContent.SortBasedOnScrollMovement();
		m_MenuGrid.Reposition();
		m_MenuScrollView.ResetPosition();
	}

	/// <summary>
	/// Shows the player's tier with two rows above it where possible. With 10 tiers tRemain is 6,
	/// so a target of 8 is clamped to 6, a target of 5 becomes 3, and targets 0 and 1 stay
	/// unchanged.
	/// </summary>
	private void Control_TargetMenuPosition()
	{
		int tRemain = m_WeekRecordData.Count - 4;

		Vector3 position = m_MenuGrid.transform.localPosition;

		int tTarget = m_MenuTarget;
		
		if (tTarget > -1)
		{
			if (m_MenuScrollView.disableDragIfFits != true)
			{
				if (tTarget > tRemain)
				{
					tTarget = tRemain;
				}
				else
				{
					if (tTarget >= 2)
					{
						tTarget -= 2;
					}
				}

				if (m_MenuGrid.arrangement == UIGrid.Arrangement.Horizontal)
				{
					position.x += -((int)m_MenuGrid.cellWidth * tTarget);
				}
				else
				{
					position.y += (int)m_MenuGrid.cellHeight * tTarget;
				}
			}
		}

		m_MenuGrid.transform.localPosition = position;
	}

	private void Control_ApplyRewardInfoList()
	{
		Control_ClearRewardList();
		
		// The number of reward slots follows the length of the player's m_WeekRewardState array,
		// not the tier's count list.
		if ( m_MyInfo.m_WeekRewardState.Length > 0 )
		{
			Control_CreateRewardList();
			
			Control_TargetRewardPosition();
		}
	}

	private void Control_ClearRewardList()
	{
		foreach (Transform child in m_RewardGrid.transform)
		{
			Destroy(child.gameObject);
		}
		
		m_RewardGrid.transform.DetachChildren();
	}

	private void Control_CreateRewardList()
	{
		int i;

		GameObject tRewardSlot = null;
		bool tBarCheck = false;
		bool tCheck = false;
		float tBarValue = 0.0f;
		float tValue = 0.0f;

		// With no selected tier, no reward slots are created.
		if ( m_SelectData != null )
		{
			for ( i = 0; i < m_MyInfo.m_WeekRewardState.Length; i++ )
			{
				tRewardSlot = null;
				tBarCheck = false;
				tRewardSlot = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyWeekRewardSlot")) as GameObject;
				tRewardSlot.transform.parent = m_RewardGrid.transform;
				tRewardSlot.transform.localScale = Vector3.one;
				tRewardSlot.name = "RewardSlot_" + i.ToString();

				tBarValue = 0.0f;
				tValue = 0;

				float tNeedCount = m_SelectData.m_RecordCount[i];
				float tMyCount = m_MyInfo.m_WeekRewardCount;
				float tPrevCount = 0;

				// tCheck becomes true at the first step not yet reached. Reached steps before it
				// get a full bar, that step gets a partial bar, and every later step gets an empty
				// one.
				if ( !tCheck )
				{
					if ( (tMyCount - tNeedCount) >= 0 )
					{
						tValue = 128;
					}
					else
					{
						// When the needed count plus the player's count is zero or less, the bar
						// stays empty.
						if ( (m_SelectData.m_RecordCount[i] + tMyCount) <= 0 )
						{
							tValue = 0;
						}
						else
						{
							float tMultiple = 0;
							float tPrevNeed = 0;

							if ( i > 0 )
							{
								tPrevNeed = m_SelectData.m_RecordCount[i - 1];
							}

							//두 배수의 차이가 작아야 자연스럽다.
							//내가 현재 가지고 있는 숫자에서 내가 이전에 받을 수 있는 보상 갯수 C1을 지운다(0을 만든다)
							//그리고 현재 보상에 대한 칸의 총 갯수 X에서 C1을 지운다(0을 만든다)
							//X0 / C0
							//그 수식에 의해 나온 배수를 구한다.
							//이 배수를 128 만큼 곱한다.
							tPrevCount = tMyCount - tPrevNeed;
							tNeedCount = tNeedCount - tPrevNeed;
							// Progress is measured only within the current step. With a previous
							// need of 10, a need of 30 and a count of 16, (16 - 10) / (30 - 10) =
							// 0.3, and dividing by 128 below gives a bar of 0.3.
							tMultiple = tPrevCount / tNeedCount;
							tValue = (128 * tMultiple);
						}

						if ( !tCheck )
						{
							// Remembers the first step not reached for scrolling, and marks that
							// slot through tBarCheck.
							m_RewardTarget = i;
							tBarCheck = true;
							tCheck = true;
						}
					}
				}

				tBarValue = tValue / 128.0f;

				tRewardSlot.GetComponent<BattleLobbyWeekRewardSlotUI>().Initialize(m_MyInfo, m_SelectData, i, tBarCheck, tBarValue);
				tRewardSlot.GetComponent<BattleLobbyWeekRewardSlotUI>().dg_WeekRewardBtn = new BattleLobbyWeekRewardSlotUI.dgClick(Key_WeekRewardButton);
				
				Control_SortRewardList();
			}
		}
	}

	/// <summary>
	/// Same steps as the menu list, with dragging turned off at 6 or fewer slots.
	/// </summary>
	private void Control_SortRewardList()
	{
		m_RewardScrollView.disableDragIfFits = false;
		
		if ( m_MyInfo.m_WeekRewardState.Length <= 6 )
		{
			m_RewardScrollView.disableDragIfFits = true;
		}
		
		m_RewardWrapContent.minIndex = m_MyInfo.m_WeekRewardState.Length;
		m_RewardWrapContent.maxIndex = 0;
		m_RewardWrapContent.SortBasedOnScrollMovement();
		m_RewardGrid.Reposition();
		m_RewardScrollView.ResetPosition();
	}

	/// <summary>
	/// Same positioning as the menu list, with 6 visible slots: the target is clamped to length
	/// minus 6, or moved back by two when it is 2 or more.
	/// </summary>
	private void Control_TargetRewardPosition()
	{
		int tRemain = m_MyInfo.m_WeekRewardState.Length - 6;
		
		Vector3 position = m_RewardGrid.transform.localPosition;
		
		int tTarget = m_RewardTarget;
		
		if (tTarget > -1)
		{
			if (m_RewardScrollView.disableDragIfFits != true)
			{
				if (tTarget > tRemain)
				{
					tTarget = tRemain;
				}
				else
				{
					if (tTarget >= 2)
					{
						tTarget -= 2;
					}
				}

				if (m_RewardGrid.arrangement == UIGrid.Arrangement.Horizontal)
				{
					position.x += -((int)m_RewardGrid.cellWidth * tTarget);
				}
				else
				{
					position.y += (int)m_RewardGrid.cellHeight * tTarget;
				}
			}
		}
		
		m_RewardGrid.transform.localPosition = position;
	}

	//Key
	private void Key_WeekRewardButton(RecordRewardData nRecordRewardData, int nIdx)
	{
		if (dg_WeekRewardBtn != null) 
		{
			dg_WeekRewardBtn(nRecordRewardData, nIdx);
		}
	}
	

	/// <summary>
	/// The reward table is read once here, so m_WeekRecordData stays fixed for the life of this
	/// component.
	/// </summary>
	private void Awake()
	{
		m_Time = transform.Find("Time").GetComponent<UILabel>();
		
		m_MenuList = transform.Find("MenuList").gameObject;
		m_MenuScrollView = m_MenuList.GetComponent<UIScrollView>();
		m_MenuGrid = m_MenuList.transform.Find("Grid").GetComponent<UIGrid>();
		m_MenuWrapContent = m_MenuList.transform.Find("Grid").GetComponent<UIWrapContent>();
		
		m_RewardList = transform.Find("RewardList").gameObject;
		m_RewardScrollView = m_RewardList.GetComponent<UIScrollView>();
		m_RewardGrid = m_RewardList.transform.Find("Grid").GetComponent<UIGrid>();
		m_RewardWrapContent = m_RewardList.transform.Find("Grid").GetComponent<UIWrapContent>();
		
		m_MyInfo = new BattleUserInfo();
		m_WeekRecordData = BBattleModeRecordRewardTBL.GetTableData();
	}
	
	public BattleLobbyWeekRewardSlotUI.dgClick dg_WeekRewardBtn;

	private UILabel m_Time;

	private GameObject m_MenuList;
	private UIScrollView m_MenuScrollView;
	private UIGrid m_MenuGrid;
	private UIWrapContent m_MenuWrapContent;

	private GameObject m_RewardList;
	private UIScrollView m_RewardScrollView;
	private UIGrid m_RewardGrid;
	private UIWrapContent m_RewardWrapContent;

	/// <summary>
	/// -1 means no target has been found, so no scrolling happens.
	/// </summary>
	private int m_MenuTarget = -1;
	private int m_RewardTarget = -1;

	private BattleUserInfo m_MyInfo;
	private List<RecordRewardData> m_WeekRecordData;
	private RecordRewardData m_SelectData;

}
