/*
 * Picks shop message codes and the shop category they lead to. Codes 7000600 and 7000601 map to
 * ITEM, and any other code, including the unset 0, maps to PREMIUM. Control_BattleModeShopInfo
 * sets BattleModeString from the team scores in the AI network simulation manager: 0 after a win,
 * otherwise a code chosen by how the player's team lost.
 */
using UnityEngine;
using System;

public class ShopButtonInfo : Singlton<ShopButtonInfo>
{
	public uint LeagueString = 0;
	public uint BattleModeString = 0;

	public eShopTBL_Category GetLeagueCategory()
	{
		switch(LeagueString){
		case 7000600 : return eShopTBL_Category.ITEM;
		case 7000601 : return eShopTBL_Category.ITEM;
		default:
			return eShopTBL_Category.PREMIUM;
		}
	}
	public eShopTBL_Category GetBattleModeCategory()
	{
		switch(BattleModeString){
		case 7000600 : return eShopTBL_Category.ITEM;
		case 7000601 : return eShopTBL_Category.ITEM;
		default:
			return eShopTBL_Category.PREMIUM;
		}
	}

	public void Control_BattleModeShopInfo(bool nWin)
	{
		BattleModeString = 0;
		
		if(nWin)
		{
			return;
		}
		
		TEAM_TYPE eTeamType = TEAM_TYPE.eTM_MAX;
		
		// The player's side is home when their team UID matches the home team's UID, and away
		// otherwise.
		if( GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_UID)
		{
			eTeamType = TEAM_TYPE.eTM_HOME;
		}
		else
		{
			eTeamType = TEAM_TYPE.eTM_AWAY;
		}	
		
		// A team total of 1 or less gives 7000604 before any inning is checked.
		if(GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)eTeamType].m_Score <= 1)
		{
			BattleModeString = 7000604;
			return;
		}
		
		int nEnemyResult = 0;
		int nPlayerResult = 0;

		// Sums the first eight innings; home innings go to nEnemyResult and away innings to
		// nPlayerResult, whichever side the player is on.
		for(int i = 0; i < 8; ++i)
		{
			if(GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count > i)
			{
				nEnemyResult += GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i];

				if(GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore.Count > i)
				{
					nPlayerResult += GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i];
				}
				else
				{
					Debug.LogError(" ㅡㅡ eTM_AWAY : " + GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore.Count);
				}
			}
			else
			{
				Debug.LogError(" ㅡㅡ  eTM_HOME: " + GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count);
			}


		}
				
		// Gives 7000603 when the player's side trailed after eight innings; for example, playing
		// away with home 3 and away 2, the away total is lower.
		if(eTeamType == TEAM_TYPE.eTM_HOME)
		{
			if(nEnemyResult < nPlayerResult)
			{
				BattleModeString = 7000603;
				return;
			}
		}
		else
		{
			if(nPlayerResult < nEnemyResult)
			{
				BattleModeString = 7000603;
				return;
			}			
		}
		
		nEnemyResult = 0;
		nPlayerResult = 0;
		
		// Otherwise gives 7000602 when the other side scored at least three runs in the first
		// three innings; if neither case applies the code stays 0.
		for(int i = 0; i < 3; ++i)
		{
			if(GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore.Count > i)
			{
				nEnemyResult += GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_InningScore[i];
				nPlayerResult += GlobalData.g_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_InningScore[i];				
			}
		}
		
		if(eTeamType == TEAM_TYPE.eTM_HOME)
		{
			if(nPlayerResult >= 3)
			{
				BattleModeString = 7000602;
				return;
			}
		}
		else
		{
			if(nEnemyResult >= 3)
			{
				BattleModeString = 7000602;
				return;
			}
			
		}
	}
}
