using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player on the field of the match scene: his model (GameObject, BipedLinker, MotionEvent,
/// Rotator), his card and game data, the part he plays (AIPLAYER_ROLE, and the base he covers),
/// his motions, and his AI. As a fielder his AI is an AIDefender, which this class starts, feeds
/// with his speeds and powers, and moves on when his motions end. As a batter or runner he runs
/// from base to base at his own speed and reports each base he reaches to the AIPlayerManager.
/// </summary>
public class AIPlayer
{
	private const float cfDiveRange			= 2.5f;		// 다이빙으로 닿는 거리
	private const float cfDiveFailRange		= 4.0f;		// 다이빙해도 놓치는 거리
	private const float cfJumpReachHeight	= 3.2f;		// 점프로 닿는 높이
	private const float cfFlyCatchHeight	= 1.3f;		// 뜬공을 잡는 높이
	private const float cfGroundCatchHeight	= 1.5f;		// 땅볼을 잡는 높이
	private const float cfHighFlyHeight		= 15.0f;	// 높은 뜬공의 기준
	private const float cfBaseDistance		= 27.432f;	// 베이스 사이 거리
	private const float cfWalkSpeed			= 1.5f;

	private enum RUN_TYPE
	{
		eRT_NONE,
		eRT_RUN,		// 베이스로 달린다 (도착하면 보고)
		eRT_RETURN,		// 리드에서 베이스로 돌아온다
		eRT_FLY_LEAD,	// 뜬공에 다음 베이스 쪽으로 나가 기다린다
		eRT_WALK,		// 더그아웃 등으로 걸어간다
	}

	// 연결
	private GameObject				m_GameObject		= null;
	private BipedLinker				m_BipedLinker		= null;
	private MotionEvent				m_MotionEvent		= null;
	private Rotator					m_Rotator			= null;
	public GameObject				m_ObjectRootDummy	= null;

	public AIPlayerManager			m_AIManager			= null;
	public TeamManager				m_TeamManager		= null;
	public AISimulationPlayer		m_AIPlayerData		= null;
	private BPlayerCardBaseInfo		m_CardBaseInfo		= null;

	private uint[]					m_HitMotionList		= null;
	private uint[]					m_PitchMotionList	= null;
	private uint[]					m_DefenceMotionList	= null;
	private static int[]			s_DefenceMotionID	= null;

	private AIPLAYER_ROLE			m_AIRole			= AIPLAYER_ROLE.eAPR_NONE;
	private AIBASE_PLAYER_ROLE		m_BaseRole			= AIBASE_PLAYER_ROLE.eABPR_NONE;

	private List<GameObject>		m_EquipList			= new List<GameObject>();
	private List<GameObject>		m_PersonalEquipList	= new List<GameObject>();

	// 수비
	private AIDefender				m_Defender			= null;
	private AI_STATUS				m_AIStatus			= AI_STATUS.eAS_NONE;
	private AIPlayer				m_ThrowPlayer		= null;
	private bool					m_bReceivePlayer	= false;
	private bool					m_bInputWait		= false;
	private bool					m_bInFielderBallTrace = false;
	private bool					m_bBaseReach		= false;
	private PLAYER_MOTION_TYPE		m_ThrowMotion		= PLAYER_MOTION_TYPE.ePMT_NONE;	// 손을 떠나기를 기다리는 송구
	private float					m_fThrowWait		= 0.0f;

	public float					m_fCathBallReachTime = 0.0f;
	public Vector3					m_CatchBallPos		= Vector3.zero;
	public Vector3					m_CatchPos			= Vector3.zero;
	public bool						m_bCatchError		= false;
	public float					m_fHeigth			= MotionUtil.cfCatchHigh;
	public AI_BALL_STATUS			m_AIBallStatus		= AI_BALL_STATUS.eABS_NONE;

	// 공격
	public AI_BASE_RUNNING			m_CurrRunningState	= AI_BASE_RUNNING.eABR_NONE;
	public AI_BASE_RUNNING			m_BoundenReturn		= AI_BASE_RUNNING.eABR_NONE;
	public bool						m_bReTouch			= false;
	public bool						m_bSelectSteal		= false;
	public AIBASE_PLAYER_ROLE		m_HitterPassBase	= AIBASE_PLAYER_ROLE.eABPR_NONE;
	public AIPlayer					m_OnBasePitcher		= null;
	public AI_HIT_RESULT			m_hitResult			= AI_HIT_RESULT.eAHR_NONE;

	private RUN_TYPE				m_RunType			= RUN_TYPE.eRT_NONE;
	private Vector3					m_v3RunStart		= Vector3.zero;
	private Vector3					m_v3RunTarget		= Vector3.zero;
	private float					m_fRunTime			= 0.0f;
	private float					m_fRunReachTime		= 0.0f;
	private bool					m_bTag				= false;
	private bool					m_bForceOut			= false;
	private bool					m_bWaitRun			= false;
	private bool					m_bRunNextBase		= false;
	private float					m_fLeadDistance		= 0.0f;

	public AIPlayer()
	{
	}

	#region 연결
	public void Initialize(AIPlayerManager aiManager)
	{
		m_AIManager = aiManager;
		ResetPlayState();
		if (m_Defender != null)
		{
			m_Defender.InitializeAI();
		}
	}

	/// <summary>
	/// Drops the model (it is built again for the next at-bat) and the state of the last play; the
	/// card, the game data and the team stay.
	/// </summary>
	public void Clear()
	{
		ClearAllEquip();
		if (m_GameObject != null)
		{
			UnityEngine.Object.Destroy(m_GameObject);
		}
		m_GameObject		= null;
		m_BipedLinker		= null;
		m_MotionEvent		= null;
		m_Rotator			= null;
		m_ObjectRootDummy	= null;
		m_Defender			= null;
		m_hitResult			= AI_HIT_RESULT.eAHR_NONE;
		m_HitterPassBase	= AIBASE_PLAYER_ROLE.eABPR_NONE;
		m_OnBasePitcher		= null;
		ResetPlayState();
	}

	public void ResetPlayState()
	{
		m_BaseRole				= AIBASE_PLAYER_ROLE.eABPR_NONE;
		m_AIStatus				= AI_STATUS.eAS_NONE;
		m_ThrowPlayer			= null;
		m_bReceivePlayer		= false;
		m_bInputWait			= false;
		m_bInFielderBallTrace	= false;
		m_bCatchError			= false;
		m_AIBallStatus			= AI_BALL_STATUS.eABS_NONE;
		m_CurrRunningState		= AI_BASE_RUNNING.eABR_NONE;
		m_BoundenReturn			= AI_BASE_RUNNING.eABR_NONE;
		m_bReTouch				= false;
		m_bSelectSteal			= false;
		m_RunType				= RUN_TYPE.eRT_NONE;
		m_bTag					= false;
		m_bForceOut				= false;
		m_bWaitRun				= false;
		m_bRunNextBase			= false;
		m_fLeadDistance			= 0.0f;
		m_bBaseReach			= true;
		m_ThrowMotion			= PLAYER_MOTION_TYPE.ePMT_NONE;
	}

	public void SetAIManager(AIPlayerManager aiManager)			{ m_AIManager = aiManager; }
	public AIPlayerManager GetAIManager()						{ return m_AIManager; }
	public TeamManager GetTeamManager()							{ return m_TeamManager; }

	public void SetCardBaseInfo(BPlayerCardBaseInfo baseInfo)	{ m_CardBaseInfo = baseInfo; }
	public BPlayerCardBaseInfo GetCardBaseInfo()				{ return m_CardBaseInfo; }
	public uint GetCardID()										{ return m_CardBaseInfo != null ? m_CardBaseInfo.GetUID() : 0; }

	public void SetGameObject(GameObject go)
	{
		m_GameObject = go;
		m_ObjectRootDummy = null;
	}

	public GameObject GetGameObject()							{ return m_GameObject; }

	public void SetBipedLinker(BipedLinker linker)
	{
		m_BipedLinker = linker;

		m_ObjectRootDummy = linker.FindBiped("Root_Dummy");
		if (m_ObjectRootDummy == null)
		{
			Transform t = m_GameObject.transform.Find("Root_Dummy");
			if (t == null)
			{
				GameObject dummy = new GameObject("Root_Dummy");
				dummy.transform.parent = m_GameObject.transform;
				dummy.transform.localPosition = Vector3.zero;
				t = dummy.transform;
			}
			m_ObjectRootDummy = t.gameObject;
		}
	}

	public BipedLinker GetBipedLinker()							{ return m_BipedLinker; }
	public void SetMotionEvent(MotionEvent motionEvent)			{ m_MotionEvent = motionEvent; }
	public MotionEvent GetMotionEvent()							{ return m_MotionEvent; }
	public void SetRotator(Rotator rotator)						{ m_Rotator = rotator; }

	public void SetPlayerHitMotionTypeList(uint[] list)			{ m_HitMotionList = list; }
	public void SetPlayerPitchMotionTypeList(uint[] list)		{ m_PitchMotionList = list; }
	public void SetPlayerDefenceMotionTypeList(uint[] list)		{ m_DefenceMotionList = list; }

	public void SetAIRole(AIPLAYER_ROLE role)					{ m_AIRole = role; }
	public AIPLAYER_ROLE GetAIRole()							{ return m_AIRole; }
	public void SetBaseRole(AIBASE_PLAYER_ROLE role)			{ m_BaseRole = role; }
	public AIBASE_PLAYER_ROLE GetBaseRole()						{ return m_BaseRole; }

	public bool IsInFielder()
	{
		switch (m_AIRole)
		{
		case AIPLAYER_ROLE.eAPR_CATCHER:
		case AIPLAYER_ROLE.eAPR_PITCHER:
		case AIPLAYER_ROLE.eAPR_FBMAN:
		case AIPLAYER_ROLE.eAPR_SBMAN:
		case AIPLAYER_ROLE.eAPR_TBMAN:
		case AIPLAYER_ROLE.eAPR_SSMAN:
			return true;
		}
		return false;
	}

	public bool IsBasePlayer()
	{
		return GameRule.IsBasePlayer(m_BaseRole);
	}

	/// <summary>
	/// Bats left: a left-handed hitter, or a switch hitter facing a right-handed pitcher.
	/// </summary>
	public bool IsLeftHitter()
	{
		BPLAYER_HAND hand = m_CardBaseInfo.GetHand();
		if (GameRule.IsSwitchHit(hand))
		{
			AIPlayer pitcher = (m_AIManager != null && m_AIManager.m_DefenseTeam != null) ? m_AIManager.GetPitcher() : null;
			return pitcher == null || GameRule.IsLeftThrow(pitcher.GetCardBaseInfo().GetHand()) == false;
		}
		return GameRule.IsLeftHit(hand);
	}

	/// <summary>
	/// Throws left, so the glove is on the right hand.
	/// </summary>
	public bool IsLeftDepender()
	{
		return GameRule.IsLeftThrow(m_CardBaseInfo.GetHand());
	}
	#endregion

	#region 위치
	public void SetPosition(Vector3 v3Pos)
	{
		m_GameObject.transform.position = v3Pos;
	}

	public Vector3 GetPosition()
	{
		return m_GameObject.transform.position;
	}

	public Vector3 GetFootPos()
	{
		GameObject foot = m_BipedLinker != null ? m_BipedLinker.FindBiped(MotionUtil.GetBipedRePosName()) : null;
		Vector3 v3Pos = foot != null ? foot.transform.position : GetPosition();
		v3Pos.y = GetPosition().y;
		return v3Pos;
	}

	public Vector3 GetObjectRootDummyPos()
	{
		return m_ObjectRootDummy != null ? m_ObjectRootDummy.transform.position : GetPosition();
	}

	/// <summary>
	/// After a motion that moved the body away from the object's root, the object is brought to
	/// where the body is and the dummy back to the root.
	/// </summary>
	public void RepositionObjectRootDummy()
	{
		Vector3 v3Pos = m_ObjectRootDummy.transform.position;
		m_ObjectRootDummy.transform.localPosition = Vector3.zero;
		v3Pos.y = GetPosition().y;
		SetPosition(v3Pos);
	}

	/// <summary>
	/// Turns to face a point on the ground, through the Rotator when there is one (bLeft picks
	/// the side of a wide turn).
	/// </summary>
	public void LookAt(Vector3 v3Pos, bool bLeft)
	{
		Vector3 v3My = GetPosition();
		v3Pos.y = v3My.y;
		if (Vector3.Distance(v3Pos, v3My) < 0.01f)
			return;

		if (m_Rotator != null)
			m_Rotator.LookAt(v3Pos, bLeft);
		else
			m_GameObject.transform.rotation = Quaternion.LookRotation(v3Pos - v3My);
	}

	public void LookAt(AIPlayer aiTarget, bool bLeft)
	{
		LookAt(aiTarget.GetPosition(), bLeft);
	}

	/// <summary>
	/// Faces the point at once.
	/// </summary>
	public void LookAt(Vector3 v3Pos)
	{
		Vector3 v3My = GetPosition();
		v3Pos.y = v3My.y;
		if (Vector3.Distance(v3Pos, v3My) < 0.01f)
			return;

		if (m_Rotator != null)
			m_Rotator.SetActive(false);
		m_GameObject.transform.rotation = Quaternion.LookRotation(v3Pos - v3My);
	}
	#endregion

	#region 모션
	/// <summary>
	/// The clip of a motion for this player. The value of the motion is the clip of the base form;
	/// the player's form lists (from the parts tables) may name another clip for the same slot,
	/// and a left-handed hitter uses the left-side batting clips.
	/// </summary>
	private PLAYER_MOTION2 GetMotion(PLAYER_MOTION_TYPE type)
	{
		int id = (int)type;
		uint[] list = null;
		int slot = -1;

		if (id >= 1000 && id < 2000)
		{
			list = m_HitMotionList;
			slot = id - 1000;
		}
		else if (id >= 2000 && id < 3000)
		{
			if (s_DefenceMotionID == null)
			{
				List<int> ids = new List<int>();
				foreach (PLAYER_MOTION2 m in Enum.GetValues(typeof(PLAYER_MOTION2)))
				{
					if ((int)m >= 2000 && (int)m < 3000)
						ids.Add((int)m);
				}
				ids.Sort();
				s_DefenceMotionID = ids.ToArray();
			}
			list = m_DefenceMotionList;
			slot = Array.BinarySearch(s_DefenceMotionID, id);
		}
		else if (id > 4000 && id < 5000)
		{
			list = m_PitchMotionList;
			slot = id - 4001;
		}

		if (list != null && slot >= 0 && slot < list.Length && list[slot] != 0)
		{
			id = (int)list[slot];
		}

		if (m_CardBaseInfo != null && ((id >= 1000 && id < 2000) || (id >= 7004 && id < 7008)) && IsLeftHitter())
		{
			id += (id < 2000) ? 10000 : 4;
		}

		return (PLAYER_MOTION2)id;
	}

	public void PlayAnimation(PLAYER_MOTION_TYPE type)
	{
		MotionUtil.CheckMotionAndReposition(this, type);

		if (m_BipedLinker != null)
		{
			m_BipedLinker.SetFullLevelLOD(MotionUtil.CheckForceLODMotion(type));
			if (MotionUtil.CheckOffScreenMotion(type))
				m_BipedLinker.DisableCulling();
			else
				m_BipedLinker.EnableCulling();
		}

		m_MotionEvent.PlayAnimation(type, GetMotion(type), false);
	}

	public void QueueAnimation(PLAYER_MOTION_TYPE type)
	{
		m_MotionEvent.QueueAnimation(type, GetMotion(type));
	}

	public void CrossFadeAnimation(PLAYER_MOTION_TYPE type)
	{
		m_MotionEvent.CrossFadeAnimation(type, GetMotion(type));
	}

	public void StopAnimation()
	{
		m_GameObject.animation.Stop();
	}

	public float GetMotionTime(PLAYER_MOTION_TYPE type)
	{
		AnimationState state = m_GameObject.animation[GetMotion(type).ToString()];
		return state != null ? state.length : 0.0f;
	}

	/// <summary>
	/// A motion of this player ended: it moves his AI on (a throw leaves the hand when the throwing
	/// motion ends, not before the AI's throw motion time; a catch goes on to its end motion and
	/// then to the throw), or sets the next pose.
	/// </summary>
	public void OnMotionComplete(PLAYER_MOTION_TYPE motion)
	{
		if (m_Defender == null)
			return;

		m_Defender.OnMotionCompelete(motion);
		AI_ACTION_STATUS action = m_Defender.GetActionStatus();

		switch (motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3:
			// 송구 모션 시간(eAIC_FORCEOUTTHROWMOTIONTIME)보다 짧은 모션이면 그만큼 기다렸다 던진다
			m_ThrowMotion = motion;
			m_fThrowWait = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME) - GetMotionTime(motion);
			break;

		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC:
			m_Defender.PCMotionCatchAC(motion);
			break;

		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE:
			m_Defender.PCMotionCatchDE(motion);
			break;

		// 다이빙 / 허슬
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:
			PlayAnimation(HasBall() ? PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE : PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:
			PlayAnimation(HasBall() ? PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE : PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:
			PlayAnimation(HasBall() ? PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE : PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL);
			break;

		// 점프 캐치
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_CA:
			PlayAnimation(HasBall() ? PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE : PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL);
			break;

		// 라인드라이브
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA:
			OnLineDriveEnd(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA:
			OnLineDriveEnd(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE);
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA:
			OnLineDriveEnd(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE);
			break;

		// 잡은 뒤 일어나면 송구를 정한다
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE:
			if (HasBall())
				m_Defender.InitThrowCalc();
			break;

		// 놓쳤다: 다른 외야수가 커버하지 않으면 직접 공을 쫓는다
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL:
			OnCatchFail();
			break;

		// 태그
		case PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA:
			if (action == AI_ACTION_STATUS.eAAS_TAG_CAST)
				m_Defender.SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA:
			if (action == AI_ACTION_STATUS.eAAS_TAG_CAST)
			{
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC);
				m_Defender.SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
			}
			break;
		case PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE:
			if (HasBall() && action == AI_ACTION_STATUS.eAAS_TAG_END)
				m_Defender.InitThrowCalc();
			break;

		// 견제
		case PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B:
		case PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B:
		case PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B:
			if (action == AI_ACTION_STATUS.eAAS_RUNNER_HOLD)
			{
				m_Defender.OnThrowByRunnerHold();
				PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
				m_Defender.SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
			}
			break;

		case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT_CANCEL:
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
			break;

		case PLAYER_MOTION_TYPE.ePMT_D_READY:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
			break;
		}
	}

	private bool HasBall()
	{
		return GlobalData.GetAttachedPlayer() == this;
	}

	private void OnLineDriveEnd(PLAYER_MOTION_TYPE endMotion)
	{
		if (HasBall())
		{
			PlayAnimation(endMotion);
		}
		else if (GlobalData.GetBallPhysic() != null)
		{
			// 공이 빠져나갔다
			OnCatchFail();
		}
	}

	private void OnCatchFail()
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		if (ball == null || HasBall())
			return;

		if (IsInFielder() || m_AIManager.OutFielderCatchErrorCoverPlayCheck(m_AIRole) == false)
		{
			BuildInfieldAI(ball.GetPosition(ball.GetLiveTime()), AI_STATUS2.eAS2_FOLLOW_TRACE, 0.0f);
		}
		else
		{
			InitWaitAI();
		}
	}
	#endregion

	#region 장비
	/// <summary>
	/// Puts on the player's equipment for his part (ATTACKER: the batting items, otherwise the
	/// fielding ones), from the parts tables; bats and the cap or helmet go to their bones.
	/// </summary>
	public void BuildEquip(BPlayerTeamUniform uniform, PLAYER_EQUIP_TYPE equipType)
	{
		ClearAllEquip();

		BPlayerPartsTBL partsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerPartsItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
		BPlayerParts parts = null;
		if (partsTBL == null || itemTBL == null || partsTBL.FindFromTBL(m_CardBaseInfo.GetPartsID(), out parts) == false)
			return;

		int[] items = (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER) ? parts.m_AtkEquip : parts.m_defEquip;
		for (int i = 0; i < items.Length; i++)
		{
			BPlayerPartsItem item = null;
			if (items[i] == -1 || itemTBL.FindFromTBL((uint)items[i], out item) == false)
				continue;

			GameObject go = GlobalData.GetPlayerCacheManager().GetObj(item.m_MeshName);
			if (go == null)
				continue;

			ITEM_EQUIP eEquip = (ITEM_EQUIP)i;
			go.name = eEquip.ToString();
			switch (eEquip)
			{
			case ITEM_EQUIP.eIE_BAT_L:
				m_BipedLinker.AttachGameObject(MotionUtil.GetAttachName(ATTACH_POINT.eAP_BAT_L), go);
				break;
			case ITEM_EQUIP.eIE_BAT_R:
				m_BipedLinker.AttachGameObject(MotionUtil.GetAttachName(ATTACH_POINT.eAP_BAT_R), go);
				break;
			case ITEM_EQUIP.eIE_CAP:
				m_BipedLinker.AttachGameObject(MotionUtil.GetAttachName(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER ? ATTACH_POINT.eAP_HELMET : ATTACH_POINT.eAP_CAP), go);
				break;
			default:
				go.transform.parent = m_GameObject.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				break;
			}

			if (IsPersonalEquip(eEquip))
				m_PersonalEquipList.Add(go);
			else
				m_EquipList.Add(go);
		}
	}

	// 개인 장비: 배트, 장갑, 보호대 같은 선수 자신의 물건
	private static bool IsPersonalEquip(ITEM_EQUIP eEquip)
	{
		switch (eEquip)
		{
		case ITEM_EQUIP.eIE_BAT_L:
		case ITEM_EQUIP.eIE_BAT_R:
		case ITEM_EQUIP.eIE_GLOVE_L:
		case ITEM_EQUIP.eIE_GLOVE_R:
		case ITEM_EQUIP.eIE_GUARD_FOOT_L:
		case ITEM_EQUIP.eIE_GUARD_FOOT_R:
		case ITEM_EQUIP.eIE_ARM_L:
		case ITEM_EQUIP.eIE_ARM_R:
		case ITEM_EQUIP.eIE_GOGGLE:
		case ITEM_EQUIP.eIE_ARMBAND_L:
		case ITEM_EQUIP.eIE_ARMBAND_R:
			return true;
		}
		return false;
	}

	public void ActivePersonalEquip(bool bActive)
	{
		foreach (GameObject go in m_PersonalEquipList)
		{
			if (go != null)
				go.SetActive(bActive);
		}
	}

	public void ClearTeamEquip()
	{
		DestroyEquip(m_EquipList);
	}

	public void ClearAllEquip()
	{
		DestroyEquip(m_EquipList);
		DestroyEquip(m_PersonalEquipList);
	}

	private void DestroyEquip(List<GameObject> list)
	{
		foreach (GameObject go in list)
		{
			if (go == null)
				continue;
			if (m_BipedLinker != null && m_BipedLinker.FindBiped(go.name) == go)
				m_BipedLinker.DettachObject(go.name);
			UnityEngine.Object.Destroy(go);
		}
		list.Clear();
	}

	public void ApplyPJShadow()
	{
		m_BipedLinker.ApplyShadowOption(GlobalData.GetLevelManager().m_ShadowOption);
	}

	public void ApplyRTPJShadow()
	{
		m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_RT_PROJECTION);
	}

	public void DisableShadow()
	{
		m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
	}
	#endregion

	#region 능력치
	/// <summary>
	/// Speed rating 40..100 as a factor 0.9..1.1 on the league's base pace.
	/// </summary>
	private float GetSpeedRate()
	{
		float fSpeed = m_AIPlayerData != null ? m_AIPlayerData.CommonSpeed(m_AIRole, true) : 70.0f;
		return Mathf.Lerp(0.9f, 1.1f, (fSpeed - 40.0f) / 60.0f);
	}

	/// <summary>
	/// Seconds this player needs for 100 m (AI constant eAIC_RUNNERRUN100METERTIME for an average
	/// player).
	/// </summary>
	public float GetMoveSpeedTime()
	{
		return GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME) / GetSpeedRate();
	}

	public float GetRunSpeed()
	{
		return 100.0f / GetMoveSpeedTime();
	}

	/// <summary>
	/// Seconds before a fielder starts moving: 0.5 for the worst defence, 0.2 for the best.
	/// </summary>
	public float GetReactionTime()
	{
		float fDefence = m_AIPlayerData != null ? m_AIPlayerData.CommonDefence() : 70.0f;
		return Mathf.Lerp(0.5f, 0.2f, (fDefence - 40.0f) / 60.0f);
	}

	/// <summary>
	/// The throw as a momentum (kg m/s, as the ball takes it): the league's throwing speed
	/// (eAIC_THROWBALLSPEED, km/h) scaled 0.8..1.2 by the throwing rating.
	/// </summary>
	public float GetThrowPower()
	{
		float fThrow = m_AIPlayerData != null ? m_AIPlayerData.CommonThrow() : 70.0f;
		float fSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED) / 3.6f;
		return fSpeed * Mathf.Lerp(0.8f, 1.2f, (fThrow - 40.0f) / 60.0f) * PhysicsUtil.cfBallMass;
	}

	/// <summary>
	/// A long throw with a step into it goes a fifth harder.
	/// </summary>
	public float GetStepThrowPower()
	{
		return GetThrowPower() * 1.2f;
	}

	public float GetJumpCatchHeight()
	{
		return MotionUtil.cfMaxCatchHigh;
	}

	public float CalcReachDist(Vector3 v3Pos)
	{
		Vector3 v3My = GetPosition();
		v3Pos.y = v3My.y;
		return Vector3.Distance(v3My, v3Pos);
	}

	public float CalcReachTime(Vector3 v3Pos, bool bReaction)
	{
		return CalcReachDist(v3Pos) / GetRunSpeed() + (bReaction ? GetReactionTime() : 0.0f);
	}

	public void CalcAIStat()
	{
		if (m_BipedLinker == null || m_AIPlayerData == null)
			return;

		if (m_AIRole == AIPLAYER_ROLE.eAPR_HITTER || m_AIRole == AIPLAYER_ROLE.eAPR_1ST_RUNNER ||
			m_AIRole == AIPLAYER_ROLE.eAPR_2ST_RUNNER || m_AIRole == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
			m_BipedLinker.SetAttrText(BCommonStringTBL.GetStringG(220006u), (int)m_AIPlayerData.CommonSpeed(m_AIRole, true));
		else
			m_BipedLinker.SetAttrText(BCommonStringTBL.GetStringG(7000285u), (int)m_AIPlayerData.CommonDefence());
	}

	public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength)
	{
		m_AIPlayerData.CalcPitcherStrength(adjStrength, 1);
	}

	/// <summary>
	/// The winning shot needs a pitcher with half his stamina left.
	/// </summary>
	public bool IsEnableWinningShot()
	{
		return m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.5f;
	}
	#endregion

	#region 수비 AI
	private AIDefender GetDefender()
	{
		if (m_Defender == null)
		{
			m_Defender = new AIDefender();
			m_Defender.SetAIPlayer(this);
			m_Defender.InitializeAI();
		}
		return m_Defender;
	}

	public AI_ACTION_STATUS GetDefenderActionStatus()
	{
		return m_Defender != null ? m_Defender.GetActionStatus() : AI_ACTION_STATUS.eAAS_NONE;
	}

	public void SetAIStatus(AI_STATUS aiStatus)		{ m_AIStatus = aiStatus; }
	public AI_STATUS GetAIStatus()					{ return m_AIStatus; }

	public GAME_AI_TYPE GetAIType()
	{
		if (m_RunType == RUN_TYPE.eRT_RUN)
			return GAME_AI_TYPE.eGATA_RUN;

		switch (GetDefenderActionStatus())
		{
		case AI_ACTION_STATUS.eAAS_MOVE_WAIT:
		case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
		case AI_ACTION_STATUS.eAAS_POS_MOVE:
		case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
		case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA:
		case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY:
		case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT:
		case AI_ACTION_STATUS.eAAS_GM_START:
		case AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST:
		case AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST:
		case AI_ACTION_STATUS.eAAS_CATCHER_WAIT:
		case AI_ACTION_STATUS.eAAS_PITCHER_WAIT:
			return GAME_AI_TYPE.eGAT_TRACE;

		case AI_ACTION_STATUS.eAAS_HCATCH_CALC:
		case AI_ACTION_STATUS.eAAS_HCATCH_WAIT:
		case AI_ACTION_STATUS.eAAS_HCATCH_CAST:
		case AI_ACTION_STATUS.eAAS_HCATCH:
		case AI_ACTION_STATUS.eAAS_HCATCH_DE:
		case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
		case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE:
		case AI_ACTION_STATUS.eAAS_GM_ACTION:
		case AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT:
		case AI_ACTION_STATUS.eAAS_DIVINGCATCH:
		case AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND:
		case AI_ACTION_STATUS.eAAS_JUMPCATCH:
		case AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND:
			return GAME_AI_TYPE.eGAT_CATCH;

		case AI_ACTION_STATUS.eAAS_TCATCH_WAIT:
		case AI_ACTION_STATUS.eAAS_TCATCH_CAST:
		case AI_ACTION_STATUS.eAAS_TCATCH:
			return GAME_AI_TYPE.eGAT_CATCH_WAIT;

		case AI_ACTION_STATUS.eAAS_TAG_CAST:
		case AI_ACTION_STATUS.eAAS_TAG:
		case AI_ACTION_STATUS.eAAS_TAG_END:
			return GAME_AI_TYPE.eGAT_TAG;

		case AI_ACTION_STATUS.eAAS_THROW_CALC:
		case AI_ACTION_STATUS.eAAS_THROW:
		case AI_ACTION_STATUS.eAAS_RUN_THROW_START:
		case AI_ACTION_STATUS.eAAS_RUN_THROW:
		case AI_ACTION_STATUS.eAAS_RUNNER_HOLD:
			return GAME_AI_TYPE.eGAT_THROW;

		case AI_ACTION_STATUS.eAAS_RUN:
			return GAME_AI_TYPE.eGAT_RUN;

		case AI_ACTION_STATUS.eAAS_NONE:
			return GAME_AI_TYPE.eGAT_NONE;
		}
		return GAME_AI_TYPE.eGAT_READY;
	}

	public bool GetAITargetPos(GAME_AI_TYPE aiType, out Vector3 v3Pos)
	{
		GetCurrAITargetPos(out v3Pos);
		return GetAIType() == aiType || (aiType == GAME_AI_TYPE.eGAT_TRACE && GameRule.IsBallTrace(m_AIStatus));
	}

	public void GetCurrAITargetPos(out Vector3 v3Pos)
	{
		v3Pos = m_Defender != null ? m_Defender.GetTargetPos() : GetPosition();
	}

	private static AI_STATUS ConvertAIStatus(AI_STATUS2 aiStatus)
	{
		switch (aiStatus)
		{
		case AI_STATUS2.eAS2_FLY_OVER_TRACE:
		case AI_STATUS2.eAS2_FLY_HARD_TRACE:
		case AI_STATUS2.eAS2_DIVING_TRACE:
		case AI_STATUS2.eAS2_DIVING_FAIL_TRACE:
		case AI_STATUS2.eAS2_JUMP_TRACE:
		case AI_STATUS2.eAS2_JUMP_FAIL_TRACE:
			return AI_STATUS.eAS_FLY_TRACE;
		case AI_STATUS2.eAS2_MIDDLE_TRACE:
			return AI_STATUS.eAS_MIDDLE_TRACE;
		case AI_STATUS2.eAS2_GROUND_TRACE:
		case AI_STATUS2.eAS2_GROUND_MIDDLE:
		case AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING:
		case AI_STATUS2.eAS2_GROUND_MIDDLE_DIVING_FAIL:
			return AI_STATUS.eAS_GROUND_TRACE;
		case AI_STATUS2.eAS2_FOLLOW_TRACE:
		case AI_STATUS2.eAS2_HUSTLE_TRACE:
		case AI_STATUS2.eAS2_HUSTLE_DEFENSE:
			return AI_STATUS.eAS_FOLLOW_TRACE;
		case AI_STATUS2.eAS2_POSITION_TRACE:
			return AI_STATUS.eAS_POSITION_TRACE;
		case AI_STATUS2.eAS2_BACKUP_TRACE:
			return AI_STATUS.eAS_BACKUP_TRACE;
		case AI_STATUS2.eAS2_RELAY_TRACE:
			return AI_STATUS.eAS_RELAY_TRACE;
		}
		return AI_STATUS.eAS_NONE;
	}

	/// <summary>
	/// Sends the fielder to a spot with an AI status: he waits his reaction time (or fReactionTime
	/// when it is not negative), then runs there at his speed.
	/// </summary>
	public void BuildInfieldAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus, float fReactionTime)
	{
		AIDefender defender = GetDefender();
		defender.InitializeAI();
		defender.SetStartPos(GetPosition());
		defender.SetTargetPos(v3TargetPos);
		defender.SetMoveSpeedTime(GetMoveSpeedTime());
		defender.SetReactionTime(fReactionTime < 0.0f ? GetReactionTime() : fReactionTime);

		m_bReceivePlayer = false;
		m_bInputWait = false;
		m_AIStatus = ConvertAIStatus(aiStatus);
		defender.ActiveAIStatus(aiStatus);
	}

	public void BuildInfieldAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
	{
		BuildInfieldAI(v3TargetPos, aiStatus, -1.0f);
	}

	/// <summary>
	/// An infielder who was sent after the ball is given a new job once the ball is past him.
	/// </summary>
	public void InFielderResetAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
	{
		m_bInFielderBallTrace = false;
		BuildInfieldAI(v3TargetPos, aiStatus, 0.0f);
	}

	/// <summary>
	/// The infielder chases the hit ball; when it gets past him into the outfield, the formation of
	/// the outfielder going for it gives him his next job.
	/// </summary>
	public void SetInFielderBallTrace(bool bTrace)
	{
		m_bInFielderBallTrace = bTrace;
	}

	private void UpdateInFielderBallTrace()
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		if (ball == null)
			return;

		Vector3 v3Ball = ball.GetPosition();
		Vector3 v3My = GetPosition();
		if (v3Ball.x * v3Ball.x + v3Ball.z * v3Ball.z <= v3My.x * v3My.x + v3My.z * v3My.z + 4.0f)
			return;

		m_bInFielderBallTrace = false;

		AIPlayer catchPlayer = m_AIManager.GetCatchingPlayer();
		if (catchPlayer == null)
			return;

		switch (catchPlayer.GetAIRole())
		{
		case AIPLAYER_ROLE.eAPR_LFMAN:	m_AIManager.LFMANFormationInFielderOver(m_AIRole, catchPlayer);	break;
		case AIPLAYER_ROLE.eAPR_CFMAN:	m_AIManager.CFMANFormationInFielderOver(m_AIRole, catchPlayer);	break;
		case AIPLAYER_ROLE.eAPR_RFMAN:	m_AIManager.RFMANFormationInFielderOver(m_AIRole, catchPlayer);	break;
		}
	}

	/// <summary>
	/// Sends the chosen fielder after the hit ball, to m_CatchPos, with the way of catching the
	/// search found: on the fly (a high or a hard fly), a line drive, a dive or a jump, or a
	/// grounder fielded on its path or followed to where it stops. True when he is expected to
	/// make the catch.
	/// </summary>
	public bool InitTraceAIWithMotion(DEFENDER_CATCH_TYPE middleType, DEFENDER_CATCH_TYPE flyType, DEFENDER_CATCH_TYPE groundType, bool bDivingSide)
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		AI_STATUS2 aiStatus;
		bool bIntercept = true;

		if (flyType != DEFENDER_CATCH_TYPE.eMCT_NONE)
		{
			aiStatus = ConvertCatchType(flyType, AI_STATUS2.eAS2_FLY_HARD_TRACE);
			if (aiStatus == AI_STATUS2.eAS2_FLY_HARD_TRACE && ball != null)
			{
				BallBounceItem2 fly = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				if (fly != null && fly.GetMaxY() > cfHighFlyHeight)
					aiStatus = AI_STATUS2.eAS2_FLY_OVER_TRACE;
			}
		}
		else if (middleType != DEFENDER_CATCH_TYPE.eMCT_NONE)
		{
			aiStatus = ConvertCatchType(middleType, AI_STATUS2.eAS2_MIDDLE_TRACE);
		}
		else if (groundType != DEFENDER_CATCH_TYPE.eMCT_NONE)
		{
			aiStatus = ConvertCatchType(groundType, AI_STATUS2.eAS2_GROUND_MIDDLE);
		}
		else
		{
			aiStatus = AI_STATUS2.eAS2_GROUND_TRACE;
			if (ball != null && Vector3.Distance(m_CatchPos, ball.GetPosition(ball.GetLiveTime())) < 0.5f)
			{
				aiStatus = AI_STATUS2.eAS2_FOLLOW_TRACE;
				bIntercept = bDivingSide;
			}
		}

		if (aiStatus == AI_STATUS2.eAS2_DIVING_FAIL_TRACE || aiStatus == AI_STATUS2.eAS2_JUMP_FAIL_TRACE)
			bIntercept = false;

		BuildInfieldAI(new Vector3(m_CatchPos.x, 0.0f, m_CatchPos.z), aiStatus, -1.0f);
		GetDefender().SetBallCatchPos(m_CatchBallPos);
		GetDefender().SetBallCatchTime(m_fCathBallReachTime);
		return bIntercept;
	}

	private static AI_STATUS2 ConvertCatchType(DEFENDER_CATCH_TYPE catchType, AI_STATUS2 possible)
	{
		switch (catchType)
		{
		case DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH:		return AI_STATUS2.eAS2_DIVING_TRACE;
		case DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL:	return AI_STATUS2.eAS2_DIVING_FAIL_TRACE;
		case DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH:		return AI_STATUS2.eAS2_JUMP_TRACE;
		case DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL:	return AI_STATUS2.eAS2_JUMP_FAIL_TRACE;
		}
		return possible;
	}

	public void SetBallCatchTime(float fTime)
	{
		m_fCathBallReachTime = fTime;
		GetDefender().SetBallCatchTime(fTime);
	}

	public void SetBallCatchPos(Vector3 v3Pos)
	{
		m_CatchBallPos = v3Pos;
		GetDefender().SetBallCatchPos(v3Pos);
	}

	public Vector3 GetCatchBallPos()
	{
		return m_CatchBallPos;
	}

	/// <summary>
	/// The fielder has the hit ball: the play's formation stops the players who were backing up.
	/// </summary>
	public void CatchHitBall()
	{
		m_AIManager.SetCatchingPlayer(this);

		switch (m_AIRole)
		{
		case AIPLAYER_ROLE.eAPR_FBMAN:	m_AIManager.FBMANHitBallCatch(this);	break;
		case AIPLAYER_ROLE.eAPR_SBMAN:	m_AIManager.SBMANHitBallCatch();		break;
		case AIPLAYER_ROLE.eAPR_SSMAN:	m_AIManager.SSMANHitBallCatch();		break;
		case AIPLAYER_ROLE.eAPR_TBMAN:	m_AIManager.TBMANHitBallCatch();		break;
		case AIPLAYER_ROLE.eAPR_LFMAN:	m_AIManager.LFMANHitBallCatch();		break;
		case AIPLAYER_ROLE.eAPR_CFMAN:	m_AIManager.CFMANHitBallCatch();		break;
		case AIPLAYER_ROLE.eAPR_RFMAN:	m_AIManager.RFMANHitBallCatch();		break;
		}
	}

	/// <summary>
	/// A fly: where he can take it as it comes down to catching height, and how. Over the fence
	/// or out of reach even with a dive, none.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckFlyCatching(BallPhysics3 ball, out Vector3 v3CatchPos, out Vector3 v3BallPos, out float fReachTime, out float fBallReachTime)
	{
		BALL_PHYSICS_STATUS eStatus;
		float fImpact = ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

		fBallReachTime = fImpact;
		for (float t = fImpact; t > ball.GetActionTime(); t -= 0.02f)
		{
			if (ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, t).y >= cfFlyCatchHeight)
			{
				fBallReachTime = t;
				break;
			}
		}

		v3BallPos = ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fBallReachTime);
		v3CatchPos = new Vector3(v3BallPos.x, 0.0f, v3BallPos.z);
		fReachTime = CalcReachTime(v3CatchPos, true);

		if (ball.IsOverFence(out eStatus) && eStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
			return DEFENDER_CATCH_TYPE.eMCT_NONE;

		return JudgeReach(v3CatchPos, fReachTime, fBallReachTime - ball.GetActionTime(), v3BallPos.y);
	}

	/// <summary>
	/// A line drive: the point of its flight nearest to him, taken standing, jumping or diving.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckMiddleCatching(BallPhysics3 ball, out Vector3 v3CatchPos, out Vector3 v3BallPos, out float fReachTime, out float fBallReachTime)
	{
		fBallReachTime = FindNearestTime(ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		v3BallPos = ball.GetPosition(fBallReachTime);
		v3CatchPos = new Vector3(v3BallPos.x, 0.0f, v3BallPos.z);
		fReachTime = CalcReachTime(v3CatchPos, true);

		if (fBallReachTime >= ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) || v3BallPos.y > cfJumpReachHeight)
			return DEFENDER_CATCH_TYPE.eMCT_NONE;

		return JudgeReach(v3CatchPos, fReachTime, fBallReachTime - ball.GetActionTime(), v3BallPos.y);
	}

	/// <summary>
	/// A hard grounder or low liner at an infielder: taken where he stands, or with a dive to the
	/// side, as it passes nearest to him below catching height.
	/// </summary>
	public DEFENDER_CATCH_TYPE CheckMiddleCatchingGroundBall(BallPhysics3 ball, out Vector3 v3CatchPos, out Vector3 v3BallPos, out float fReachTime, out float fBallReachTime)
	{
		Vector3 v3My = GetPosition();
		float fBest = float.MaxValue;
		fBallReachTime = ball.GetActionTime();
		for (float t = ball.GetActionTime(); t <= ball.GetLiveTime(); t += 0.02f)
		{
			Vector3 p = ball.GetPosition(t);
			if (p.y > cfGroundCatchHeight)
				continue;
			float d = CalcReachDist(p);
			if (d < fBest)
			{
				fBest = d;
				fBallReachTime = t;
			}
		}

		v3BallPos = ball.GetPosition(fBallReachTime);
		v3CatchPos = new Vector3(v3BallPos.x, 0.0f, v3BallPos.z);
		fReachTime = fBest / GetRunSpeed();

		if (fBest <= 1.0f)
			return DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;
		if (fBest <= cfDiveRange)
			return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH;
		if (fBest <= cfDiveFailRange)
			return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
		return DEFENDER_CATCH_TYPE.eMCT_NONE;
	}

	/// <summary>
	/// A grounder: the first point of its path, low enough to field, he can get to before it.
	/// </summary>
	public bool CheckGroundCatchPossible2(out Vector3 v3CatchPos, out float fReachTime, out float fBallReachTime)
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		for (float t = ball.GetActionTime(); t <= ball.GetLiveTime(); t += 0.05f)
		{
			Vector3 p = ball.GetPosition(t);
			if (p.y > cfGroundCatchHeight)
				continue;

			float fTime = CalcReachTime(p, true);
			if (fTime <= t - ball.GetActionTime())
			{
				v3CatchPos = new Vector3(p.x, 0.0f, p.z);
				fReachTime = fTime;
				fBallReachTime = t;
				return true;
			}
		}

		v3CatchPos = Vector3.zero;
		fReachTime = 0.0f;
		fBallReachTime = 0.0f;
		return false;
	}

	private float FindNearestTime(BallPhysics3 ball, BALL_PHYSICS_STATUS eStatus)
	{
		float fBest = float.MaxValue;
		float fTime = ball.GetActionTime();
		float fEnd = ball.GetImpactTime(eStatus);
		for (float t = ball.GetActionTime(); t <= fEnd; t += 0.02f)
		{
			float d = CalcReachDist(ball.GetPosition(t));
			if (d < fBest)
			{
				fBest = d;
				fTime = t;
			}
		}
		return fTime;
	}

	// 제 시간에 닿는가, 다이빙이나 점프가 필요한가
	private DEFENDER_CATCH_TYPE JudgeReach(Vector3 v3CatchPos, float fReachTime, float fBallTime, float fBallHeight)
	{
		bool bJump = fBallHeight > m_fHeigth;
		if (fReachTime <= fBallTime)
			return bJump ? DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH : DEFENDER_CATCH_TYPE.eMCT_POSSIBLE;

		float fShort = (fReachTime - fBallTime) * GetRunSpeed();
		if (bJump)
			return fShort <= cfDiveRange ? DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL : DEFENDER_CATCH_TYPE.eMCT_NONE;
		if (fShort <= cfDiveRange)
			return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH;
		if (fShort <= cfDiveFailRange)
			return DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
		return DEFENDER_CATCH_TYPE.eMCT_NONE;
	}

	/// <summary>
	/// Whether the hit ball will meet the fence where he is going for it.
	/// </summary>
	public bool IsFensePlay()
	{
		BallPhysics3 ball = GlobalData.GetBallPhysic();
		Vector3 v3Crash;
		BALL_PHYSICS_STATUS eStatus;
		return ball != null && IsInFielder() == false && ball.IsCollision(out v3Crash, out eStatus);
	}

	public void InitStopAI()
	{
		GetDefender().InitStop();
	}

	public void InitWaitAI()
	{
		GetDefender().InitWait();
	}

	public void InitTagAI(AIPlayer aiRunner)
	{
		GetDefender().InitTagCast(aiRunner);
	}

	/// <summary>
	/// The pitcher's pick-off throw to the fielder covering a base.
	/// </summary>
	public void InitRunnerHoldAI(AIPlayer aiBaseMan)
	{
		GetDefender().InitRunnerHold(m_AIManager.GetBaseRolePos(aiBaseMan.GetBaseRole()), aiBaseMan);
	}

	/// <summary>
	/// The catcher's throw to the base a runner is stealing.
	/// </summary>
	public void InitStealThrowAI(AIPlayer aiBaseMan)
	{
		GetDefender().InitThrow(aiBaseMan);
	}

	public void InitASlowRunAI(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
	{
		PlayAnimation(runType == AI_RUN_TYPE.eART_WALK ? PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK : PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN);
		GetDefender().InitRun(v3TargetPos, GetMoveSpeedTime() * fSpeed, runType);
	}

	public void ActiveMoveAI(Vector3 v3TargetPos)
	{
		GetDefender().InitMove(v3TargetPos);
	}

	public bool ActiveThrowAI(AIPlayer aiTarget)
	{
		return GetDefender().InitThowByStick(aiTarget);
	}

	public void ActiveRunThrowAI(AIPlayer aiTarget)
	{
		GetDefender().InitRunThrowStart(aiTarget);
	}

	public bool IsPossibleThrow()
	{
		return GetDefender().IsPossibleThrow();
	}

	/// <summary>
	/// False when a throw now would reach the base before the fielder covering it does.
	/// </summary>
	public bool CalcPossible2Throw(AIPlayer aiTarget)
	{
		Vector3 v3Base = m_AIManager.GetBaseRolePos(aiTarget.GetBaseRole());
		float fThrowSpeed = GetThrowPower() / PhysicsUtil.cfBallMass;
		float fThrowTime = CalcReachDist(v3Base) / fThrowSpeed;
		return fThrowTime >= aiTarget.CalcReachTime(v3Base, false);
	}

	public bool RequestCheckAndChangeBaseMan(AIPlayer aiBaseMan, AIPlayer aiNewBaseMan, out Vector3 v3TargetPos)
	{
		return m_AIManager.CheckAndChangeBaseMan(aiBaseMan, aiNewBaseMan, out v3TargetPos);
	}

	public bool SearchThrowPlayer()
	{
		return GetDefender().SearchThrowPlayer();
	}

	public float CalcDefenderTargetDist()
	{
		return GetDefender().CalcTargetDist();
	}

	public void CheckBaseManReachAction()
	{
		GetDefender().CheckBaseManReachAction();
	}

	public void OnPrepareRecieve(BallPhysics3 throwBall)
	{
		GetDefender().OnPrepareRecieve(throwBall);
	}

	public AIPlayer GetThrowToTarget()
	{
		return GetAIType() == GAME_AI_TYPE.eGAT_THROW ? m_Defender.GetTargetPlayer() : null;
	}

	/// <summary>
	/// Points a throw that is on its way at another receiver.
	/// </summary>
	public void SetAITargetPlayer(AIPlayer aiTarget)
	{
		GetDefender().SetTargetPlayer(aiTarget);
		GetDefender().SetTargetPos(aiTarget.GetPosition());
	}

	public void SetThrowPlayer(AIPlayer aiThrower)		{ m_ThrowPlayer = aiThrower; }
	public AIPlayer GetThrowPlayer()					{ return m_ThrowPlayer; }

	/// <summary>
	/// This fielder is the receiver of aiThrower's throw.
	/// </summary>
	public void SetReceivePlayer(AIPlayer aiThrower)
	{
		GetDefender().SetReceivePlayer(aiThrower);
	}

	public void SetReceivePlayer(bool bReceive, AIPlayer aiThrower)
	{
		m_bReceivePlayer = bReceive;
		if (aiThrower != null)
			m_ThrowPlayer = aiThrower;
	}

	public bool IsReceivePlayer()						{ return m_bReceivePlayer; }
	public void SetInputWait(bool bWait)				{ m_bInputWait = bWait; }
	public bool IsInputWait()							{ return m_bInputWait; }

	public void ReportJudge(AI_REPORT aiReport)
	{
		if (aiReport == AI_REPORT.eAR_HOME_RUN)
			m_AIManager.ReportJudgeBall(aiReport);
		else
			m_AIManager.ReportJudgePlayer(aiReport, this);
	}

	public void RepositionHomeJudge()
	{
		m_AIManager.RepositionHomeJudge();
	}

	public void CheckActiveBroadCastCamera()
	{
		m_AIManager.CheckActiveBroadCastCamera(this);
	}
	#endregion

	#region 주루
	public void SetBaseReach(bool bReach)				{ m_bBaseReach = bReach; }
	public bool IsBaseReach()							{ return m_bBaseReach; }
	public void SetTag(bool bTag)						{ m_bTag = bTag; }
	public bool IsTag()									{ return m_bTag; }
	public void SetForceOutState(bool bForce)			{ m_bForceOut = bForce; }
	public bool IsForceOutState()						{ return m_bForceOut; }
	public void SetWaitRun(bool bWait)					{ m_bWaitRun = bWait; }
	public bool IsWaitRun()								{ return m_bWaitRun; }
	public void SetRunNextBase(bool bRun)				{ m_bRunNextBase = bRun; }
	public bool IsRunNextBase()							{ return m_bRunNextBase; }
	public bool IsFlyLead()								{ return m_RunType == RUN_TYPE.eRT_FLY_LEAD; }
	public float GetLeadDistance()						{ return m_fLeadDistance; }

	public bool IsRunning()
	{
		return m_RunType == RUN_TYPE.eRT_RUN;
	}

	public bool IsBaseReturn()
	{
		return m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B ||
			m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B ||
			m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B;
	}

	/// <summary>
	/// On the bases in this play: a runner, or the hitter once he runs.
	/// </summary>
	public bool IsBaseRunner()
	{
		switch (m_AIRole)
		{
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
			return true;
		case AIPLAYER_ROLE.eAPR_HITTER:
			return m_CurrRunningState != AI_BASE_RUNNING.eABR_NONE;
		}
		return false;
	}

	/// <summary>
	/// How far the ball has to go before this runner dares the next base: the distance a throw
	/// covers while he runs one base.
	/// </summary>
	public float GetRunningJudgmentDistans()
	{
		float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED) / 3.6f;
		return cfBaseDistance / GetRunSpeed() * fThrowSpeed;
	}

	/// <summary>
	/// Runs to a base (AI_BASE_RUNNING names which one and whether he goes on or back); he reports
	/// to the AIPlayerManager when he gets there.
	/// </summary>
	public void RunToBase(AI_BASE_RUNNING eBase, Vector3 v3BasePos)
	{
		m_CurrRunningState = eBase;
		m_bBaseReach = false;
		m_bRunNextBase = false;
		StartRun(v3BasePos, GetRunSpeed(), RUN_TYPE.eRT_RUN, PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
	}

	/// <summary>
	/// On a fly he goes part of the way to the next base and waits there to see it caught or not.
	/// </summary>
	public void FlyLead(AI_BASE_RUNNING eBase, Vector3 v3BasePos, Vector3 v3NextPos)
	{
		m_CurrRunningState = eBase;
		m_bBaseReach = false;
		StartRun(Vector3.Lerp(v3BasePos, v3NextPos, 0.4f), GetRunSpeed(), RUN_TYPE.eRT_FLY_LEAD, PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
	}

	/// <summary>
	/// Takes a lead off his base toward the next one before the pitch.
	/// </summary>
	public void TakeLead(Vector3 v3BasePos, Vector3 v3NextPos, float fDistance, bool bSteal)
	{
		m_fLeadDistance = fDistance;
		Vector3 v3Dir = (v3NextPos - v3BasePos).normalized;
		SetPosition(v3BasePos + v3Dir * fDistance);
		LookAt(Vector3.zero);
		PlayAnimation(bSteal ? PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY : PLAYER_MOTION_TYPE.ePMT_R_LEAD);
	}

	/// <summary>
	/// Goes back from his lead to his base; quick (bDive) after a pick-off throw.
	/// </summary>
	public void ReturnToBase(Vector3 v3BasePos, bool bDive)
	{
		m_fLeadDistance = 0.0f;
		StartRun(v3BasePos, bDive ? GetRunSpeed() : GetRunSpeed() * 0.5f, RUN_TYPE.eRT_RETURN,
			bDive ? PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC : PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK);
	}

	/// <summary>
	/// Puts him straight onto a base, standing.
	/// </summary>
	public void StandOnBase(Vector3 v3BasePos, Vector3 v3LookPos)
	{
		m_RunType = RUN_TYPE.eRT_NONE;
		m_bBaseReach = true;
		m_fLeadDistance = 0.0f;
		SetPosition(v3BasePos);
		LookAt(v3LookPos);
		PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
	}

	/// <summary>
	/// He has scored: he walks off to his dugout.
	/// </summary>
	public void HomeInProcess(Vector3 v3Dest)
	{
		m_AIManager.ActiveHomeInCamera(this);
		StartRun(v3Dest, cfWalkSpeed, RUN_TYPE.eRT_WALK, PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK);
	}

	/// <summary>
	/// He is out: he leaves the bases for his team's dugout.
	/// </summary>
	public void OutProcess()
	{
		m_AIRole = AIPLAYER_ROLE.eAPR_OUTER;
		m_bBaseReach = false;
		PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);

		Vector3 v3Dest = GetPosition();
		if (m_AIManager.m_AttackTeam != null && m_AIManager.m_1stDugBase != null && m_AIManager.m_3stDugBase != null)
		{
			v3Dest = (m_AIManager.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME) ? m_AIManager.m_1stDugBase.transform.position : m_AIManager.m_3stDugBase.transform.position;
		}
		StartRun(v3Dest, cfWalkSpeed, RUN_TYPE.eRT_WALK, PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK);
	}

	/// <summary>
	/// The home run trot: from home plate toward first base.
	/// </summary>
	public void InitAHomeRun()
	{
		m_RunType = RUN_TYPE.eRT_NONE;
		m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
		SetPosition(Vector3.zero);
		LookAt(new Vector3(19.4f, 0.0f, 19.4f));
		PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN);
	}

	/// <summary>
	/// The last part of the trot, coming round third.
	/// </summary>
	public void InitAHomeRun1()
	{
		PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1);
	}

	private void StartRun(Vector3 v3Target, float fSpeed, RUN_TYPE runType, PLAYER_MOTION_TYPE motion)
	{
		v3Target.y = 0.0f;
		m_v3RunStart = GetPosition();
		m_v3RunTarget = v3Target;
		m_fRunTime = 0.0f;
		m_fRunReachTime = fSpeed > 0.0f ? Vector3.Distance(m_v3RunStart, m_v3RunTarget) / fSpeed : 0.0f;
		m_RunType = runType;

		LookAt(m_v3RunTarget);
		PlayAnimation(motion);
	}

	private void UpdateRun()
	{
		m_fRunTime += Time.deltaTime;
		if (m_fRunTime < m_fRunReachTime)
		{
			SetPosition(Vector3.Lerp(m_v3RunStart, m_v3RunTarget, m_fRunTime / m_fRunReachTime));
			return;
		}

		SetPosition(m_v3RunTarget);
		RUN_TYPE runType = m_RunType;
		m_RunType = RUN_TYPE.eRT_NONE;

		switch (runType)
		{
		case RUN_TYPE.eRT_RUN:
			m_bBaseReach = true;
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH);
			m_AIManager.m_BaseRunnerManager.OnRunnerReachBase(this);
			break;

		case RUN_TYPE.eRT_RETURN:
			m_bBaseReach = true;
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
			break;

		case RUN_TYPE.eRT_FLY_LEAD:
			// 그 자리에서 기다린다
			m_RunType = RUN_TYPE.eRT_FLY_LEAD;
			m_v3RunStart = m_v3RunTarget;
			m_fRunReachTime = float.MaxValue;
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
			break;

		case RUN_TYPE.eRT_WALK:
			PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
			break;
		}
	}
	#endregion

	/// <summary>
	/// One frame of this player: his run, his fielding AI, and the checks his AI waits on.
	/// </summary>
	public void UpdateWithMotion()
	{
		if (m_GameObject == null)
			return;

		if (m_RunType != RUN_TYPE.eRT_NONE)
		{
			UpdateRun();
		}

		if (m_Defender == null)
			return;

		// 투수는 투구를 마친 모션이 끝나야 수비를 시작한다
		if (m_Defender.GetActionStatus() == AI_ACTION_STATUS.eAAS_PITCHER_WAIT && m_MotionEvent.IsPlaying() == false)
		{
			m_Defender.SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
		}

		if (m_ThrowMotion != PLAYER_MOTION_TYPE.ePMT_NONE && (m_fThrowWait -= Time.deltaTime) <= 0.0f)
		{
			PLAYER_MOTION_TYPE throwMotion = m_ThrowMotion;
			m_ThrowMotion = PLAYER_MOTION_TYPE.ePMT_NONE;
			m_Defender.PCMotionThrow(throwMotion);
		}

		if (m_bInFielderBallTrace)
		{
			UpdateInFielderBallTrace();
		}

		m_Defender.UpdateWithMotion();
	}
}
