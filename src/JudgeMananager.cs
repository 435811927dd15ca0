/*
 * Keeps four umpire AI players and drives their placement, animations, facing and sounds for outs,
 * safe calls, pitch calls and hits. Initialize must run first, because until then the four slots
 * are null and the umpire calls use them. Slot 0 is the home umpire and slots 1 to 3 are the base
 * umpires, in the order GetJudgePlayer maps them. Base positions and the current batter are read
 * from the AIPlayerManager stored by Initialize. Update advances every umpire's motion once per
 * call.
 */
using UnityEngine;

public class JudgeMananager
{
	/// <summary>
	/// Fixed at four slots: 0 home, then the first, second and third base roles; only Initialize
	/// fills them.
	/// </summary>
	private AIPlayer[]				m_JudgeList;
	/// <summary>
	/// Supplies the base transforms used for distance and facing, and the attacking team whose
	/// batter decides left or right motions.
	/// </summary>
	private AIPlayerManager			m_AIPlayerManager;
	
	public JudgeMananager()
	{
		m_JudgeList = new AIPlayer[ 4 ];
	}
	
	~JudgeMananager()
	{
	}	
	
	public void	Initialize( AIPlayerManager aiPlayerManager ) 
	{
		m_AIPlayerManager = aiPlayerManager;
		
		// Each umpire is placed at a fixed field spot and turned toward the origin; ResetPosition
		// repeats these exact spots, so a change here must be made there too.
		m_JudgeList[0] = GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_HOME );
		m_JudgeList[0].SetPosition( new Vector3( 0.0f, 0.0f, -2.5f ) );
		m_JudgeList[0].LookAt( Vector3.zero );
		
		m_JudgeList[1] = GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_1ST );
		m_JudgeList[1].SetPosition( new Vector3( 24.18f, 0.0f, 22.9f ) );
		m_JudgeList[1].LookAt( Vector3.zero );
		
		m_JudgeList[2] = GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_2ST );
		m_JudgeList[2].SetPosition( new Vector3( 3.0f, 0.0f, 41.0f ) );
		m_JudgeList[2].LookAt( Vector3.zero );
		
		m_JudgeList[3] = GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_3ST );
		m_JudgeList[3].SetPosition( new Vector3( -22.25525f, 0.0f, 20.60111f  ) );
		m_JudgeList[3].LookAt( Vector3.zero );
	}
	
	/// <summary>
	/// Maps a judge role to its slot; any other role returns null, as does any role before
	/// Initialize.
	/// </summary>
	public AIPlayer	GetJudgePlayer( AIPLAYER_ROLE aiRole )
	{
		switch( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:		return m_JudgeList[0];
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:		return m_JudgeList[1];
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:		return m_JudgeList[2];
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:		return m_JudgeList[3];
		}
		
		return null;
	}
	
	public	void	ApplyPJShadow()
	{
		// Reads the current shadow option from the level manager and applies it to all four
		// umpires.
		SHADOW_OPTION shOption = GlobalData.GetLevelManager().m_ShadowOption ;
		ApplyShadow( shOption );	
	}
	
	public	void	ApplyShadow( SHADOW_OPTION shOption )
	{
		// With shadows off each umpire's shadow is disabled; any other option lets each umpire set
		// up its own shadow.
		if( SHADOW_OPTION.eSHO_NONE == shOption )
		{
			foreach( AIPlayer aiplayer in m_JudgeList )
			{
				aiplayer.DisableShadow();
			}
		}
		else
		{
			foreach( AIPlayer aiplayer in m_JudgeList )
			{
				aiplayer.ApplyPJShadow();
			}
		}
	}
	
	public	void	OnHit()
	{
		// Only the home umpire reacts to a hit, going back to its basic pose.
		m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
	}
	
	/// <summary>
	/// Plays an out call for the umpire of the given role, picking the motion by the out player's
	/// distance from that umpire's base, then faces the base and plays a sound; home uses its own
	/// out sound. Any other role does nothing.
	/// </summary>
	public	void	JudgeOut( AIPLAYER_ROLE aiRole, AIPlayer aiOuter )
	{
		float distToOut;		
		switch( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			
			distToOut = Vector3.Distance( m_AIPlayerManager.m_BaseHome.transform.position, aiOuter.GetPosition() );
		
			// Strictly more than 3 units from home picks OUT1, 3 or less picks OUT2; a player 2.5
			// units away gets OUT2.
			if( 3.0f < distToOut )
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );	
			
			// The umpire turns to the base where the play happened instead of the origin it faces
			// after a reset.
			m_JudgeList[0].LookAt( m_AIPlayerManager.m_BaseHome.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMEOUT);
			
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			distToOut = Vector3.Distance( m_AIPlayerManager.m_Base1st.transform.position, aiOuter.GetPosition() );
			
			if( 3.0f < distToOut )
				m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else
				m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );	 
			
			m_JudgeList[1].LookAt( m_AIPlayerManager.m_Base1st.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
		
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			distToOut = Vector3.Distance( m_AIPlayerManager.m_Base2st.transform.position, aiOuter.GetPosition() );
		
			if( 3.0f < distToOut )
				m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else
				m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );	 
			
			m_JudgeList[2].LookAt( m_AIPlayerManager.m_Base2st.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
			
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			
			distToOut = Vector3.Distance( m_AIPlayerManager.m_Base3st.transform.position, aiOuter.GetPosition() );
			
			if( 3.0f < distToOut )
				m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else
				m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			
			m_JudgeList[3].LookAt( m_AIPlayerManager.m_Base3st.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
			
			break;
		}
	}
	
	/// <summary>
	/// Like JudgeOut, but the motion is picked at random with no distance check; home again has its
	/// own sound, and other roles do nothing.
	/// </summary>
	public	void	JudgeSafe( AIPLAYER_ROLE aiRole )
	{
		switch( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			
			// Random.Range with int arguments excludes the upper bound, so 5 to 9 picks SAFE1 and
			// 0 to 4 picks SAFE2, an even five-in-ten split.
			if( Random.Range(0,10) > 4 )
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			
			m_JudgeList[0].LookAt( m_AIPlayerManager.m_BaseHome.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMESAFE);
			
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			
			if( Random.Range(0,10) > 4 )
				m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else
				m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );	
			
			m_JudgeList[1].LookAt( m_AIPlayerManager.m_Base1st.transform.position );
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SAFE);
		
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			
			if( Random.Range(0,10) > 4 )
				m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else
				m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );	
			
			m_JudgeList[2].LookAt( m_AIPlayerManager.m_Base2st.transform.position );
			
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SAFE);
		
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
		
			if( Random.Range(0,10) > 4 )
				m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else
				m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );	
			
			m_JudgeList[3].LookAt( m_AIPlayerManager.m_Base3st.transform.position );
			
			
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SAFE);
		
			break;
		}
	}
	
	/// <summary>
	/// Returns all four umpires to the spots Initialize uses, facing the origin, which also undoes
	/// RepositionHomeJudge.
	/// </summary>
	public	void	ResetPosition()
	{
		m_JudgeList[0].SetPosition( new Vector3( 0.0f, 0.0f, -2.5f ) );
		m_JudgeList[0].LookAt( Vector3.zero );
		
		m_JudgeList[1].SetPosition( new Vector3( 24.18f, 0.0f, 22.9f ) );
		m_JudgeList[1].LookAt( Vector3.zero );
		
		m_JudgeList[2].SetPosition( new Vector3( 3.0f, 0.0f, 41.0f ) );
		m_JudgeList[2].LookAt( Vector3.zero );
		
		m_JudgeList[3].SetPosition( new Vector3( -22.25525f, 0.0f, 20.60111f  ) );
		m_JudgeList[3].LookAt( Vector3.zero );
	}
	
	/// <summary>
	/// Plays a home umpire motion, using the left-handed variant when the current batter hits left.
	/// Ready, ball, strike and strike-out queue a follow-up so the umpire settles into a wait or
	/// basic pose. Motions not listed are ignored.
	/// </summary>
	public	void	HomeJudgeMotion( PLAYER_MOTION_TYPE ePMType )
	{
		switch( ePMType )
		{
		case PLAYER_MOTION_TYPE.ePMT_J_READY:
			// The batter is fetched from the attacking team on every call, so the side follows
			// batter changes.
			if( m_AIPlayerManager.m_AttackTeam.GetBatter().IsLeftHitter() )
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_READY );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_WAIT );	
			}
			else
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_R_READY );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_R_WAIT );	
			}	
			
			break;
		case PLAYER_MOTION_TYPE.ePMT_J_WAIT:
			if( m_AIPlayerManager.m_AttackTeam.GetBatter().IsLeftHitter() )
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_WAIT );
			else
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_R_WAIT );
			
			break;
		// For a right-handed batter the generic ball value itself is played as the motion.
		case PLAYER_MOTION_TYPE.ePMT_J_BALL:
			if( m_AIPlayerManager.m_AttackTeam.GetBatter().IsLeftHitter() )
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_BALL );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
			}
			else
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_BALL );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );				
			}
			
			break;
		case PLAYER_MOTION_TYPE.ePMT_J_STRIKE:
			if( m_AIPlayerManager.m_AttackTeam.GetBatter().IsLeftHitter() )
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_STRIKE );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );	
			}
			else
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );	
			}
			
			break;
		case PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT:
			if( m_AIPlayerManager.m_AttackTeam.GetBatter().IsLeftHitter() )
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_L_STRIKE_OUT );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );	
			}
			else
			{
				m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT );
				m_JudgeList[0].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );	
			}
			break;
		// RES_1 plays with no handedness check and nothing queued after it.
		case PLAYER_MOTION_TYPE.ePMT_J_RES_1:
			m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_RES_1 );
			break;
		}
	}
	
	/// <summary>
	/// Home umpire first, with its handedness rules, then the three base umpires.
	/// </summary>
	public	void	JudgeMotionforAll( PLAYER_MOTION_TYPE ePMType )
	{
		HomeJudgeMotion( ePMType );
		
		JudgeMotionforBase(ePMType);
	}
	/// <summary>
	/// Each base umpire plays the motion exactly as given, with no handedness variant. Ready then
	/// queues a wait, and ball, strike and strike-out queue the basic pose; any other motion plays
	/// with nothing queued.
	/// </summary>
	public	void	JudgeMotionforBase( PLAYER_MOTION_TYPE ePMType )
	{
		m_JudgeList[1].PlayAnimation( ePMType );
		m_JudgeList[2].PlayAnimation( ePMType );
		m_JudgeList[3].PlayAnimation( ePMType );
		
		switch( ePMType )
		{
		case PLAYER_MOTION_TYPE.ePMT_J_READY:
			m_JudgeList[1].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_WAIT );
			m_JudgeList[2].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_WAIT );
			m_JudgeList[3].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_WAIT );
			break;
		case PLAYER_MOTION_TYPE.ePMT_J_BALL:
		case PLAYER_MOTION_TYPE.ePMT_J_STRIKE:
		case PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT:
			m_JudgeList[1].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
			m_JudgeList[2].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
			m_JudgeList[3].QueueAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );	
			break;
		}
	}
	
	/// <summary>
	/// Moves the home umpire 2.5 units toward negative x from its start spot, still facing the
	/// origin; ResetPosition moves it back.
	/// </summary>
	public void RepositionHomeJudge()
	{
		m_JudgeList[0].SetPosition( new Vector3( -2.5f, 0.0f, -2.5f ) );
		m_JudgeList[0].LookAt( Vector3.zero );
	}
	
	/// <summary>
	/// Advances each umpire's motion; the bound of 4 matches the array size set in the constructor.
	/// </summary>
	public	void	Update()
	{
		for( int i = 0; i < 4; i++ )
		{
			m_JudgeList[i].UpdateWithMotion();
		}
	}
}
