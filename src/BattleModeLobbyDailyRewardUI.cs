/*
 * Builds two scrolling reward lists, one by rank range and one by grade, from reward tables loaded
 * in Awake, and scrolls each list so the player's own row is in view. Control_ApplyInfoList stores
 * the user info, then for each list it destroys the old slots, creates one slot per table row,
 * marks the row that matches the player, re-sorts the grid and shifts the grid toward that row.
 * When no row matches, the last row becomes the target and is flagged as such. Awake must run
 * first, since it caches the scroll views, grids and table data.
 */
using UnityEngine;
using System.Collections.Generic;


using System;
using System.Linq;

public class BattleModeLobbyDailyRewardUI : MonoBehaviour 
{
	private GameObject m_RankList = null;
	private UIScrollView m_RankScrollView = null;
	private UIGrid m_RankGrid = null;
	private UIWrapContent m_RankWrapContent = null;
	
	private GameObject m_GradeList = null; 
	private UIScrollView m_GradeScrollView = null;
	private UIGrid m_GradeGrid = null;
	private UIWrapContent m_GradeWrapContent = null;
	
	
	private BattleUserInfo m_MyInfo = null;
	
	private List<RankRewardData> m_RankRewardData = null;
	private List<GradeRewardData> m_GradeRewardData = null;
	
	private int m_GradeTarget = -1;
	private int m_RankTarget = -1;

	void Awake()
	{
		m_RankList = transform.Find("RankList").gameObject;
		m_RankScrollView = m_RankList.GetComponent<UIScrollView>();
		m_RankGrid = m_RankList.transform.Find("Grid").GetComponent<UIGrid>();
		m_RankWrapContent = m_RankGrid.GetComponent<UIWrapContent>();

		m_GradeList = transform.Find("GradeList").gameObject;
		m_GradeScrollView = m_GradeList.GetComponent<UIScrollView>();
		m_GradeGrid = m_GradeList.transform.Find("Grid").GetComponent<UIGrid>();
		m_GradeWrapContent = m_GradeGrid.GetComponent<UIWrapContent>();
		
		// Keeps m_MyInfo non-null until Control_ApplyInfoList replaces it.
		m_MyInfo = new BattleUserInfo();

		m_RankRewardData = BBattleModeRankRewardTBL.GetTableData();
		m_GradeRewardData = BBattleModeGradeRewardTBL.GetTableData();
	}

	public void Initialize()
	{

	}
	
	public void Control_ActiveUI(bool nActive)
	{
		gameObject.SetActive(nActive);
	}
	
	public void Control_ApplyInfoList(BattleUserInfo nUserInfo)
	{
		m_MyInfo = nUserInfo;
		
		Control_ApplyRankInfoList();
		Control_ApplyGradeInfoList();
	}
	
	private void Control_ApplyRankInfoList()
	{
		Control_ClearRankList();
		
		if(m_RankRewardData.Count > 0)
		{
			Control_CreateRankRewardList();
			Control_TargetRankPosition();
		}
	}
	
	private void Control_ClearRankList()
	{
		foreach(Transform child in m_RankGrid.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		
		// Destroy only takes effect at the end of the frame, so DetachChildren is what removes the
		// old slots from the grid before new ones are added and repositioned in the same frame.
		m_RankGrid.transform.DetachChildren();
	}
	
	private void Control_CreateRankRewardList()
	{
		int slotIndex = 0;
		GameObject clone = null;	
		bool targetCheck = false;
		bool lastTarget = false;
		
		foreach(RankRewardData nData in m_RankRewardData)
		{
			clone = null;
			targetCheck = false;
			
			clone = UnityEngine.Object.Instantiate(Resources.Load("UI/BattleMode/BattleLobbyDailyRewardSlot")) as GameObject;
			clone.transform.parent = m_RankGrid.transform;
			clone.transform.localScale = Vector3.one;
			clone.name = "RankSlot_" + slotIndex.ToString();
			
			// Rank ranges include both ends: with rows 1-3 and 4-10, a rank of 4 targets slot 1.
			// If several rows match, the later one wins.
			if(nData.m_MinRank <= m_MyInfo.m_Rank && m_MyInfo.m_Rank <= nData.m_MaxRank)
			{
				m_RankTarget = slotIndex;
				targetCheck = true;
			}
				
			// This handles a rank outside every range: the last slot becomes the target and
			// lastTarget is passed as true, so only that slot gets the flag.
			if(slotIndex == m_RankRewardData.Count - 1 && m_RankTarget == -1)
			{
				m_RankTarget = slotIndex;
				lastTarget = true;
			}
			
			clone.GetComponent<BattleLobbyDailyRewardSlotUI>().Initialize(nData, targetCheck, lastTarget);
			
			slotIndex++;
			
			Control_SortRankList();
		}
	}
	
	private void Control_SortRankList()
	{
		m_RankScrollView.disableDragIfFits = false;
		
		// Three or fewer rows count as fitting the view, so dragging is turned off and
		// Control_TargetRankPosition leaves the grid where ResetPosition put it.
		if(m_RankRewardData.Count <= 3)
		{
			m_RankScrollView.disableDragIfFits = true;
		}
		
		m_RankWrapContent.minIndex = m_RankRewardData.Count;
		m_RankWrapContent.maxIndex = 0;
		
		// 리 소트
		m_RankWrapContent.SortBasedOnScrollMovement();
		
		// 위치 초기화
		m_RankGrid.Reposition();
		m_RankScrollView.ResetPosition();	
	}
	
	private void Control_TargetRankPosition()
	{
		// This is the highest first-visible index for a three-slot view, which is the row count
		// minus three.
		int maxTarget = m_RankRewardData.Count - 3;
		
		Vector3 newPosition = m_RankGrid.transform.localPosition;
		
		int maxTargetIndex = m_RankTarget;
		
		if(maxTargetIndex > -1 && !m_RankScrollView.disableDragIfFits)
		{
			// A target past that limit is clamped; any other target above 0 moves back one cell so
			// it shows second. With 10 rows, target 5 shifts the grid by 4 cells, target 9 is
			// clamped to 7 and target 0 stays at 0.
			if(maxTargetIndex > maxTarget)
			{
				maxTargetIndex = maxTarget;
			}
			else if(maxTargetIndex >= 1)
			{
				maxTargetIndex--;
			}
			
			// A horizontal grid moves left by whole cell widths and a vertical one moves up by
			// cell heights; the int casts drop any fraction of a cell.
			if(m_RankGrid.arrangement == UIGrid.Arrangement.Horizontal)
			{
				newPosition.x += (int)m_RankGrid.cellWidth * maxTargetIndex * -1;
			}
			else
			{
				newPosition.y += (int)m_RankGrid.cellHeight * maxTargetIndex;
			}
		}
		
		m_RankGrid.transform.localPosition = newPosition;	
	}
	
	private void Control_ApplyGradeInfoList()
	{
		Control_ClearGradeList();
		
		if(m_GradeRewardData.Count > 0)
		{
			Control_CreateGradeRewardList();
			Control_TargetGradePosition();
		}
	}
	
	private void Control_ClearGradeList()
	{
		foreach(Transform child in m_GradeGrid.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		
		m_GradeGrid.transform.DetachChildren();
	}	
	
	private void Control_CreateGradeRewardList()
	{
		int slotIndex = 0;
		GameObject clone = null;
		bool targetCheck = false;
		bool lastTarget = false;
		
		foreach(GradeRewardData nData in m_GradeRewardData)
		{
			clone = null;
			targetCheck = false;
			
			clone = UnityEngine.Object.Instantiate(Resources.Load("UI/BattleMode/BattleLobbyDailyRewardSlot")) as GameObject;
			clone.transform.parent = m_GradeGrid.transform;
			clone.transform.localScale = Vector3.one;
			clone.name = "GradeRankSlot_" + slotIndex.ToString();
			
			// Grade rows match only on exact equality; the same last-row fallback applies when no
			// row matches.
			if(m_MyInfo.m_Grade == nData.m_Grade)
			{
				m_GradeTarget = slotIndex;
				targetCheck = true;
			}

			if(slotIndex == m_GradeRewardData.Count - 1 && m_GradeTarget == -1)
			{
				m_GradeTarget = slotIndex;
				lastTarget = true;
			}
			
			clone.GetComponent<BattleLobbyDailyRewardSlotUI>().Initialize(nData, targetCheck, lastTarget);

			slotIndex++;
			
			Control_SortGradeList();
		}
	}
	
	private void Control_SortGradeList()
	{
		m_GradeScrollView.disableDragIfFits = false;
		
		if(m_GradeRewardData.Count <= 3)
		{
			m_GradeScrollView.disableDragIfFits = true;
		}
		
		m_GradeWrapContent.minIndex = m_GradeRewardData.Count;
		m_GradeWrapContent.maxIndex = 0;
		
		// 리 소트
		m_GradeWrapContent.SortBasedOnScrollMovement();
		
		// 위치 초기화
		m_GradeGrid.Reposition();
		m_GradeScrollView.ResetPosition();	
	}
	
	private void Control_TargetGradePosition()
	{
		// The clamping is the same as in the rank list: with 5 rows, a target of 4 becomes 2 and a
		// target of 2 becomes 1.
		int maxTarget = m_GradeRewardData.Count - 3;
		
		Vector3 newPosition = m_GradeGrid.transform.localPosition;
		
		int maxTargetIndex = m_GradeTarget;
		
		if(maxTargetIndex > -1 && !m_GradeScrollView.disableDragIfFits)
		{
			if(maxTargetIndex > maxTarget)
			{
				maxTargetIndex = maxTarget;
			}
			else if(maxTargetIndex > 0)
			{
				maxTargetIndex--;
			}
			
			if(m_GradeGrid.arrangement == UIGrid.Arrangement.Horizontal)
			{
				newPosition.x += (int)m_GradeGrid.cellWidth * maxTargetIndex * -1;
			}
			else
			{
				newPosition.y += (int)m_GradeGrid.cellHeight * maxTargetIndex;
			}
		}
		
		m_GradeGrid.transform.localPosition = newPosition;	
	}
}
