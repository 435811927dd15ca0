using UnityEngine;

/// <summary>
/// A player model of the derby (the batter or the pitcher): the card it shows, its object with
/// the biped and motion event, its batting form and the uniform it wears. The caller picks the
/// side of each motion, since the derby's switch hitters bat right.
/// </summary>
public class HRDerby_Player
{
	private BPlayerCardBaseInfo	m_BaseInfo;
	private GameObject			m_GameObject;
	private BipedLinker			m_BipedLinker;
	private MotionEvent			m_MotionEvent;
	private uint[]				m_HitMotionList;

	private BPlayerTeamUniform	m_Uniform;
	private PLAYER_EQUIP_TYPE	m_EquipType;

	public bool					IsLeftHit = false;

	public void SetBaseInfo(uint cardID)
	{
		m_BaseInfo = new BPlayerCardBaseInfo();
		m_BaseInfo.initialize(cardID);
	}

	public BPlayerCardBaseInfo GetBaseInfo()
	{
		return m_BaseInfo;
	}

	public void SetGameObject(GameObject go)
	{
		m_GameObject	= go;
		m_BipedLinker	= go.GetComponent<BipedLinker>();
		m_BipedLinker.Initialize();
		m_MotionEvent	= go.GetComponent<MotionEvent>();
	}

	public GameObject GetGameObject()
	{
		return m_GameObject;
	}

	public BipedLinker GetBipedLinker()
	{
		return m_BipedLinker;
	}

	public MotionEvent GetMotionEvent()
	{
		return m_MotionEvent;
	}

	public void SetPlayerHitMotionTypeList(uint[] list)
	{
		m_HitMotionList = list;
	}

	/// <summary>
	/// The uniform's meshes and the equipment are art, so only what the player wears is kept.
	/// </summary>
	public void BuildEquip(BPlayerTeamUniform uniform, PLAYER_EQUIP_TYPE equipType)
	{
		m_Uniform	= uniform;
		m_EquipType	= equipType;
	}

	public void SetPosition(Vector3 pos)
	{
		m_GameObject.transform.position = pos;
	}

	public void LookAt(Vector3 target)
	{
		m_GameObject.transform.LookAt(target);
	}

	public void PlayAnimation(PLAYER_MOTION_TYPE type)
	{
		PlayAnimation(type, false, IsLeftHit);
	}

	/// <summary>
	/// Plays the clip of the motion: a batting motion takes the clip the batting form names for its
	/// slot, and bLeft the left-side clip (batting clips +10000, derby swings +4).
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION_TYPE type, bool bCrossFade, bool bLeft)
	{
		int id = (int)type;
		if (id >= 1000 && id < 2000)
		{
			int slot = id - 1000;
			if (m_HitMotionList != null && slot < m_HitMotionList.Length && m_HitMotionList[slot] != 0)
				id = (int)m_HitMotionList[slot];
			if (bLeft)
				id += 10000;
		}
		else if (bLeft && id >= (int)PLAYER_MOTION2.B_homerun_derby_cancel && id < (int)PLAYER_MOTION2.B_L_homerun_derby_cancel)
		{
			id += 4;
		}

		m_MotionEvent.PlayAnimation(type, (PLAYER_MOTION2)id, bCrossFade);
	}
}
