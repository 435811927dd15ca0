/*
 * Builds substitution log text for the defending and attacking teams, and decides whether a
 * neighbouring outfielder takes over a ball an outfielder has misplayed. The two log methods
 * return early while the tutorial is active. Otherwise they label the team as own or other by
 * comparing its ID with the own-team ID stored for the current game mode. They then append the sub
 * list and the lineup list and hand the text to the level manager's log report. The cover check
 * takes the ball's position at its live time from the shared ball physics, compares reach times to
 * it, and switches the chosen fielder to follow-trace AI, returning whether it did.
 */
using UnityEngine;

// AI Player Manager
public partial class AIPlayerManager {
	//
	//선수교체 로그 찍기
	//
	public void	Log_ChangePitcher()
	{
		// Nothing is logged during the tutorial, and no team data is read.
		if (Singlton<TutoManager>.I.GetActive()) return;
		
		uint[] SubPitcherID;
		
		m_DefenseTeam.GetSubPitcherIDList(out SubPitcherID);
		
		string logstring;
		
		// Battle mode keeps the player's team ID in the battle mode data, while other modes use
		// the team UID in my team data, so the own-team test depends on the mode.
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID == m_DefenseTeam.GetTeamID())
			{
				logstring = string.Format("MYTEAM ID : {0}", m_DefenseTeam.GetTeamID());
			}
			else
			{
				logstring = string.Format("OTHERTEAM ID : {0}", m_DefenseTeam.GetTeamID());
			}
		}
		else
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == m_DefenseTeam.GetTeamID())
			{
				logstring = string.Format("MYTEAM ID : {0}", m_DefenseTeam.GetTeamID());
			}
			else
			{
				logstring = string.Format("OTHERTEAM ID : {0}", m_DefenseTeam.GetTeamID());
			}
		}
		
		
		
		// Each section starts on a new line and lists entries as 1-based position and ID, so IDs
		// 11 and 12 give "/ 1:11 / 2:12 ".
		logstring += string.Format("{0}-------------------- SUBPITCHER  ", System.Environment.NewLine);
		
		for (int i = 0; i < SubPitcherID.Length; ++i)
		{
			logstring += string.Format("/ {0}:{1} ", i+1, SubPitcherID[i]);
		}
		
		SubPitcherID = null;
		
		// The same variable is reused for the defender lineup IDs, because the sub list is already
		// written into the string.
		m_DefenseTeam.GetDefenderLineUpIDList(out SubPitcherID);
		
		logstring += string.Format("{0}-------------------- DEFENDERLINEUP  ", System.Environment.NewLine);

		for (int i = 0; i < SubPitcherID.Length; ++i)
		{
			logstring += string.Format("/ {0}:{1} ", i+1, SubPitcherID[i]);
		}
		
		GlobalData.GetLevelManager().ReportLogFile(logstring);
	}
	
	public void	Log_ChangeBatter()
	{
		// Works like Log_ChangePitcher, but for the attacking team, with the sub batter and batter
		// lineup lists.
		if (Singlton<TutoManager>.I.GetActive()) return;
		
		uint[] SubBatterID;
		
		m_AttackTeam.GetSubBatterIDList(out SubBatterID);
		
		string logstring;
		
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyTeamID == m_AttackTeam.GetTeamID())
			{
				logstring = string.Format("MYTEAM ID : {0}", m_AttackTeam.GetTeamID());
			}
			else
			{
				logstring = string.Format("OTHERTEAM ID : {0}", m_AttackTeam.GetTeamID());
			}
		}
		else
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == m_AttackTeam.GetTeamID())
			{
				logstring = string.Format("MYTEAM ID : {0}", m_AttackTeam.GetTeamID());
			}
			else
			{
				logstring = string.Format("OTHERTEAM ID : {0}", m_AttackTeam.GetTeamID());
			}
		}



		logstring += string.Format("{0}-------------------- SUBBATTER  ", System.Environment.NewLine);
		
		for (int i = 0; i < SubBatterID.Length; ++i)
		{
			logstring += string.Format("/ {0}:{1} ", i+1, SubBatterID[i]);
		}
		
		SubBatterID = null;
		
		m_AttackTeam.GetBatterLineUpIDList(out SubBatterID);
		
		logstring += string.Format("{0}---------------------BATTERLINEUP  ", System.Environment.NewLine);
		
		for (int i = 0; i < SubBatterID.Length; ++i)
		{
			logstring += string.Format("/ {0}:{1} ", i+1, SubBatterID[i]);
		}
		
		GlobalData.GetLevelManager().ReportLogFile(logstring);
	}
	
	//
	//야수실책 커버하기
	//
	public bool	OutFielderCatchErrorCoverPlayCheck(AIPLAYER_ROLE ErrorPlayerRole)
	{
		BallPhysics3	ballPhysics = GlobalData.GetBallPhysic();

		// The ball's position at its live time serves as the landing point that every reach time
		// is measured to.
		Vector3		LandingPosition = ballPhysics.GetPosition(ballPhysics.GetLiveTime());
		
		bool		DoResult = false;
		
		switch(ErrorPlayerRole)
		{
		case AIPLAYER_ROLE.eAPR_LFMAN:
			AIPlayer	FirstFielder1 = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			AIPlayer	SecondFielder1 = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);

			// The erring fielder's reach time gets 1.5 added, so the partner covers unless the
			// erring fielder is that far ahead. For example, LF at 2.0 becomes 3.5, so a CF at 3.0
			// is sent, but a CF at 3.5 is not, because the test is strict.
			float		FirstTime1 = (FirstFielder1.CalcReachTime(LandingPosition, false) + 1.5f);
			float		SecondTime1 = SecondFielder1.CalcReachTime(LandingPosition, false);
			
			if (FirstTime1 > SecondTime1)
			{
				SecondFielder1.BuildInfieldAI(LandingPosition, AI_STATUS2.eAS2_FOLLOW_TRACE, 0f);
				DoResult = true;
			}
			break;
		case AIPLAYER_ROLE.eAPR_RFMAN:
			AIPlayer	FirstFielder2 = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
			AIPlayer	SecondFielder2 = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);

			float		FirstTime2 = (FirstFielder2.CalcReachTime(LandingPosition, false) + 1.5f);
			float		SecondTime2 = SecondFielder2.CalcReachTime(LandingPosition, false);
			
			if (FirstTime2 > SecondTime2)
			{
				SecondFielder2.BuildInfieldAI(LandingPosition, AI_STATUS2.eAS2_FOLLOW_TRACE, 0f);
				DoResult = true;
			}
			break;
		case AIPLAYER_ROLE.eAPR_CFMAN:
			AIPlayer	FirstFielder3 = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
			AIPlayer    SecondFielder3_L = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
			AIPlayer    SecondFielder3_R = m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);

			float		FirstTime3 = (FirstFielder3.CalcReachTime(LandingPosition, false) + 1.5f);
			float		Second1Time3 = SecondFielder3_L.CalcReachTime(LandingPosition, false);
			float		Second2Time3 = SecondFielder3_R.CalcReachTime(LandingPosition, false);
			
			// Cover for the center fielder comes from the faster corner fielder, and when the
			// times are equal the right fielder is chosen.
			if(Second1Time3 < Second2Time3)
			{
				if (FirstTime3 > Second1Time3)
				{
					SecondFielder3_L.BuildInfieldAI(LandingPosition, AI_STATUS2.eAS2_FOLLOW_TRACE, 0f);
					DoResult = true;
				}
			}
			else
			{
				if (FirstTime3 > Second2Time3)
				{
					SecondFielder3_R.BuildInfieldAI(LandingPosition, AI_STATUS2.eAS2_FOLLOW_TRACE, 0f);
					DoResult = true;
				}
			}
			break;
		}
		
		// Stays false for any role other than the three outfielders, or when no partner beats the
		// handicapped time.
		return DoResult;
	}
};
