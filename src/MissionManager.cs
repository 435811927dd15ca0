/*
 * Holds the player's basic and daily mission lists and advances their progress. Initialize creates
 * the lists and the network helper and must run first, and Control_NetManager must be called
 * before any request is sent. Control_CheckDailyMission either asks the server for the daily ids
 * or, when it already has them, calls Control_ArrangeMission. That method rebuilds both lists from
 * the mission tables, arranges them between a storage read and a storage write, then counts the
 * first visit. Gameplay reports progress through Control_SuccessMission, and a server confirmation
 * turns a mission to Reward through Control_MissionStateReward; the complete counts and new-tag
 * flag feed the main menu popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionManager 
{
	public s_NetManager 		m_NetManager;
	public MissionNetwork 		m_Network;

	public List<MissionData>	m_BasicMission;
	/// <summary>
	/// Table uids that the arranging step treats as already-rewarded basic missions.
	/// </summary>
	public List<int>			m_CompleteBasicMissionID;
	public List<MissionData>	m_DailyMission;
	/// <summary>
	/// Daily ids received from the server; Control_ApplyDailyMission copies them into
	/// m_DailyMission.
	/// </summary>
	public List<DailyMissionData> m_DailyMissionData;
	/// <summary>
	/// Set by the network helper after a daily update answer; nothing in this class reads it.
	/// </summary>
	public bool					m_DailyUpdate;

	/// <summary>
	/// This class only ever sets it to true, whenever a mission turns Complete.
	/// </summary>
	public bool					m_MainmenuNewTag;
	public int					m_CompleteBasicMissionCount;
	public int					m_CompleteDailyMissionCount;
	public eMission				m_MissionType;
	public bool 				m_TeamCreate;
	/// <summary>
	/// Set by the main menu popup so its alert shows only once.
	/// </summary>
	public bool					m_MainmenuPopupCheck;

	//=====================================================
	// 초기화
	//=====================================================
	public bool Initialize()
	{
		////////////////////////////////////////
		// 네트워크 패킷 생성
		//----------------------------------------
		m_Network = new MissionNetwork();
		m_Network.Initialize( this );
		////////////////////////////////////////

		m_BasicMission = new List<MissionData>();
		m_CompleteBasicMissionID = new List<int>();
		m_DailyMission = new List<MissionData>();
		m_DailyMissionData = new List<DailyMissionData>();

		return true;
	}

	public void Control_NetManager( s_NetManager nNetManager )
	{
		m_NetManager = nNetManager;		
	}

	public void Control_BasicClear()
	{
		m_BasicMission.Clear();
		m_CompleteBasicMissionID.Clear();
	}

	public void Control_DailyClear()
	{
		m_DailyMission.Clear();
		m_DailyMissionData.Clear();
	}

	public void Control_CheckDailyMission()
	{
		// An empty daily list means no ids yet, so the server is asked instead; its answer handler
		// then calls Control_ArrangeMission itself.
		if( m_DailyMissionData.Count <= 0 )
		{
			m_Network.Request_DailyMissionUpdate();
		}
		else
		{
			Control_ArrangeMission();
		}
	}

	public void Control_ArrangeMission()
	{
		// Both lists are rebuilt from the tables before the storage read and arranged after it;
		// the storage write follows the arranging, and the first-visit progress is added last.
		Control_ApplyBasicMission();
		Control_ApplyDailyMission();

		GlobalData.GetLevelManager().m_GameDataStorage.m_MissionDataDB.ReadData();

		Control_ArrangeBasicMission();
		Control_ArrangeDailyMission();

		GlobalData.GetLevelManager().m_GameDataStorage.m_MissionDataDB.WriteData();

		Control_SuccessMission( eMissionValue.TODAY_CHECK_FIRSTVISIT, 1);
	}
	
	public void Control_ApplyBasicMission()
	{
		// Appends one Accept entry with a count of 0 per table uid, skipping uids whose platform
		// is Ios; it does not clear m_BasicMission first, so a second call without
		// Control_BasicClear adds every entry again.
		List<uint> t_MissionBasic = BMissionTBL.GetMissionBasicUID();
		for( int i=0; i<t_MissionBasic.Count; i++ )
		{
			MissionInfo t_Info = BMissionTBL.GetMissionBasic( t_MissionBasic[i] );
			if( t_Info.m_Platform == eMissionPlatform.Ios )
				continue;
			MissionData t_Data = new MissionData();
			t_Data.m_ID = (int)t_MissionBasic[i];
			t_Data.m_Count = 0;
			t_Data.m_State = eMissionState.Accept;
			m_BasicMission.Add( t_Data );
		}
	}

	public void Control_ApplyDailyMission()
	{
		// Copies each server entry's id and state, starting every count at 0.
		for( int i=0; i<m_DailyMissionData.Count; i++ )
		{
			MissionInfo t_Info = BMissionTBL.GetMissionDaily( (uint)m_DailyMissionData[i].m_ID );

			MissionData t_Data = new MissionData();
			t_Data.m_ID = m_DailyMissionData[i].m_ID;
			t_Data.m_Count = 0;
			t_Data.m_State = m_DailyMissionData[i].m_State;
			m_DailyMission.Add( t_Data );
		}
	}
	
	//=====================================================
	// 수행된 미션들을 정리 한다.
	//=====================================================
	public void Control_ArrangeBasicMission()
	{
		int t_Basic;
		int t_Index;
		MissionInfo t_Mission;
		bool t_CheckCleard = false;

		// Recounted from zero on each call; only entries that are not in the cleared-id list and
		// end this pass as Complete add to it.
		m_CompleteBasicMissionCount = 0;
		for( t_Basic=0; t_Basic<m_BasicMission.Count; t_Basic++ )
		{
			t_CheckCleard = false;
			t_Mission = null;
			t_Mission = BMissionTBL.GetMissionBasic( (uint)m_BasicMission[ t_Basic ].m_ID );
			
			// 클리어한 미션리스트인지 체크하여 클리어된 미션이면 m_Count 최대치로 설정하고
			// onReward 상태로 둔다
			for( t_Index=0; t_Index<m_CompleteBasicMissionID.Count; t_Index++ )
			{
				// A match ends the inner loop by pushing t_Index past the end.
				if( t_Mission.m_UID == m_CompleteBasicMissionID[t_Index] )
				{
					t_CheckCleard = true;
					t_Index = m_CompleteBasicMissionID.Count;
				}
			}
			
			if( t_CheckCleard )
			{
				// Cleared missions show a count on the goal side: with target 10, Equals shows 10,
				// Greater 11 and Less 9.
				m_BasicMission[ t_Basic ].m_State = eMissionState.Reward;
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count;
					break;
				case eMissionCondition.Greater :
					m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count + 1;
					break;
				case eMissionCondition.Less :
					m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count - 1;
					break;
				}
			}
			else
			{
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					// Uncleared missions are clamped only when they meet the goal: Greater with
					// target 10 and count 12 becomes 11 and Complete, while a count of 10 stays
					// Accept.
					if( m_BasicMission[ t_Basic ].m_Count >= t_Mission.m_Count )
					{
						m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count;				
						m_BasicMission[ t_Basic ].m_State = eMissionState.Complete;
					}
					break;
				case eMissionCondition.Greater :
					if( m_BasicMission[ t_Basic ].m_Count > t_Mission.m_Count )
					{
						m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count + 1;				
						m_BasicMission[ t_Basic ].m_State = eMissionState.Complete;
					}
					break;
				case eMissionCondition.Less :
					if( m_BasicMission[ t_Basic ].m_Count < t_Mission.m_Count )
					{
						m_BasicMission[ t_Basic ].m_Count = t_Mission.m_Count - 1;				
						m_BasicMission[ t_Basic ].m_State = eMissionState.Complete;
					}
					break;
				}

				// An entry already Complete before this pass also counts here, even if its count
				// fails the check above.
				if( m_BasicMission[ t_Basic ].m_State == eMissionState.Complete )
				{
					m_MainmenuNewTag = true;
					m_CompleteBasicMissionCount++;
				}
			}
		}
	}

	//=====================================================
	// 수행된 미션들을 정리 한다.
	//=====================================================
	public void Control_ArrangeDailyMission()
	{
		int t_Index;
		MissionInfo t_Mission;
		
		// Same rules as the basic pass, except that a Reward state already on the entry, rather
		// than an id list, marks it as cleared.
		m_CompleteDailyMissionCount = 0;
		for( t_Index=0; t_Index<m_DailyMission.Count; t_Index++ )
		{
			t_Mission = null;
			t_Mission = BMissionTBL.GetMissionDaily( (uint)m_DailyMission[ t_Index ].m_ID );

			if( m_DailyMission[ t_Index ].m_State == eMissionState.Reward )
			{
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count;
					break;
				case eMissionCondition.Greater :
					m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count + 1;
					break;
				case eMissionCondition.Less :
					m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count - 1;
					break;
				}
			}
			else
			{
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					if( m_DailyMission[ t_Index ].m_Count >= t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count;				
						m_DailyMission[ t_Index ].m_State = eMissionState.Complete;
					}
					break;
				case eMissionCondition.Greater :
					if( m_DailyMission[ t_Index ].m_Count > t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count + 1;				
						m_DailyMission[ t_Index ].m_State = eMissionState.Complete;
					}
					break;
				case eMissionCondition.Less :
					if( m_DailyMission[ t_Index ].m_Count < t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count - 1;				
						m_DailyMission[ t_Index ].m_State = eMissionState.Complete;
					}
					break;
				}
				
				if( m_DailyMission[ t_Index ].m_State == eMissionState.Complete )
				{
					m_MainmenuNewTag = true;
					m_CompleteDailyMissionCount++;
				}
			}
		}
	}

	//=====================================================
	// 수행된 미션들을 정리 한다.
	//=====================================================
	public void Control_SuccessMission( eMissionValue nMissionValue, int nCount )
	{
		int t_Index;
		MissionInfo t_Mission;
		bool t_Check = false;

		// Both totals start from the missions already Complete and add those that change state
		// in this call.
		m_CompleteBasicMissionCount = CountCompleteMission( m_BasicMission );
		for( t_Index=0; t_Index<m_BasicMission.Count; t_Index++ )
		{
			t_Check = false;
			t_Mission = null;
			t_Mission = BMissionTBL.GetMissionBasic( (uint)m_BasicMission[ t_Index ].m_ID );
			// Only the first entry whose table value matches nMissionValue is updated, because
			// setting t_Index to the list count ends the loop.
			if( t_Mission.m_Value == nMissionValue )
			{
				// Progress is added in any state, but only an Accept entry that reaches its goal
				// turns Complete and raises the count. Example: Equals with target 3, count 2 and
				// nCount 5 gives 7, which is clamped to 3 and turns Complete.
				m_BasicMission[ t_Index ].m_Count += nCount;
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					if( m_BasicMission[ t_Index ].m_Count >= t_Mission.m_Count )
					{
						m_BasicMission[ t_Index ].m_Count = t_Mission.m_Count;
						if( m_BasicMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				case eMissionCondition.Greater :
					if( m_BasicMission[ t_Index ].m_Count > t_Mission.m_Count )
					{
						m_BasicMission[ t_Index ].m_Count = t_Mission.m_Count + 1;
						if( m_BasicMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				case eMissionCondition.Less :
					if( m_BasicMission[ t_Index ].m_Count < t_Mission.m_Count )
					{
						m_BasicMission[ t_Index ].m_Count = t_Mission.m_Count - 1;
						if( m_BasicMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				}
				
				if( t_Check )
				{
					m_BasicMission[ t_Index ].m_State = eMissionState.Complete;
					m_MainmenuNewTag = true;
					m_CompleteBasicMissionCount++;
				}
				
				t_Index = m_BasicMission.Count;
			}
		}
		
		// The daily list goes through the same steps on its own, so one value can advance one
		// basic and one daily mission.
		m_CompleteDailyMissionCount = CountCompleteMission( m_DailyMission );
		for( t_Index=0; t_Index<m_DailyMission.Count; t_Index++ )
		{
			t_Check = false;
			t_Mission = null;
			t_Mission = BMissionTBL.GetMissionDaily( (uint)m_DailyMission[ t_Index ].m_ID );
			if( t_Mission.m_Value == nMissionValue )
			{
				m_DailyMission[ t_Index ].m_Count += nCount;
				switch( t_Mission.m_Condition )
				{
				case eMissionCondition.Equals :
					if( m_DailyMission[ t_Index ].m_Count >= t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count;
						if( m_DailyMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				case eMissionCondition.Greater :
					if( m_DailyMission[ t_Index ].m_Count > t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count + 1;
						if( m_DailyMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				case eMissionCondition.Less :
					if( m_DailyMission[ t_Index ].m_Count < t_Mission.m_Count )
					{
						m_DailyMission[ t_Index ].m_Count = t_Mission.m_Count - 1;
						if( m_DailyMission[ t_Index ].m_State == eMissionState.Accept )
						{
							t_Check = true;
						}
					}
					break;
				}
				
				if( t_Check )
				{
					m_DailyMission[ t_Index ].m_State = eMissionState.Complete;
					m_MainmenuNewTag = true;
					m_CompleteDailyMissionCount++;
				}
				
				t_Index = m_DailyMission.Count;
			}
		}

		// Every call writes storage, even when no mission matched.
		GlobalData.GetLevelManager().m_GameDataStorage.m_MissionDataDB.WriteData();
	}

	/// <summary>
	/// Counts only Complete entries; Accept and Reward entries are left out.
	/// </summary>
	private int CountCompleteMission( List<MissionData> nList )
	{
		int t_Count = 0;
		for( int i=0; i<nList.Count; i++ )
		{
			if( nList[ i ].m_State == eMissionState.Complete )
				t_Count++;
		}
		return t_Count;
	}

	/// <summary>
	/// Finds the entry by table uid, marks it Reward and sets the same display count as the
	/// arranging step; an id that is not in the list changes nothing.
	/// </summary>
	public void Control_MissionStateReward( eMission nMission, MissionInfo nMissionInfo )
	{
		int i;

		if( nMission == eMission.Daily )
		{
			for( i=0; i<m_DailyMission.Count; i++ )
			{
				if( m_DailyMission[ i ].m_ID == nMissionInfo.m_UID )
				{
					m_DailyMission[ i ].m_State = eMissionState.Reward;
					switch( nMissionInfo.m_Condition )
					{
					case eMissionCondition.Equals :
						m_DailyMission[ i ].m_Count = nMissionInfo.m_Count;
						break;
					case eMissionCondition.Greater :
						m_DailyMission[ i ].m_Count = nMissionInfo.m_Count + 1;
						break;
					case eMissionCondition.Less :
						m_DailyMission[ i ].m_Count = nMissionInfo.m_Count - 1;
						break;
					}

					i = m_DailyMission.Count;
				}
			}
		}
		else
		{
			for( i=0; i<m_BasicMission.Count; i++ )
			{
				if( m_BasicMission[ i ].m_ID == nMissionInfo.m_UID )
				{
					m_BasicMission[ i ].m_State = eMissionState.Reward;
					switch( nMissionInfo.m_Condition )
					{
					case eMissionCondition.Equals :
						m_BasicMission[ i ].m_Count = nMissionInfo.m_Count;
						break;
					case eMissionCondition.Greater :
						m_BasicMission[ i ].m_Count = nMissionInfo.m_Count + 1;
						break;
					case eMissionCondition.Less :
						m_BasicMission[ i ].m_Count = nMissionInfo.m_Count - 1;
						break;
					}

					i = m_BasicMission.Count;
				}
			}
		}
	}

	public void Control_BasicMissionSocialReport()
	{
		// Reports 100 percent progress for each basic mission already in Reward, using its
		// m_AndroidPGS key.
		for( int i=0; i<m_BasicMission.Count; i++ )
		{
			if( m_BasicMission[ i ].m_State == eMissionState.Reward )
			{
				MissionInfo t_Mission = BMissionTBL.GetMissionBasic( (uint)m_BasicMission[ i ].m_ID );

				SocialManager.ReportProgress( t_Mission.m_AndroidPGS, 100.0 );
			}
		}
	}

	public void Key_Error( GameObject go )
	{
		// Popup close callbacks from the network helper land here and are passed on only while the
		// mission scene is current.
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
		{
			MissionSceneManager t_MissionScene = (MissionSceneManager)GlobalData.GetGameManager();
			
			if( t_MissionScene != null )
			{
				t_MissionScene.Key_Error( go );
			}
		}
	}

	public void Key_DailyMissionRefresh( GameObject go )
	{
		if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MissionScene )
		{
			MissionSceneManager t_MissionScene = (MissionSceneManager)GlobalData.GetGameManager();
			
			if( t_MissionScene != null )
			{
				t_MissionScene.Key_DailyMissionRefresh( go );
			}
		}
	}

	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		// All incoming mission packets are routed through the network helper.
		m_Network.OnReceiveServerMessage( pType );
	}
}
