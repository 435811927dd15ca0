/*
 * Drives the text broadcast of a simulated baseball game: each BroadCast_ method picks a string
 * ID, often at random from a range, fills UI labels and starts their tweens through the scene
 * manager's tween manager. Initialize must run first to look up the labels and the ball-trail
 * effect by name, and OnEnter then resets them. Sounds are queued in two shared lists: the start
 * list plays when the hit tween starts, and the finish list plays when a tween finishes. Each list
 * is emptied after it plays. The main label's text is held in m_CurString and is written to the
 * label only when its tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class BroadCast
{
	/// <summary>
	/// Label objects found by name in Initialize. OnEnter hides all of them except m_MainBroadCast,
	/// which only has its text cleared.
	/// </summary>
	GameObject m_ChangePlayerBroadCast = null;
	GameObject m_BatterBroadCast = null;
	GameObject m_InningBroadCast = null;
	GameObject m_MainBroadCast = null;
	GameObject m_HitBroadCast = null;
	TextBroadCastSceneManager m_Manager = null;

	AI_BallTrail_Effect m_BallTrailEffect = null;
	/// <summary>
	/// Set by BroadCast_Hit and reset to -1 by OnHitAniStart after the trail plays.
	/// </summary>
	int m_CurBallEffectIdx = -1;

	/// <summary>
	/// Text for the main label, applied only in OnAniFinish, so the label keeps its previous text
	/// while its tween runs.
	/// </summary>
	string m_CurString = string.Empty;

	/// <summary>
	/// Both lists are shared by every broadcast. BroadCast_Hit clears them first, but the other
	/// methods only append, so entries left by an earlier broadcast play together with the new
	/// ones.
	/// </summary>
	List<E_COMMON_SOUND_EFFECT> m_EffectSoundStartList = new List<E_COMMON_SOUND_EFFECT>();
	List<E_COMMON_SOUND_EFFECT> m_EffectSoundFinishList = new List<E_COMMON_SOUND_EFFECT>();

	/// <summary>
	/// GameObject.Find returns only active objects, so this must run while all six named objects
	/// are active. If the trail object is missing, GetComponent is called on null and throws.
	/// </summary>
	public void Initialize(TextBroadCastSceneManager manager)
	{
		m_Manager = manager;

		m_EffectSoundStartList.Clear();
		m_EffectSoundFinishList.Clear();

		m_ChangePlayerBroadCast = GameObject.Find("ChangePlayerBroadCast");
		m_BatterBroadCast = GameObject.Find("BatterBroadCast");
		m_InningBroadCast = GameObject.Find("InningBroadCast");

		m_MainBroadCast = GameObject.Find("MainBroadCast");
		m_HitBroadCast = GameObject.Find("HitBroadCast");

		m_BallTrailEffect = GameObject.Find("MLB14_Eff_AITrail").GetComponent<AI_BallTrail_Effect>();
	}

	/// <summary>
	/// Call after Initialize, since the fields are null until then. The main label stays active;
	/// the other four are hidden.
	/// </summary>
	public void OnEnter()
	{
		m_MainBroadCast.GetComponent<UILabel>().text = string.Empty;
		m_ChangePlayerBroadCast.SetActive(false);
		m_BatterBroadCast.SetActive(false);
		m_HitBroadCast.SetActive(false);
		m_InningBroadCast.SetActive(false);
	}

	/// <summary>
	/// Only the two steal colors are handled, and any other color broadcasts nothing. index chooses
	/// between two string IDs: 1 versus any other value.
	/// </summary>
	public void SetBroadCastSteal(int index, TEXT_COLOR_TYPE color)
	{
		switch (color)
		{
			case TEXT_COLOR_TYPE.eTCT_STEAL_OUT:
				BroadCast_Steal_Out(index);
				break;
			case TEXT_COLOR_TYPE.eTCT_STEAL_SAFE:
				BroadCast_Steal_Safe(index);
				break;
		}
	}

	#region Example BroadCast
	// Hit
	public void BroadCast_Hit(BROADECAST_SUB_TYPE eSubType)
	{
		// nMotionIdx serves both as the string ID of the main line and as the key into the ball
		// effect table. If eSubType matches no case, it stays 0, strHit stays empty and no sounds
		// are queued, but both tweens still start.
		uint nMotionIdx = 0;
		string strHit = string.Empty;

		// Clearing drops sounds still queued by an earlier broadcast whose finish callback has not
		// fired yet, so a hit plays only its own sounds.
		m_EffectSoundStartList.Clear();
		m_EffectSoundFinishList.Clear();        

		switch (eSubType)
		{
			case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT:
				// Random.Range with ints excludes the maximum, so this picks one of 1030026 to
				// 1030039 (14 IDs). Every other random range in this file follows the same rule.
				nMotionIdx = (uint)UnityEngine.Random.Range(1030026, 1030040);
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_1POINT:
				nMotionIdx = 1030025;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_2POINT:
				nMotionIdx = 1020326;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT:
				nMotionIdx = 1030041;
				strHit = BCommonStringTBL.GetStringG(1020006);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_1POINT:
				nMotionIdx = 1030042;
				strHit = BCommonStringTBL.GetStringG(1020006);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_2POINT:
				nMotionIdx = 1030043;
				strHit = BCommonStringTBL.GetStringG(1020006);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_3POINT:
				nMotionIdx = 1030044;
				strHit = BCommonStringTBL.GetStringG(1020006);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT:
				nMotionIdx = 1030045;
				strHit = BCommonStringTBL.GetStringG(1020007);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_1POINT:
				nMotionIdx = 1030046;
				strHit = BCommonStringTBL.GetStringG(1020007);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_2POINT:
				nMotionIdx = 1030047;
				strHit = BCommonStringTBL.GetStringG(1020007);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_3POINT:
				nMotionIdx = 1030048;
				strHit = BCommonStringTBL.GetStringG(1020007);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN:
				nMotionIdx = 1030106;
				strHit = BCommonStringTBL.GetStringG(1020009);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_2POINT:
				strHit = BCommonStringTBL.GetStringG(1020010);
				nMotionIdx = 1030107;
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_3POINT:
				strHit = BCommonStringTBL.GetStringG(1020011);
				nMotionIdx = 1030108;
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_4POINT:
				strHit = BCommonStringTBL.GetStringG(1020012);
				nMotionIdx = 1030109;
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
				break;
			// Out cases put the out sound in the finish list, so it plays when a tween ends rather
			// than when the hit starts.
			case BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT:
				nMotionIdx = 1030085;
				strHit = BCommonStringTBL.GetStringG(1020023);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			// This case, and the other _BRUN cases below that use string 1020005, shows the same
			// label as a single hit. All of them queue only the hit sound except
			// BRUN_1RUN_2RUN_3OUT.
			case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN:
				nMotionIdx = 1030086;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT:
				nMotionIdx = 1030087;
				strHit = BCommonStringTBL.GetStringG(1020023);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT:
				nMotionIdx = 1030090;
				strHit = BCommonStringTBL.GetStringG(1020023);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN:
				nMotionIdx = 1030091;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN:
				nMotionIdx = 1030092;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT:
				nMotionIdx = 1030093;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT:
				nMotionIdx = 1030094;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT:
				nMotionIdx = 1030095;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_2RUN_3OUT:
				nMotionIdx = 1030097;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_2RUN_3RUN:
				nMotionIdx = 1030096;
				strHit = BCommonStringTBL.GetStringG(1020023);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN_1POINT:
				nMotionIdx = 1030100;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT_1POINT:
				nMotionIdx = 1030101;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_2RUN_3OUT:
				nMotionIdx = 1030099;
				strHit = BCommonStringTBL.GetStringG(1020005);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY:
				nMotionIdx = 1030084;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			// Uses the same motion ID, label and sounds as eTCT_GROUND_DOUBLE_PLAY, so the two
			// produce identical broadcasts.
			case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT:
				nMotionIdx = 1030084;
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY:
				nMotionIdx = (uint)UnityEngine.Random.Range(1030049, 1030054);
				strHit = BCommonStringTBL.GetStringG(1020021);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY:
				nMotionIdx = (uint)UnityEngine.Random.Range(1030055, 1030067);
				strHit = BCommonStringTBL.GetStringG(1020020);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN:
				nMotionIdx = 1030068;
				strHit = BCommonStringTBL.GetStringG(1020020);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT:
				nMotionIdx = 1030070;
				strHit = BCommonStringTBL.GetStringG(1020020);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT:
				nMotionIdx = (uint)UnityEngine.Random.Range(1030055, 1030067);
				strHit = BCommonStringTBL.GetStringG(1020020);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1OUT:
				nMotionIdx = 1030069;
				strHit = BCommonStringTBL.GetStringG(1020020);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT:
				nMotionIdx = (uint)UnityEngine.Random.Range(1030055, 1030067);
				// Unlike the other outfield fly cases, this one shows label 1020022 rather than
				// 1020020.
				strHit = BCommonStringTBL.GetStringG(1020022);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
			case BROADECAST_SUB_TYPE.eTCT_GROUND:
				nMotionIdx = (uint)UnityEngine.Random.Range(1030072, 1030083);
				strHit = BCommonStringTBL.GetStringG(1020023);
				m_EffectSoundStartList.Add(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
				m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);
				break;
		}

		// Layer 1, so BroadCast_Main queues no sliding sound. OnAniFinish and OnHitAniFinish both
		// flush the finish list: the first finish plays the queued sounds, and the second finds
		// the list empty.
		BroadCast_Main(BCommonStringTBL.GetStringG(nMotionIdx), 1);
		// The hit label's finish hides it and plays the queued finish sounds. Its start plays the
		// trail and start sounds.
		// The effect index is only stored here and played later in OnHitAniStart. The -1 sentinel
		// means "nothing to play".
		m_CurBallEffectIdx = AIBallEffectTBL.GetBallEffectG((int)nMotionIdx);        
		m_Manager.m_TweenManager.ResetPlayAll(m_HitBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnHitAniFinish, OnHitAniStart);
		m_HitBroadCast.GetComponent<UILabel>().text = strHit;
	}

	/// <summary>
	/// Start callback of the hit tween. It plays the stored trail once, at the same speed constant
	/// the tweens use, then resets the index so a later start with no new hit plays no trail.
	/// </summary>
	public void OnHitAniStart()
	{
		if (m_CurBallEffectIdx != -1)
		{
			m_BallTrailEffect.Play(m_CurBallEffectIdx, TextBroadCastSceneManager.INTERVARSPEED);
			m_CurBallEffectIdx = -1;
		}

		OnPlayStartEffectSound();
	}

	/// <summary>
	/// Finish callback of the hit tween. It hides the hit label, which OnEnter also hides, and then
	/// flushes the finish sounds.
	/// </summary>
	public void OnHitAniFinish()
	{
		m_HitBroadCast.SetActive(false);
		OnPlayFinishEffectSound();
	}

	/// <summary>
	/// Finish callback of every main tween started by BroadCast_Main. It reads m_CurString at
	/// finish time, so if BroadCast_Main runs again before then, the newest text is the one shown.
	/// </summary>
	public void OnAniFinish()
	{
		m_MainBroadCast.GetComponent<UILabel>().text = m_CurString;
		OnPlayFinishEffectSound();
	}

	/// <summary>
	/// Plays the sounds in the order they were added, then empties the list so a second call plays
	/// nothing until new sounds are queued.
	/// </summary>
	public void OnPlayStartEffectSound()
	{
		for (int i = 0; i < m_EffectSoundStartList.Count; i++)
		{
			CommonSoundManager.PlaySound(m_EffectSoundStartList[i]);
		}

		m_EffectSoundStartList.Clear();
	}

	/// <summary>
	/// Also passed directly as the finish callback of the batter label tween in the strike-out and
	/// walk broadcasts.
	/// </summary>
	public void OnPlayFinishEffectSound()
	{
		for (int i = 0; i < m_EffectSoundFinishList.Count; i++)
		{
			CommonSoundManager.PlaySound(m_EffectSoundFinishList[i]);
		}

		m_EffectSoundFinishList.Clear();
	}

	/// <summary>
	/// layer is passed on to the tween manager. Only layer 0, used by the steal broadcasts, also
	/// queues the sliding sound for the main tween's finish. For example, BroadCast_Steal_Safe(1)
	/// shows string 1030102, and the sliding sound plays when that tween finishes.
	/// </summary>
	public void BroadCast_Main(string text, int layer)
	{
		m_CurString = text;
		m_Manager.m_TweenManager.ResetPlayAll(m_MainBroadCast, TextBroadCastSceneManager.INTERVARSPEED, layer, OnAniFinish, null);

		if (layer == 0)
			m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SLIDING);
	}

	public void BroadCast_Steal_Safe(int index)
	{
		if (index == 1)
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030102), 0);
		}
		else
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030104), 0);
		}
	}

	public void BroadCast_Steal_Out(int index)
	{
		if (index == 1)
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030103), 0);
		}
		else
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030105), 0);
		}
	}

	/// <summary>
	/// The header label gets a fixed string and a tween with no callbacks. The main line is one of
	/// IDs 1030113 to 1030115, with the batter's name formatted into it. In the top half, team
	/// index 0 is batting; otherwise team 1 is.
	/// </summary>
	public void BroadCast_ChangeBatter()
	{
		m_ChangePlayerBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000160);
		m_Manager.m_TweenManager.ResetPlayAll(m_ChangePlayerBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 5, null, null);
		int nIdx = UnityEngine.Random.Range(1030113, 1030116);

		AISimulationPlayer batter = null;

		if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			batter = m_Manager.m_SimulationManager.m_Team[0].GetCurrBatter();
		else
			batter = m_Manager.m_SimulationManager.m_Team[1].GetCurrBatter();

		// A null batter from GetCurrBatter would throw here, before anything is written to the
		// main label.
		string str = string.Format(BCommonStringTBL.GetStringG((uint)nIdx), batter.GetPlayerCardBaseInfo().GetName());
		BroadCast_Main(str, 5);
	}

	/// <summary>
	/// Mirrors BroadCast_ChangeBatter with the teams swapped: in the top half the pitcher comes
	/// from team 1, otherwise from team 0. Only IDs 1030110 and 1030111 can be picked, because the
	/// maximum is excluded.
	/// </summary>
	public void BroadCast_ChangePitcher()
	{
		m_ChangePlayerBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000159);
		m_Manager.m_TweenManager.ResetPlayAll(m_ChangePlayerBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 5, null, null);
		int nIdx = UnityEngine.Random.Range(1030110, 1030112);
		AISimulationPlayer pitcher = null;

		if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
			pitcher = m_Manager.m_SimulationManager.m_Team[1].m_Pitcher;
		else
			pitcher = m_Manager.m_SimulationManager.m_Team[0].m_Pitcher;

		string str = string.Format(BCommonStringTBL.GetStringG((uint)nIdx), pitcher.GetPlayerCardBaseInfo().GetName());
		BroadCast_Main(str, 5);
	}

	/// <summary>
	/// Does not clear the sound lists first, so the catch and out sounds are appended to anything
	/// already queued. Both the batter tween and the main tween flush the finish list, and
	/// whichever finishes first plays them.
	/// </summary>
	public void BroadCast_StrikeOut()
	{
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_CATCHER_CATCH);
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_OUT);

		m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);
		m_BatterBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181277);
		// Picks one of 1030012 to 1030023.
		uint nIdx = (uint)UnityEngine.Random.Range(1030012, 1030024);
		BroadCast_Main(BCommonStringTBL.GetStringG(nIdx), 1);
	}

	/// <summary>
	/// Chooses the closing line from the half inning as it stands at call time, using layer 8 and
	/// the usual OnAniFinish callback.
	/// </summary>
	public void BroadCast_InningEnd()
	{
		int inning = m_Manager.m_SimulationManager.m_Inning;

		if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030117), 8);
		}
		else
		{
			BroadCast_Main(BCommonStringTBL.GetStringG(1030118), 8);
		}
	}

	/// <summary>
	/// Activates the inning label before tweening it with layer -2 and no callbacks. The inning
	/// number is formatted in as a string; for example, inning 3 in the top half formats string
	/// 1020040 with "3".
	/// </summary>
	public void BroadCast_InningStart()
	{
		m_InningBroadCast.SetActive(true);
		m_Manager.m_TweenManager.ResetPlayAll(m_InningBroadCast, TextBroadCastSceneManager.INTERVARSPEED, -2, null, null);
		int inning = m_Manager.m_SimulationManager.m_Inning;

		if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
		{
			m_InningBroadCast.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(1020040), inning.ToString());
		}
		else
		{
			m_InningBroadCast.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(1020041), inning.ToString());
		}
	}

	public void BroadCast_BaseOnBall()
	{
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_CATCHER_CATCH);
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_BALL4);

		m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);
		m_BatterBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000328);
		uint nIdx = (uint)UnityEngine.Random.Range(1030004, 1030011);
		BroadCast_Main(BCommonStringTBL.GetStringG(nIdx), 1);
	}

	/// <summary>
	/// Same as BroadCast_BaseOnBall, except that it also queues a crowd sound and the batter label
	/// shows string 1090006.
	/// </summary>
	public void BroadCast_BaseOnBall_Point()
	{
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_CATCHER_CATCH);
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_BALL4);
		m_EffectSoundFinishList.Add(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);

		m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);
		m_BatterBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1090006);
		uint nIdx = (uint)UnityEngine.Random.Range(1030004, 1030011);
		BroadCast_Main(BCommonStringTBL.GetStringG(nIdx), 1);
	}

	public void BroadCast_GameEnd()
	{
		// Gets the string table through the level manager and reads it with GetString, where the
		// rest of the file uses the static GetStringG.
		BCommonStringTBL mt = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		string strName = string.Empty;

		// Team 1 is named only when its score is strictly higher, so a tie names team 0. For
		// example, a 4 to 4 final formats string 1030119 with team 0's full name.
		if (m_Manager.m_SimulationManager.m_Team[1].m_Score > m_Manager.m_SimulationManager.m_Team[0].m_Score)
		{
			strName = TeamIDTBL.GetFullName(m_Manager.m_SimulationManager.m_Team[1].m_UID);
		}
		else
		{
			strName = TeamIDTBL.GetFullName(m_Manager.m_SimulationManager.m_Team[0].m_UID);
		}

		// Layer 9 with the usual OnAniFinish, so any sounds still queued in the finish list play
		// when this line appears.
		BroadCast_Main(string.Format(mt.GetString(1030119), strName), 9);
	}
	#endregion
}
