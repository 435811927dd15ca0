using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The batting side on the bases: four slots indexed by AIATK_PLAYER_ROLE (the runners on first,
/// second and third, then the hitter), and the players of this play who scored or were put out.
/// It starts the runs (on a hit, a steal, the user's base buttons), hears each runner reach his
/// base, and at the end of a play settles the runners on their new bases and the hitter's record.
/// </summary>
public class AIBaseRunnerManager
{
	private AIPlayerManager		m_AIManager		= null;
	private AIPlayer[]			m_PlayerList	= new AIPlayer[4];
	private List<AIPlayer>		m_HomeInList	= new List<AIPlayer>();
	private List<AIPlayer>		m_OutList		= new List<AIPlayer>();
	private int					m_nLeadLevel	= 0;

	/// <summary>
	/// The hitter's result of this turn is recorded; the scene clears it when the next turn starts.
	/// </summary>
	public bool					m_isCalc		= false;

	public AIBaseRunnerManager()
	{
	}

	public void Initilaize(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;
		m_HomeInList.Clear();
		m_OutList.Clear();
		for (int i = 0; i < m_PlayerList.Length; i++)
			m_PlayerList[i] = null;
	}

	#region 베이스
	// 1루 0, 2루 1, 3루 2, 홈 3
	private static int BaseIndex(AI_BASE_RUNNING eBase)
	{
		switch (eBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:	return 0;
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:	return 1;
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:	return 2;
		case AI_BASE_RUNNING.eABR_TO_HOME:		return 3;
		}
		return -1;
	}

	private static AI_BASE_RUNNING ToBase(int nBase)
	{
		switch (nBase)
		{
		case 0:		return AI_BASE_RUNNING.eABR_TO_1B;
		case 1:		return AI_BASE_RUNNING.eABR_TO_2B;
		case 2:		return AI_BASE_RUNNING.eABR_TO_3B;
		case 3:		return AI_BASE_RUNNING.eABR_TO_HOME;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	private static AI_BASE_RUNNING BackToBase(int nBase)
	{
		switch (nBase)
		{
		case 0:		return AI_BASE_RUNNING.eABR_BACK_TO_1B;
		case 1:		return AI_BASE_RUNNING.eABR_BACK_TO_2B;
		case 2:		return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	private Vector3 GetBasePos(int nBase)
	{
		return m_AIManager.GetBaseRolePos((AIBASE_PLAYER_ROLE)nBase);
	}

	/// <summary>
	/// The base a player stands on or runs to: from his running state, else from his slot (the
	/// hitter at the plate has none, -1).
	/// </summary>
	private int GetCurrBase(int nSlot)
	{
		AIPlayer p = m_PlayerList[nSlot];
		int nBase = BaseIndex(p.m_CurrRunningState);
		if (nBase >= 0)
			return nBase;
		return nSlot < 3 ? nSlot : -1;
	}

	// 주자가 출발한 베이스 (타자는 -1)
	private static int GetOriginBase(int nSlot)
	{
		return nSlot < 3 ? nSlot : -1;
	}

	private bool IsAIOffence()
	{
		return m_AIManager.m_HDLSceneManager.IsOffencePlayByAI();
	}
	#endregion

	#region 주자 목록
	public AIPlayer GetPlayer(AIATK_PLAYER_ROLE role)
	{
		return GetPlayer((int)role);
	}

	public AIPlayer GetPlayer(int nSlot)
	{
		if (nSlot < 0 || nSlot >= m_PlayerList.Length)
			return null;
		return m_PlayerList[nSlot];
	}

	private int FindSlot(AIPlayer aiPlayer)
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] == aiPlayer)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Puts a new hitter or runner in his slot (by his role).
	/// </summary>
	public void CreatePlayer(PLAY_SCENE_TYPE playType, AIPlayer aiPlayer)
	{
		aiPlayer.SetAIManager(m_AIManager);
		aiPlayer.ResetPlayState();

		switch (aiPlayer.GetAIRole())
		{
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:	m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] = aiPlayer;	break;
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:	m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] = aiPlayer;	break;
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:	m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] = aiPlayer;	break;
		default:
			aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_HITTER);
			aiPlayer.m_hitResult = AI_HIT_RESULT.eAHR_NONE;
			aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
			m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] = aiPlayer;
			break;
		}
	}

	/// <summary>
	/// A pinch hitter or runner takes the place, and the state, of the player in that slot.
	/// </summary>
	public void ChangePlayer(PLAY_SCENE_TYPE playType, AIATK_PLAYER_ROLE role, AIPlayer aiPlayer)
	{
		AIPlayer old = m_PlayerList[(int)role];
		m_PlayerList[(int)role] = aiPlayer;
		aiPlayer.SetAIManager(m_AIManager);
		aiPlayer.ResetPlayState();

		if (old != null && old != aiPlayer)
		{
			aiPlayer.SetAIRole(old.GetAIRole());
			aiPlayer.m_OnBasePitcher = old.m_OnBasePitcher;
			if (old.GetGameObject() != null && aiPlayer.GetGameObject() != null)
			{
				aiPlayer.SetPosition(old.GetPosition());
				aiPlayer.GetGameObject().transform.rotation = old.GetGameObject().transform.rotation;
				old.GetGameObject().SetActive(false);
			}
		}

		if (role == AIATK_PLAYER_ROLE.eAAPR_HITTER)
		{
			m_AIManager.m_BattingInfo.m_Hitter = aiPlayer;
		}
	}

	public void RunnerOut(AIATK_PLAYER_ROLE role)
	{
		AIPlayer p = m_PlayerList[(int)role];
		if (p == null)
			return;
		m_PlayerList[(int)role] = null;
		m_OutList.Add(p);
	}

	public void RunnerHomeIn(AIATK_PLAYER_ROLE role)
	{
		AIPlayer p = m_PlayerList[(int)role];
		if (p == null)
			return;
		m_PlayerList[(int)role] = null;
		m_HomeInList.Add(p);
	}

	public int GetHomeInRunnerCount()
	{
		return m_HomeInList.Count;
	}

	public void ClearHomeInPlayer()
	{
		HidePlayers(m_HomeInList);
		m_HomeInList.Clear();
	}

	public void ClearOutPlayer()
	{
		HidePlayers(m_OutList);
		m_OutList.Clear();
	}

	public void ClearRunnerObject()
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null && m_PlayerList[i].GetGameObject() != null)
				m_PlayerList[i].GetGameObject().SetActive(false);
			m_PlayerList[i] = null;
		}
	}

	public void ClearAllPlayer()
	{
		ClearHomeInPlayer();
		ClearOutPlayer();
		ClearRunnerObject();
	}

	private static void HidePlayers(List<AIPlayer> list)
	{
		foreach (AIPlayer p in list)
		{
			// He leaves the play: his walk to the dugout ends here, not later, when he may be fielding.
			p.ResetPlayState();
			if (p.GetGameObject() != null)
				p.GetGameObject().SetActive(false);
		}
	}

	public int GetBaseRunnerCount()
	{
		int nCount = 0;
		for (int i = 0; i < 3; i++)
		{
			if (m_PlayerList[i] != null)
				nCount++;
		}
		return nCount;
	}

	public bool IsEmptyBaseRunner()
	{
		return GetBaseRunnerCount() == 0;
	}

	/// <summary>
	/// No one on the bases, and the hitter (if any) not running.
	/// </summary>
	public bool IsEmptyRunner()
	{
		AIPlayer hitter = m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];
		return IsEmptyBaseRunner() && (hitter == null || hitter.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE);
	}

	public bool IsScoringPosition()
	{
		return m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null || m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null;
	}

	/// <summary>
	/// The slot of the first runner on base, from first base up, with him; eABPR_NONE for none.
	/// </summary>
	public int GetFirstBaseRunner(out AIPlayer aiRunner)
	{
		for (int i = 0; i < 3; i++)
		{
			if (m_PlayerList[i] != null)
			{
				aiRunner = m_PlayerList[i];
				return i;
			}
		}
		aiRunner = null;
		return (int)AIBASE_PLAYER_ROLE.eABPR_NONE;
	}

	/// <summary>
	/// The runner farthest round the bases.
	/// </summary>
	public AIPlayer GetLeadBaseRunner()
	{
		for (int i = 2; i >= 0; i--)
		{
			if (m_PlayerList[i] != null)
				return m_PlayerList[i];
		}
		return null;
	}

	/// <summary>
	/// The runner slots from the lead runner back, then the hitter: 2, 1, 0, 3, then -1.
	/// </summary>
	public int AscendRunnerIndex(int nSlot)
	{
		switch (nSlot)
		{
		case 2:		return 1;
		case 1:		return 0;
		case 0:		return 3;
		}
		return -1;
	}

	public int DescendRunnerIndex(int nSlot)
	{
		return AscendRunnerIndex(nSlot);
	}

	public int GetLeadLevel()					{ return m_nLeadLevel; }
	public void SetLeadLevel(int nLevel)		{ m_nLeadLevel = nLevel; }
	#endregion

	#region 주자 상태
	public bool IsRunningPlayer()
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null && (m_PlayerList[i].IsRunning() || m_PlayerList[i].IsFlyLead()))
				return true;
		}
		return false;
	}

	public bool IsRunningPlayer(AIATK_PLAYER_ROLE role)
	{
		AIPlayer p = m_PlayerList[(int)role];
		return p != null && (p.IsRunning() || p.IsFlyLead());
	}

	/// <summary>
	/// The runner on his way to (or back to) a base and not there yet, the nearest one.
	/// </summary>
	public bool IsRunningPlayer(AIBASE_PLAYER_ROLE baseRole, out AIPlayer aiRunner)
	{
		aiRunner = null;
		if (GameRule.IsBasePlayer(baseRole) == false)
			return false;

		Vector3 v3Base = GetBasePos((int)baseRole);
		float fNearest = float.MaxValue;
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null || p.IsBaseReach() || BaseIndex(p.m_CurrRunningState) != (int)baseRole)
				continue;

			float fDist = Vector3.Distance(p.GetPosition(), v3Base);
			if (fDist < fNearest)
			{
				fNearest = fDist;
				aiRunner = p;
			}
		}
		return aiRunner != null;
	}

	/// <summary>
	/// Someone stands on, or is bound for, the base.
	/// </summary>
	public bool CheckRunnerInBase(AIBASE_PLAYER_ROLE baseRole)
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null && GetCurrBase(i) == (int)baseRole)
				return true;
		}
		return false;
	}

	/// <summary>
	/// A runner has reached that base and stands on it.
	/// </summary>
	public bool CheckBaseRunner(AI_BASE_RUNNING eBase)
	{
		int nBase = BaseIndex(eBase);
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null && GetCurrBase(i) == nBase && m_PlayerList[i].IsBaseReach())
				return true;
		}
		return false;
	}

	/// <summary>
	/// Two runners stand on one base: outRole1 is the one who was ahead, outRole2 the one who came
	/// up behind him.
	/// </summary>
	public bool CheckOneBaseTwoRunner(out AIATK_PLAYER_ROLE outRole1, out AIATK_PLAYER_ROLE outRole2)
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] == null || m_PlayerList[i].IsBaseReach() == false)
				continue;
			for (int j = i + 1; j < m_PlayerList.Length; j++)
			{
				if (m_PlayerList[j] == null || m_PlayerList[j].IsBaseReach() == false)
					continue;
				if (GetCurrBase(i) >= 0 && GetCurrBase(i) == GetCurrBase(j))
				{
					bool bIAhead = GetOriginBase(i) > GetOriginBase(j);
					outRole1 = (AIATK_PLAYER_ROLE)(bIAhead ? i : j);
					outRole2 = (AIATK_PLAYER_ROLE)(bIAhead ? j : i);
					return true;
				}
			}
		}
		outRole1 = AIATK_PLAYER_ROLE.eAAPR_NONE;
		outRole2 = AIATK_PLAYER_ROLE.eAAPR_NONE;
		return false;
	}

	/// <summary>
	/// On a batted ball the hitter is forced, and each runner with every base behind him taken.
	/// </summary>
	public void SetRunnerForceOutState()
	{
		bool bForce = m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null;
		if (bForce)
			m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].SetForceOutState(true);

		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
			{
				bForce = false;
				continue;
			}
			p.SetForceOutState(bForce);
		}
	}

	/// <summary>
	/// The runner has to go on to the next base again; the AI sends him.
	/// </summary>
	public void SetRunnerForceOutState(AIPlayer aiRunner)
	{
		if (aiRunner == null)
			return;

		aiRunner.SetForceOutState(true);
		int nSlot = FindSlot(aiRunner);
		if (nSlot >= 0 && IsAIOffence() && aiRunner.IsRunning() == false)
		{
			int nNext = GetCurrBase(nSlot) + 1;
			if (nNext <= 3)
				aiRunner.RunToBase(ToBase(nNext), GetBasePos(nNext));
		}
	}

	/// <summary>
	/// Every forced runner has reached his base.
	/// </summary>
	public bool IsForceOutRunnerAllSafe()
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.IsForceOutState() && p.IsBaseReach() == false)
				return false;
		}
		return true;
	}

	/// <summary>
	/// A runner was put out: the runners ahead of him are no longer forced.
	/// </summary>
	public void ChangeRunnerInfo(AIATK_PLAYER_ROLE outRole)
	{
		int nOrigin = GetOriginBase((int)outRole);
		for (int i = 0; i < 3; i++)
		{
			if (m_PlayerList[i] != null && GetOriginBase(i) > nOrigin)
				m_PlayerList[i].SetForceOutState(false);
		}
	}

	/// <summary>
	/// Runs scored on this play are held while a force out could still end the inning with two
	/// out.
	/// </summary>
	public bool IsWaitScore()
	{
		return m_AIManager.m_HDLSceneManager.GetOutCount() >= 2 && IsForceOutRunnerAllSafe() == false;
	}

	/// <summary>
	/// The held runs count now.
	/// </summary>
	public void CalcHomeInScore()
	{
		foreach (AIPlayer p in m_HomeInList)
		{
			if (p.IsWaitRun() == false)
				continue;

			p.SetWaitRun(false);
			m_AIManager.AddRuns(p);
			AI_BALL_STATUS status = m_AIManager.GetAIBallStatus();
			if (status != AI_BALL_STATUS.eABS_STEAL_STATUS && status != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				m_AIManager.m_BattingInfo.m_RBI++;
			m_AIManager.m_HDLSceneManager.AddGamePoint(false);
		}
	}

	public void ForceCalcHomeInScore()
	{
		CalcHomeInScore();
	}

	public bool IsBaseOnBallsStealState()
	{
		bool bSteal = false;
		bool bForce = true;
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
			{
				bForce = false;
				continue;
			}
			if (p.m_bSelectSteal)
			{
				bSteal = true;
				if (bForce == false)
					return false;
			}
		}
		return bSteal;
	}
	#endregion

	#region 주루
	/// <summary>
	/// The ball has been hit: the hitter runs to first; forced runners run (all of them with two
	/// out); on a fly with fewer than two out the runners go part of the way and wait.
	/// </summary>
	public void SetBallStatus()
	{
		AI_BALL_STATUS status = m_AIManager.GetAIBallStatus();
		if (status == AI_BALL_STATUS.eABS_FOUL_STATUS || status == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
			return;

		bool bTwoOut = m_AIManager.m_HDLSceneManager.GetOutCount() >= 2;
		bool bFly = status == AI_BALL_STATUS.eABS_FLY_STATUS || status == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS;

		AIPlayer hitter = m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];
		if (hitter != null)
		{
			hitter.ActivePersonalEquip(false);
			hitter.RunToBase(AI_BASE_RUNNING.eABR_TO_1B, GetBasePos(0));
		}

		bool bForce = hitter != null;
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
			{
				bForce = false;
				continue;
			}

			if (bFly && bTwoOut == false)
				p.FlyLead(ToBase(i + 1), GetBasePos(i), GetBasePos(i + 1));
			else if (bForce || bTwoOut)
				p.RunToBase(ToBase(i + 1), GetBasePos(i + 1));
		}
	}

	/// <summary>
	/// Sends the runner whose next base that is: one standing still starts, one on his way there
	/// is told to go on when he arrives.
	/// </summary>
	public bool ActiveRun(AI_BASE_RUNNING eBase)
	{
		int nBase = BaseIndex(eBase);
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null || GetCurrBase(i) != nBase - 1 || p.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
				continue;

			if (p.IsRunning() && p.IsBaseReturn() == false)
				p.SetRunNextBase(true);
			else
				p.RunToBase(ToBase(nBase), GetBasePos(nBase));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sends back to that base the runner who left it, unless (bForce aside) he is forced on.
	/// </summary>
	public bool ActiveBackRun(AI_BASE_RUNNING eBase, bool bForce)
	{
		int nBase = BaseIndex(eBase);
		bool bRun = false;
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null || (p.IsForceOutState() && bForce == false))
				continue;

			bool bLeft = (p.m_CurrRunningState == ToBase(nBase + 1) && p.IsBaseReach() == false) ||
				(p.IsFlyLead() && GetOriginBase(i) == nBase);
			if (bLeft)
			{
				p.RunToBase(BackToBase(nBase), GetBasePos(nBase));
				bRun = true;
			}
		}
		return bRun;
	}

	public bool ActiveAllNextBaseRun()
	{
		bool bRun = false;
		for (int i = 2; i >= 0; i--)
		{
			if (m_PlayerList[i] != null)
				bRun |= ActiveRun(ToBase(GetCurrBase(i) + 1));
		}
		AIPlayer hitter = m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];
		if (hitter != null && hitter.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE)
			bRun |= ActiveRun(ToBase(GetCurrBase((int)AIATK_PLAYER_ROLE.eAAPR_HITTER) + 1));
		return bRun;
	}

	public bool ActiveAllBackBaseRun()
	{
		bool bRun = false;
		for (int nBase = 0; nBase < 3; nBase++)
			bRun |= ActiveBackRun(BackToBase(nBase), false);
		return bRun;
	}

	/// <summary>
	/// A fielder is about to throw to a base: an AI runner heading there who would lose the race
	/// against the throw goes back.
	/// </summary>
	public void ActiveBackBaseRun(AIPlayer aiThrower, AIPlayer aiTarget)
	{
		int nBase = (int)aiTarget.GetBaseRole();
		if (nBase < 1 || nBase > 3)
			return;

		Vector3 v3Base = GetBasePos(nBase);
		float fThrowSpeed = aiThrower.GetThrowPower() / PhysicsUtil.cfBallMass;
		float fThrowTime = Vector3.Distance(aiThrower.GetPosition(), v3Base) / fThrowSpeed;

		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null || p.IsForceOutState() || p.IsBaseReach() || p.m_CurrRunningState != ToBase(nBase))
				continue;

			float fRunTime = Vector3.Distance(p.GetPosition(), v3Base) / p.GetRunSpeed();
			if (fRunTime > fThrowTime)
				p.RunToBase(BackToBase(nBase - 1), GetBasePos(nBase - 1));
		}
	}

	/// <summary>
	/// After a caught fly, each runner who had left his base must touch it again.
	/// </summary>
	public void SetBoundenReturnRunner()
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE)
				p.m_BoundenReturn = BackToBase(i);
		}
	}

	/// <summary>
	/// The AI's runners after a caught fly: those who left go back; a runner still on third tags
	/// up and goes home on a deep fly caught in the outfield.
	/// </summary>
	public void ActiveReTouch(AIPlayer aiCatcher)
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
				p.RunToBase(p.m_BoundenReturn, GetBasePos(i));
		}

		AIPlayer third = m_PlayerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];
		if (third != null && third.m_CurrRunningState == AI_BASE_RUNNING.eABR_NONE &&
			m_AIManager.m_HDLSceneManager.GetOutCount() < 3 && aiCatcher.IsInFielder() == false &&
			aiCatcher.CalcReachDist(Vector3.zero) > 60.0f)
		{
			third.m_bReTouch = true;
			third.RunToBase(AI_BASE_RUNNING.eABR_TO_HOME, GetBasePos(3));
		}
	}

	public void SetCancelRunNextBase()
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null)
				m_PlayerList[i].SetRunNextBase(false);
		}
	}

	/// <summary>
	/// A runner reached the base he ran to: the AIPlayerManager judges it, then he goes on if he
	/// should (overrun judgment, or the user's order).
	/// </summary>
	public void OnRunnerReachBase(AIPlayer aiRunner)
	{
		aiRunner.ReportJudge(AI_REPORT.eAR_BASE_RUN);

		int nSlot = FindSlot(aiRunner);
		if (nSlot < 0 || aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER || aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			return;

		AI_BALL_STATUS status = m_AIManager.GetAIBallStatus();
		if (status == AI_BALL_STATUS.eABS_FOUL_STATUS || status == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS || status == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS)
			return;

		AIPlayer catchPlayer = m_AIManager.GetBallCatchPlayer();
		AI_BASE_RUNNING next;
		if ((catchPlayer != null || IsAIOffence() == false) && m_AIManager.IsPossibleNextBaseRun(aiRunner, catchPlayer, out next))
		{
			int nNext = BaseIndex(next);
			aiRunner.RunToBase(next, GetBasePos(nNext));
		}
	}
	#endregion

	#region 도루 / 리드
	public void SelectStealToggle(AI_BASE_RUNNING eBase)
	{
		int nBase = BaseIndex(eBase) - 1;
		if (nBase >= 0 && nBase < 3 && m_PlayerList[nBase] != null)
			m_PlayerList[nBase].m_bSelectSteal = !m_PlayerList[nBase].m_bSelectSteal;
	}

	public void CancelSelectStealState()
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null)
				m_PlayerList[i].m_bSelectSteal = false;
		}
	}

	/// <summary>
	/// Before the pitch the runners lead off (farther at a higher lead level); the ones about to
	/// steal get set to go.
	/// </summary>
	public void SetRunnerStealReady()
	{
		float fLead = GlobalData.g_RunnerLeadDefault * (1.0f + 0.25f * m_nLeadLevel);
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.IsRunning() == false)
				p.TakeLead(GetBasePos(i), GetBasePos(i + 1), fLead, p.m_bSelectSteal);
		}
	}

	/// <summary>
	/// As the pitch is thrown the runners who are not stealing take a step more.
	/// </summary>
	public void OnEnterPitching_RunnerAction()
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null || p.m_bSelectSteal || p.IsRunning())
				continue;
			p.TakeLead(GetBasePos(i), GetBasePos(i + 1), p.GetLeadDistance() + 1.5f, false);
			p.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD);
		}
	}

	/// <summary>
	/// The pitch is over: the runners who are not stealing go back to their base.
	/// </summary>
	public void OnExitPitching_RunnerAction()
	{
		ActiveLeadReturn1();
	}

	public void ActiveLeadReturn1()
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.m_bSelectSteal == false && p.IsRunning() == false && p.GetLeadDistance() > 0.0f)
				p.ReturnToBase(GetBasePos(i), false);
		}
	}

	/// <summary>
	/// A pick-off throw: the runners dive back.
	/// </summary>
	public void ActiveLeadReturn2()
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.IsRunning() == false)
				p.ReturnToBase(GetBasePos(i), true);
		}
	}

	/// <summary>
	/// The selected runners break for the next base.
	/// </summary>
	public void ActiveSteal()
	{
		for (int i = 2; i >= 0; i--)
		{
			AIPlayer p = m_PlayerList[i];
			if (p != null && p.m_bSelectSteal && p.IsRunning() == false)
				p.RunToBase(ToBase(i + 1), GetBasePos(i + 1));
		}
	}

	/// <summary>
	/// The AI's steal: the lead runner, with the base ahead of him free, goes with a chance that
	/// grows with his base running (none below 50).
	/// </summary>
	public void ActiveStealAI()
	{
		for (int i = 2; i >= 0; i--)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;

			if (i < 2 && m_PlayerList[i + 1] == null && Utility.CheckRandomPer100(p.m_AIPlayerData.GetBaseRunningStat() - 50.0f))
			{
				p.m_bSelectSteal = true;
				ActiveSteal();
			}
			break;
		}
	}

	/// <summary>
	/// The AI bunts: the forced runners go with the pitch.
	/// </summary>
	public void ActiveStealAIByBunt()
	{
		for (int i = 0; i < 3; i++)
		{
			if (m_PlayerList[i] == null)
				break;
			m_PlayerList[i].m_bSelectSteal = true;
		}
		ActiveSteal();
	}
	#endregion

	#region 정산
	/// <summary>
	/// Puts the runners, hitter and all, back on their bases for the next pitch.
	/// </summary>
	public void SetRunnerPositionReset()
	{
		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;
			p.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
			p.StandOnBase(GetBasePos(i), Vector3.zero);
		}
	}

	/// <summary>
	/// Start of a turn: the runners' state of the last play is cleared.
	/// </summary>
	public void InitializeRunner(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;
			p.SetAIManager(aiManager);
			p.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;
			p.m_bReTouch = false;
			p.m_bSelectSteal = false;
			p.SetTag(false);
			p.SetForceOutState(false);
			p.SetWaitRun(false);
			p.SetRunNextBase(false);
		}
	}

	/// <summary>
	/// End of a play: the hitter's result is recorded (once a turn; a hitter still on the bases
	/// without one has a single, double or triple by the base he reached), then every runner takes
	/// the slot of the base he reached and, unless bNotReposition, is put on it.
	/// </summary>
	public void CalcAdvance(bool bNotReposition, bool bSaveData)
	{
		AIPlayer hitter = m_AIManager.m_BattingInfo.m_Hitter;
		if (m_isCalc == false && hitter != null)
		{
			if (hitter.m_hitResult == AI_HIT_RESULT.eAHR_NONE && FindSlot(hitter) >= 0)
			{
				switch (BaseIndex(hitter.m_CurrRunningState))
				{
				case 0:		hitter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;		break;
				case 1:		hitter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;		break;
				case 2:		hitter.m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;		break;
				}
			}

			if (hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE)
			{
				m_AIManager.CalcHitterRecord();
				m_isCalc = true;
			}
		}

		AIPlayer[] newList = new AIPlayer[4];
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;

			int nBase = GetCurrBase(i);
			if (nBase == 3)
			{
				m_HomeInList.Add(p);
				continue;
			}

			int nSlot = nBase < 0 ? (int)AIATK_PLAYER_ROLE.eAAPR_HITTER : nBase;
			if (newList[nSlot] != null)
			{
				Debug.LogError(" CalcAdvance : two runners on base " + nSlot);
				m_OutList.Add(p);
				continue;
			}
			newList[nSlot] = p;
		}

		for (int i = 0; i < 3; i++)
		{
			AIPlayer p = newList[i];
			if (p == null)
				continue;

			switch (i)
			{
			case 0:	p.SetAIRole(AIPLAYER_ROLE.eAPR_1ST_RUNNER);	break;
			case 1:	p.SetAIRole(AIPLAYER_ROLE.eAPR_2ST_RUNNER);	break;
			case 2:	p.SetAIRole(AIPLAYER_ROLE.eAPR_3ST_RUNNER);	break;
			}
			p.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
			if (bNotReposition == false)
				p.StandOnBase(GetBasePos(i), Vector3.zero);
		}
		m_PlayerList = newList;

		if (bSaveData)
		{
			m_AIManager.m_HDLSceneManager.SaveOnGameData();
		}
	}
	#endregion

	/// <summary>
	/// One frame of every player on the batting side. A runner waiting on a fly goes on once it
	/// has dropped, and back once it is caught.
	/// </summary>
	public void Update()
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		bool bDropped = ball != null && ball.IsImpacted() && GlobalData.GetAttachedPlayer() == null;

		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;

			if (bDropped && p.IsFlyLead())
			{
				int nBase = BaseIndex(p.m_CurrRunningState);
				p.RunToBase(p.m_CurrRunningState, GetBasePos(nBase));
			}
			else if (p.IsFlyLead() && p.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
			{
				p.RunToBase(p.m_BoundenReturn, GetBasePos(i));
			}
			p.UpdateWithMotion();
		}

		for (int i = 0; i < m_HomeInList.Count; i++)
			m_HomeInList[i].UpdateWithMotion();
		for (int i = 0; i < m_OutList.Count; i++)
			m_OutList[i].UpdateWithMotion();
	}

	public void ApplyShadow(SHADOW_OPTION shOption)
	{
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			AIPlayer p = m_PlayerList[i];
			if (p == null)
				continue;
			if (shOption == SHADOW_OPTION.eSHO_NONE)
				p.DisableShadow();
			else
				p.ApplyPJShadow();
		}
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		for (int i = 0; i < m_PlayerList.Length; i++)
		{
			if (m_PlayerList[i] != null && m_PlayerList[i].GetGameObject() != null)
				Gizmos.DrawSphere(m_PlayerList[i].GetPosition(), 0.5f);
		}
	}
}
