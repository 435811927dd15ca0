using UnityEngine;

/// <summary>
/// A player model outside the match: the card it shows, its object with the biped and motion
/// event, its batting and pitching forms, and the uniform it wears. The animation tool and
/// GameRule.CreatePlayer build one; PlayerManager keeps them by server id and role.
/// </summary>
public class CPlayer
{
	public uint					m_ServerID;
	public MAIN_ROLE			m_eMainRole;
	public GAME_ROLE			m_eGameRole;

	private BPlayerCardBaseInfo	m_PlayerData;
	private GameObject			m_GameObject;
	private BipedLinker			m_BipedLinker;
	private MotionEvent			m_MotionEvent;
	private uint[]				m_HitMotionTypeList;
	private uint[]				m_PitchMotionTypeList;

	private BPlayerTeamUniform	m_Uniform;
	private PLAYER_EQUIP_TYPE	m_EquipType;

	public void SetPlayerData( BPlayerCardBaseInfo playerData )
	{
		m_PlayerData = playerData;
	}

	public void SetGameObject( GameObject go )
	{
		m_GameObject = go;
	}

	public GameObject GetGameObject()
	{
		return m_GameObject;
	}

	public void SetBipedLinker( BipedLinker linker )
	{
		m_BipedLinker = linker;
	}

	public BipedLinker GetBipedLinker()
	{
		return m_BipedLinker;
	}

	public void SetMotionEvent( MotionEvent motionEvent )
	{
		m_MotionEvent = motionEvent;
	}

	public void SetPlayerHitMotionTypeList( uint[] motionList )
	{
		m_HitMotionTypeList = motionList;
	}

	public void SetPlayerPitchMotionTypeList( uint[] motionList )
	{
		m_PitchMotionTypeList = motionList;
	}

	/// <summary>
	/// Dresses the player in the uniform for his part (batter, catcher or fielder). The uniform's
	/// meshes are art, so only the uniform and the part are kept.
	/// </summary>
	public void BuildEquip( BPlayerCardBaseInfo playerData, BPlayerTeamUniform uniform, PLAYER_EQUIP_TYPE equipType )
	{
		m_PlayerData	= playerData;
		m_Uniform		= uniform;
		m_EquipType		= equipType;
	}

	public void SetPosition( Vector3 pos )
	{
		m_GameObject.transform.position = pos;
	}

	public void LookAt( Vector3 target )
	{
		m_GameObject.transform.LookAt( target );
	}

	/// <summary>
	/// Plays the clip of the motion, through the object's motion event.
	/// </summary>
	public void PlayAnimation( PLAYER_MOTION_TYPE motion )
	{
		m_MotionEvent.PlayAnimation( motion, (PLAYER_MOTION2)(int)motion );
	}
}
