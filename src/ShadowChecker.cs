/*
 * At start, hides this object when the game manager is the play manager and shadows are globally
 * off.
 */
using UnityEngine;

public class ShadowChecker : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		MonoBehaviourExtend gm;
		gm = GlobalData.GetGameManager();
		if(null != gm && (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER == gm.GetClassType())
		{
			if(false == GlobalData.g_bUseShadow)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
