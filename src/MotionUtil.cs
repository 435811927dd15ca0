/*
 * Provides static helpers for player animation and placement. Clips are played or queued either
 * directly on the object's legacy Animation component or through its MotionEvent component, which
 * also reports the last motion type played. CheckMotionAndReposition reads that last type and, for
 * a listed set, hands off to RepositionFootStep, which picks how to move the player's root dummy
 * or position. The remaining methods are stateless lookups: y-height bands for catches,
 * enum-to-hierarchy or mesh names, and motion-type sets. No state is shared apart from the
 * constants.
 */
using UnityEngine;

public class MotionUtil 
{
	/// <summary>
	/// Height bands used by the isCatch methods: y &gt;= 2.0 is high, 1.0 &lt;= y &lt; 2.0 is
	/// middle, y &lt; 1.0 is low.
	/// </summary>
	public const float cfCatchHigh = 2.0f;
	public const float cfCatchMiddle = 1.0f;
	public const float cfCatchLow = 0f;
	public const float cfMaxCatchHigh = 2.5f;
	public const float cfMaxCatchWidth = 2.0f;

	/// <summary>
	/// Returns the enum member's identifier, which PlayObjectAnimation and QueueObjectAnimation
	/// also use as the clip name, so clip names must match the identifiers exactly.
	/// </summary>
	public static string GetMotionName(PLAYER_MOTION2 playerMotion)
	{
		return playerMotion.ToString();
	}
	
	/// <summary>
	/// Picks the left or right hand dummy the pitcher throws from; GetGloveDummy below does the
	/// same for the catching hand.
	/// </summary>
	public static string GetPitcherHDummy(bool bLeft)
	{
		if(bLeft)
			return "L_Hand_throw";
		else
			return "R_Hand_throw";
	}
	
	public static string GetGloveDummy(bool bLeft)
	{
		if(bLeft)
			return "L_Hand_catch";
		else
			return "R_Hand_catch";
	}
	
	/// <summary>
	/// All clips on the object are stopped before the new one starts. Animation.Play returns false
	/// when the clip cannot be played; that case is only logged as a warning, and the object is
	/// left with nothing playing.
	/// </summary>
	public static void PlayAnimation(GameObject go, string animName)
	{
		go.animation.Stop();
		if(go.animation.Play(animName) == false)
			Debug.LogWarning("PlayAnimation Error: " + go.name + ", " + animName);
	}
	
	/// <summary>
	/// Forwards type, clip name and cross-fade flag to the object's MotionEvent component, so the
	/// object must carry one for the call to succeed.
	/// </summary>
	public static void PlayAnimation(GameObject go, PLAYER_MOTION_TYPE type, string motion, bool bCrossFade = false)
	{
		if(go == null)
		{
			Debug.LogError(" PlayAnimation  GameObject == null");
		}
		
		MotionEvent me = go.GetComponent<MotionEvent>();
		me.PlayAnimation(type, motion, bCrossFade);
	}
	
	/// <summary>
	/// Same as the overload above but takes the motion as an enum, and cross-fading is always off.
	/// </summary>
	public static void PlayAnimation(GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion)
	{
		if(go == null)
		{
			Debug.LogError(" PlayAnimation  GameObject == null");
		}
		
		MotionEvent me = go.GetComponent<MotionEvent>();
		me.PlayAnimation(type, motion, false);
	}
	
	/// <summary>
	/// Passes only the motion, with no motion type, to MotionEvent.
	/// </summary>
	public static void PlayAnimation(GameObject go, PLAYER_MOTION2 motion)
	{
		if(go == null)
		{
			Debug.LogError(" PlayAnimation  GameObject == null");
		}
		
		MotionEvent me = go.GetComponent<MotionEvent>();
		me.PlayAnimation(motion);
	}
	
	/// <summary>
	/// Bypasses MotionEvent and plays the clip named after the enum straight on the Animation
	/// component, so MotionEvent's recorded last motion type is not updated by this call.
	/// </summary>
	public static void PlayObjectAnimation(GameObject go, PLAYER_MOTION2 motion)
	{
		go.animation.Play(motion.ToString());
	}
	
	/// <summary>
	/// Queued with Unity's default queue mode, so the clip starts after the clips already playing
	/// finish.
	/// </summary>
	public static void QueueObjectAnimation(GameObject go, PLAYER_MOTION2 motion)
	{
		go.animation.PlayQueued(motion.ToString());
	}
	
	/// <summary>
	/// Queues through MotionEvent together with a motion type, unlike QueueObjectAnimation.
	/// </summary>
	public static void QueueAnimation(GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion)
	{
		MotionEvent me = go.GetComponent<MotionEvent>();
		me.QueueAnimation(type, motion);
	}

	public static PLAYER_MOTION_TYPE GetLastMotionType(GameObject go)
	{
		MotionEvent em = go.GetComponent<MotionEvent>();
		return em.GetLastMotionType();
	}

	/// <summary>
	/// Reaches the same MotionEvent through the player's GameObject.
	/// </summary>
	public static PLAYER_MOTION_TYPE GetLastMotionType(AIPlayer player)
	{
		MotionEvent em = player.GetGameObject().GetComponent<MotionEvent>();
		return em.GetLastMotionType();
	}

	/// <summary>
	/// Bands share boundaries, so each y falls in exactly one band: y = 2.0 is high, y = 1.5 is
	/// middle, y = 0.99 or any negative value is low.
	/// </summary>
	public static bool isCatchHigh(float y)
	{
		if(y >= cfCatchHigh)			return true;
		
		return false;
	}
	
	public static bool isCatchMiddle(float y)
	{
		if(y < cfCatchHigh && y >= cfCatchMiddle)			return true;
		
		return false;
	}
	
	public static bool isCatchLow(float y)
	{
		if(y < cfCatchMiddle)			return true;
		
		return false;
	}
	
	/// <summary>
	/// Unmapped values log a warning and return null, so callers must handle a null name; the same
	/// holds for the three lookups below.
	/// </summary>
	public static string GetMeshName(TEXTURE_MESH tMesh)
	{
		switch(tMesh){
		case TEXTURE_MESH.eTM_UNDERSHIRT:		return "Undershirt";
		case TEXTURE_MESH.eTM_START:			return "Face";
		case TEXTURE_MESH.eTM_Hand_L:			return "Hand_L";
		case TEXTURE_MESH.eTM_Hand_R:			return "Hand_R";
		case TEXTURE_MESH.eTM_UNIFORM_PANTS:	return "Uniform_Pants_A";
		case TEXTURE_MESH.eTM_SPIKE:			return "Spike";
		case TEXTURE_MESH.eTM_UNIFORM_BODY:		return "Uniform_Body";
		default :								Debug.LogWarning(" GetMesh Name : " + tMesh);	break;
		}
		
		return null;
	}
	
	public static string GetAttachName(ATTACH_POINT aPoint)
	{
		switch(aPoint){
		// Cap and helmet attach to the same head bone.
		case ATTACH_POINT.eAP_CAP:		return "Bip001 Head";
		case ATTACH_POINT.eAP_HELMET:	return "Bip001 Head";
		case ATTACH_POINT.eAP_BAT_L:	return "Bip001 Prop2";
		case ATTACH_POINT.eAP_BAT_R:	return "Bip001 Prop1";
		default :						Debug.LogWarning("GetAttachName : " + aPoint);	break;
		}			
		
		return null;
	}
	
	public static string GetObjecthName(OBJECT_NAME oName)
	{
		switch(oName){
		case OBJECT_NAME.eON_GLOVE_L:	return "Glove_L";
		case OBJECT_NAME.eON_GLOVE_R:	return "Glove_R";
		case OBJECT_NAME.eON_HAND_L:	return "Hand_L";
		case OBJECT_NAME.eON_HAND_R:	return "Hand_R";
		default :						Debug.LogWarning("GetObjecthName : " + oName);		break;
		}			
		
		return null;
	}
	
	public static string GetItemName(ITEM_NAME iName)
	{
		switch(iName){
		case ITEM_NAME.eIN_BAT:			return "Bat";
		case ITEM_NAME.eIN_CAP:			return "Cap";
		case ITEM_NAME.eIN_HELMET:		return "Helmet";
		default :						Debug.LogWarning("GetItemName : " + iName);		break;
		}
		
		return null;
	}
	
	public static string GetBipedRePosName()
	{
		return "Bip001 Footsteps";
	}

	/// <summary>
	/// Chooses a repositioning strategy from the last motion type MotionEvent recorded, with
	/// playerMotionType used only by the three lead cases. The first group always calls
	/// RepositionObjectRootDummy. The lead cases either reposition or reset the root dummy
	/// depending on playerMotionType. Any other last type snaps the player to GetFootPos. With the
	/// default ePMT_NONE, ePMT_R_LEAD_ADD and ePMT_R_LEAD_BACK zero the root dummy's local
	/// position, and ePMT_R_LEAD does nothing.
	/// </summary>
	public static void RepositionFootStep(AIPlayer aiPlayer, PLAYER_MOTION_TYPE playerMotionType = PLAYER_MOTION_TYPE.ePMT_NONE)
	{
		switch(MotionUtil.GetLastMotionType(aiPlayer))
		{
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH:
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY:
			
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:
			aiPlayer.RepositionObjectRootDummy();
			break;
		
		// If the following type is one of the six listed lead-related types, the root dummy is
		// repositioned; otherwise its local offset is reset to zero.
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD:
			if(playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC)
				aiPlayer.RepositionObjectRootDummy();
			else
				aiPlayer.m_ObjectRootDummy.transform.localPosition = Vector3.zero;
			break;
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK:
			if(playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC )
				aiPlayer.RepositionObjectRootDummy();
			else
				aiPlayer.m_ObjectRootDummy.transform.localPosition = Vector3.zero;
			break;
		// This set omits ePMT_R_LEAD_BACK, and a type outside the set leaves everything unchanged
		// rather than zeroing the offset.
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD:
			if(playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
				playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC)
			{
				// The default lead offset along x is written before RepositionObjectRootDummy
				// runs, so that call sees the dummy at the default lead distance rather than where
				// the last clip left it.
				aiPlayer.m_ObjectRootDummy.transform.localPosition = new Vector3(GlobalData.g_RunnerLeadDefault, 0f, 0f);
				aiPlayer.RepositionObjectRootDummy();
			}
			break;
		// Also reached for every type in CheckMotionAndReposition's list that has no case here,
		// such as the batting swings and ePMT_P_DEFENSE_READY_1 to 3, which end up at GetFootPos.
		default:
			aiPlayer.SetPosition(aiPlayer.GetFootPos());
			break;

		}

	}

	/// <summary>
	/// Only the last motion types listed here trigger RepositionFootStep; for any other type the
	/// player is left where it is. playerMotionType is passed through unchanged for the lead
	/// checks.
	/// </summary>
	public static void CheckMotionAndReposition(AIPlayer aiPlayer, PLAYER_MOTION_TYPE playerMotionType)
	{
		MotionEvent me = aiPlayer.GetMotionEvent();
		PLAYER_MOTION_TYPE motionType = me.GetLastMotionType();
		
		switch(motionType)
		{
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH:
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST:
		case PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME:
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY:
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD:
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK:
			
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK:
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL:		
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE:

		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1:
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2:
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3:
			
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:
		case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
		case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:

		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
			
			RepositionFootStep(aiPlayer, playerMotionType);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Returns true only for the listed batting, running, pitching, catcher and defence motion
	/// types, and false for every other value.
	/// </summary>
	public static bool CheckOffScreenMotion(PLAYER_MOTION_TYPE pMotionType)
	{
		switch(pMotionType)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL :
		case PLAYER_MOTION_TYPE.ePMT_B_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 :
		case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT :
		case PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL :			
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT :
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING :
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_START :			
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 :			
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 :		
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2 :		
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH :	
		case PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1 :	
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2 :	
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 :	
		case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2 :
			
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1 :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 :	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC :		
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE :	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT :	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC :		
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE :	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT :
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD :
		
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_END :	
		case PLAYER_MOTION_TYPE.ePMT_P_STRETCH :	
		case PLAYER_MOTION_TYPE.ePMT_P_CHANGE :	
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT :	
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE :	
		case PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_CHANGE_2 :	
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN_3 :
			
		case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1 :	
		case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2 :	
		case PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1 :
		case PLAYER_MOTION_TYPE.ePMT_C_P_CHANGE :
			
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH :	
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT :	
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD :		
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 :	
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN :	
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN:	
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC :		
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC :	
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN :	
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN_2 :
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP :
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING_AC:

			return true;

		default:
			return false;
		}
	}

	/// <summary>
	/// True only for the four home-run running and home-in types; each is also in
	/// CheckOffScreenMotion's set.
	/// </summary>
	public static bool CheckForceLODMotion(PLAYER_MOTION_TYPE pMotionType)
	{
		switch(pMotionType)
		{
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1 :	
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 :	
			
			return true;
			
		default:
			return false;
		}
	}

	
}
