using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The play-by-play voice of the match scene. A situation names a commentator table row (its
/// type id); the row's priority decides whether it may cut in on the line being spoken, and one
/// of its groups, picked at random, gives the sound files. A file whose function is set is said
/// only about the player whose player id is its parameter, and is preferred for him.
/// </summary>
public class CommentaryManager : MonoBehaviour
{
	private HDLSceneManager			m_SceneManager;
	private BCommentatorTBL			m_CommentatorTBL;
	private BCommentatorListTBL		m_CommentatorListTBL;
	private AudioSource				m_Audio;
	private int						m_CurPriority;

	public void Initialize()
	{
		m_CommentatorTBL		= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMENTATOR_TBL ) as BCommentatorTBL;
		m_CommentatorListTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMENTATOR_LIST_TBL ) as BCommentatorListTBL;

		m_Audio = gameObject.GetComponent<AudioSource>();
		if ( m_Audio == null )
			m_Audio = gameObject.AddComponent<AudioSource>();

		m_CurPriority = 0;
	}

	public void SetHDLSceneManager( HDLSceneManager sceneManager )
	{
		m_SceneManager = sceneManager;
	}

	public void PlayCommentary( COMMENTATOR_SITUATION situation )
	{
		PlayCommentary( situation, false, null );
	}

	public void PlayCommentary( COMMENTATOR_SITUATION situation, bool bForce )
	{
		PlayCommentary( situation, bForce, null );
	}

	/// <summary>
	/// Says a line for the situation, about the player when one is given. Without bForce a line
	/// of lower priority than the one still being said is dropped.
	/// </summary>
	public void PlayCommentary( COMMENTATOR_SITUATION situation, bool bForce, AIPlayer player )
	{
		if ( m_CommentatorTBL == null || GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BroadCastSoundMute )
			return;

		BCommentatorData data;
		if ( !m_CommentatorTBL.FindFromTBL( (ushort)situation, out data ) )
			return;

		if ( !bForce && m_Audio.isPlaying && data.Priority < m_CurPriority )
			return;

		List<uint> groups = new List<uint>();
		for ( int i = 0; i < data.CommentatorList.Length; ++i )
		{
			if ( data.CommentatorList[i] > 0 )
				groups.Add( data.CommentatorList[i] );
		}
		if ( groups.Count == 0 )
			return;

		List<BCommentatorListData> files;
		if ( !m_CommentatorListTBL.FindFromTBL( groups[ UnityEngine.Random.Range( 0, groups.Count ) ], out files ) )
			return;

		uint playerID = player != null ? player.GetCardBaseInfo().GetPlayerID() : 0;
		List<BCommentatorListData> general = new List<BCommentatorListData>();
		List<BCommentatorListData> personal = new List<BCommentatorListData>();
		for ( int i = 0; i < files.Count; ++i )
		{
			if ( files[i].Func == 0 )
				general.Add( files[i] );
			else if ( playerID > 0 && files[i].Param == playerID )
				personal.Add( files[i] );
		}

		List<BCommentatorListData> pick = personal.Count > 0 ? personal : general;
		if ( pick.Count == 0 )
			return;

		AudioClip clip = Singlton<AssetBundleManager>.I.LoadData_Object_Sound( "Sound/" + pick[ UnityEngine.Random.Range( 0, pick.Count ) ].FileName ) as AudioClip;
		if ( clip == null )
			return;

		m_Audio.Stop();
		m_Audio.clip = clip;
		m_Audio.Play();
		m_CurPriority = data.Priority;
	}

	public void StopSound()
	{
		if ( m_Audio != null )
			m_Audio.Stop();
	}
}
