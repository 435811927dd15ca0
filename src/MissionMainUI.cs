/*
 * Drives the mission list screen. It rebuilds the scroll list with one slot prefab per MissionData
 * and forwards each slot's reward press out through dg_RewardBtn. It also shows a reward popup
 * with the item's icon and a name-and-count line. Control_ApplyMissionList replaces the whole
 * list, destroying the old slots before creating new ones and laying out the grid again. Awake
 * must have found the scene objects by name before any other call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionMainUI : MonoBehaviour
{
	/// <summary>
	/// Assigned by the owner; Key_RewardButton does nothing while it is null.
	/// </summary>
	public MissionSlotUI.dgClick	dg_RewardBtn = null;
	public dgClick 					dg_ReceivePopupBtn = null;

	private UIScrollView 				m_ScrollView;
	private UIGrid						m_Grid;
	private UIWrapContent				m_WrapContent;

	private GameObject 					m_ReceivePopup;
	private UITexture					m_ItemTexture;
	private UILabel						m_ItemTitle;

	private List<MissionData>			m_MissionDataList;

	//=====================================================
	// 초기화
	//=====================================================
	private void Awake()
	{
		// GameObject.Find searches the whole scene by name and takes the first match for List and
		// for ReceivePopup.
		m_ScrollView = GameObject.Find("List").GetComponent<UIScrollView>() as UIScrollView;
		m_Grid = m_ScrollView.transform.Find("Grid").GetComponent<UIGrid>() as UIGrid;
		m_WrapContent = m_Grid.GetComponent<UIWrapContent>() as UIWrapContent;
		m_ReceivePopup = GameObject.Find("ReceivePopup");
		m_ItemTexture = m_ReceivePopup.transform.Find("Frame").transform.Find("ItemInfo").transform.Find("Texture").GetComponent<UITexture>();
		m_ItemTitle = m_ReceivePopup.transform.Find("Frame").transform.Find("ItemInfo").transform.Find("Title").GetComponent<UILabel>();

		m_MissionDataList = new List<MissionData>();
	}

	public void Initialize()
	{
		Control_ReceivePopup( false );
	}
	
	public void Control_ApplyMissionList( List<MissionData> nMissionDataList )
	{
		Control_ClearMissionList();
		
		// The caller's list reference is stored, so later changes the caller makes to that list
		// are seen here too.
		m_MissionDataList = nMissionDataList;
		
		if( m_MissionDataList.Count > 0 )
		{
			Control_CreateMissionSlot();
		}
	}

	private void Control_CreateMissionSlot()
	{
		int t_Tag;

		t_Tag = 0;
		foreach( MissionData t_Data in m_MissionDataList )
		{
			// Each slot gets its index as tag and name (Slot_0, Slot_1, ...), and its reward
			// delegate points back at Key_RewardButton.
			GameObject t_GameObject = Instantiate( Resources.Load( "UI/Mission/MissionSlot" ) ) as GameObject;
			t_GameObject.transform.parent = m_Grid.transform;
			t_GameObject.transform.localScale = Vector3.one;
			t_GameObject.name = "Slot_" + t_Tag;
			t_GameObject.GetComponent<MissionSlotUI>().Initialize( t_Data, t_Tag );
			t_GameObject.GetComponent<MissionSlotUI>().dg_RewardBtn = new MissionSlotUI.dgClick(Key_RewardButton);

			t_Tag++;
	
			// This runs inside the loop, so the layout is refreshed once per slot created.
			Control_SortMissionList();
		}
	}

	private void Control_ClearMissionList()
	{
		foreach( Transform t_Trans in m_Grid.transform )
		{			
			Destroy( t_Trans.gameObject );
		}
		
		m_Grid.transform.DetachChildren();
	}

	private void Control_SortMissionList()
	{
		m_ScrollView.disableDragIfFits = false;
		// With four or fewer entries, dragging is disabled whenever the content fits the view.
		if( m_MissionDataList.Count <= 4 )
			m_ScrollView.disableDragIfFits = true;

		// WrapContent gets minIndex set to the list count and maxIndex set to 0 before sorting,
		// repositioning the grid and resetting the scroll.
		m_WrapContent.minIndex = m_MissionDataList.Count;
		m_WrapContent.maxIndex = 0;
		m_WrapContent.SortBasedOnScrollMovement();
		m_Grid.Reposition();
		m_ScrollView.ResetPosition();
	}

	public bool Control_GetReceivePopupActive()
	{		
		return m_ReceivePopup.activeSelf;
	}
	
	public void Control_ReceivePopup( bool nActive, MissionInfo nMissionInfo = null )
	{
		// Closing needs no info, but opening reads nMissionInfo, so it must be non-null whenever
		// nActive is true.
		if( !nActive )
			m_ReceivePopup.SetActive( nActive );
		else
		{
			m_ReceivePopup.SetActive( nActive );
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_REWARD_OPEN);

			ItemInfo t_Item = BItemTBL.GetItem( nMissionInfo.m_ItemID );
			m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture( t_Item );
			// Two item ids show a grouped count (N0 turns 12345 into 12,345) followed by a table
			// string; any other item shows its name, X and the count.
			if( nMissionInfo.m_ItemID == 7000001 )
				m_ItemTitle.text = nMissionInfo.m_ItemCount.ToString( "N0" ) + " " + BCommonStringTBL.GetStringG( 220744 );
			else if( nMissionInfo.m_ItemID == 7000002 )
				m_ItemTitle.text = nMissionInfo.m_ItemCount.ToString( "N0" ) + " " + BCommonStringTBL.GetStringG( 220745 );
			else
				m_ItemTitle.text = BItemTBL.GetItemName( nMissionInfo.m_ItemID ) + " X " + nMissionInfo.m_ItemCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220746 );
		}
	}

	private void Key_RewardButton( MissionData nMissionData )
	{
		if( dg_RewardBtn != null )
			dg_RewardBtn( nMissionData );
	}

	private void Key_ReceivePopupButton()
	{
		if( dg_ReceivePopupBtn != null )
			dg_ReceivePopupBtn();
	}

	//=====================================================
	//	어느 쪽과도 연계되어 있는 것에게 알려줘야 하므로 델리게이트로 수행 한다
	//=====================================================
	public delegate void dgClick();
}
