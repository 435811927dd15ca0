using UnityEngine;

//==================================================================================================================
/// <summary>
/// AIViewManager
/// Shows a match that is played elsewhere (the watching client's UClientSceneState drives it): it
/// sets the attacking and fielding teams on the game manager's AIPlayerManager, lines the players up
/// for the inning, and plays each pitch from the pitcher's hand into the catcher's mitt. The state
/// machine gives the pitch's progress as 0..1 of its flight time; nothing is decided here.
/// </summary>
//==================================================================================================================
public class AIViewManager
{
	// The ball leaves the pitcher's hand this high above his feet and this far in front of him.
	const float cfReleaseHeight  = 1.8f;
	const float cfReleaseForward = 1.0f;
	// Without the game config the ball crosses the plate at this height.
	const float cfPlateHeight    = 0.8f;

	TEAM_TYPE		m_AttackTeam = TEAM_TYPE.eTM_AWAY;

	Vector3			m_v3ReleasePos = Vector3.zero;
	Vector3			m_v3PlatePos = Vector3.zero;

	//----------------------------------------------------------------------
	/// <summary>The team at bat; the other team fields (eTM_AWAY bats in the top half).</summary>
	public void SetAttackTeam(TEAM_TYPE teamType)
	{
		m_AttackTeam = teamType;
	}

	public TEAM_TYPE GetAttackTeam()
	{
		return m_AttackTeam;
	}

	public TEAM_TYPE GetDefenseTeam()
	{
		return (m_AttackTeam == TEAM_TYPE.eTM_AWAY) ? TEAM_TYPE.eTM_HOME : TEAM_TYPE.eTM_AWAY;
	}

	//----------------------------------------------------------------------
	/// <summary>The game manager's AIPlayerManager, or null while no match scene is up.</summary>
	public AIPlayerManager GetAIPlayerManager()
	{
		HDLSceneManager sceneManager = GlobalData.GetGameManager() as HDLSceneManager;
		if(sceneManager == null)
			return null;

		return sceneManager.GetAIPlayerManager();
	}

	//----------------------------------------------------------------------
	/// <summary>Gives the AIPlayerManager this half-inning's attacking and fielding teams.</summary>
	public void BuildForScenePrepare()
	{
		AIPlayerManager aiManager = GetAIPlayerManager();
		if(aiManager == null)
		{
			Debug.LogError("AIViewManager.BuildForScenePrepare : no AIPlayerManager");
			return;
		}

		aiManager.SetAttackTeam(m_AttackTeam);
		aiManager.SetDefenseTeam(GetDefenseTeam());
	}

	//----------------------------------------------------------------------
	/// <summary>Lines the players up at the start of the half-inning.</summary>
	public void OnEntePrepare()
	{
		AIPlayerManager aiManager = GetAIPlayerManager();
		if(aiManager == null)
			return;

		aiManager.InitializeInning();
		aiManager.InitializeTurn(true);
	}

	//----------------------------------------------------------------------
	/// <summary>
	/// The pitcher winds up and a new pitched ball is put in his hand; the catcher waits behind
	/// the plate.
	/// </summary>
	public void OnEnterThrowPrepare()
	{
		AIPlayerManager aiManager = GetAIPlayerManager();
		if(aiManager == null)
			return;

		AIPlayer pitcher = aiManager.GetPitcher();
		AIPlayer catcher = aiManager.GetCatcher();

		if(pitcher != null)
		{
			pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);

			Vector3 v3Pos = pitcher.GetPosition();
			// The pitcher faces home (the origin), so "forward" is toward it.
			Vector3 v3ToHome = Vector3.zero - v3Pos;
			v3ToHome.y = 0.0f;
			if(v3ToHome.magnitude > 0.01f)
				v3ToHome.Normalize();
			m_v3ReleasePos = v3Pos + v3ToHome * cfReleaseForward + Vector3.up * cfReleaseHeight;
		}
		else
		{
			m_v3ReleasePos = new Vector3(0.0f, cfReleaseHeight, 18.44f - cfReleaseForward);
		}

		if(catcher != null)
			catcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);

		m_v3PlatePos = new Vector3(0.0f, GetPlateHeight(), 0.0f);

		GlobalData.DestroyPitcherThrowBall();
		Transform ball = GlobalData.MakeTHPrefab();
		if(ball != null)
		{
			ball.position = m_v3ReleasePos;
			GlobalData.SetPitcherThrowBall(ball.gameObject);
		}
	}

	//----------------------------------------------------------------------
	/// <summary>
	/// Moves the pitched ball along its way to the plate: 0 is the pitcher's hand, 1 the plate.
	/// </summary>
	public void OnThrowUpdate(float fTime)
	{
		GameObject ball = GlobalData.GetPitcherThrowBall();
		if(ball == null)
			return;

		ball.transform.position = Vector3.Lerp(m_v3ReleasePos, m_v3PlatePos, Mathf.Max(0.0f, Mathf.Min(fTime, 1.0f)));
	}

	//----------------------------------------------------------------------
	/// <summary>The pitch is in the mitt: the ball goes away and the catcher plays his catch.</summary>
	public void OnEnterThrowEnd()
	{
		GlobalData.DestroyPitcherThrowBall();

		AIPlayerManager aiManager = GetAIPlayerManager();
		if(aiManager == null)
			return;

		AIPlayer catcher = aiManager.GetCatcher();
		if(catcher != null)
			catcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA);

		AIPlayer pitcher = aiManager.GetPitcher();
		if(pitcher != null)
			pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
	}

	//----------------------------------------------------------------------
	// The middle of the strike zone from the game config when a level is loaded.
	float GetPlateHeight()
	{
		if(GlobalData.GetLevelManager() == null || GlobalData.GetLevelManager().m_GameConfig == null)
			return cfPlateHeight;

		return GameRule.GetStrikeZoneCenter().y;
	}
}
