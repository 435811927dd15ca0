/*
 * Pools ball GameObjects in four queues, one per BALL_CACHE_TYPE index. Initialize, through
 * BuildCache, puts one inactive ball in each queue. GetBallFromCache hands out a pooled ball, or
 * instantiates a new one when that queue is empty. DestroyBall resets a ball and pushes it onto
 * the queue chosen by the type it is given, so the type passed on return should match the one used
 * to take the ball.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallCacheManager
{
	/// <summary>
	/// Indexed by (int)BALL_CACHE_TYPE; with a fixed size of four, every enum value used here must
	/// cast to 0..3.
	/// </summary>
	Queue<GameObject>[] m_BallCacheList;
	
	public BallCacheManager()
	{
		m_BallCacheList = new Queue<GameObject>[4];
		
		for( int i = 0; i < 4; ++i)
		{
			m_BallCacheList[i] = new Queue<GameObject>();
		}
	}
	
	~BallCacheManager()
	{
		for( int i = 0; i < 4; ++i)
		{
			m_BallCacheList[i] = null;
		}
		
		m_BallCacheList = null;
	}

	public void BuildCache()
	{
		// 던지는 볼
		GameObject goClone = Object.Instantiate (Resources.Load("Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject;
		goClone.transform.position = Vector3.zero;
		// Each prewarmed ball sits under the player cache manager's object and stays inactive
		// until it is requested.
		goClone.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
		goClone.SetActive(false);
        goClone.name = "BALL_PHT";
		m_BallCacheList[0].Enqueue(goClone);
		
		// 치는 볼
		goClone = Object.Instantiate (Resources.Load("Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
		goClone.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
		goClone.SetActive(false);
        goClone.name = "BALL_HT";
		m_BallCacheList[1].Enqueue(goClone);
		
		// 2루수 대쉬 볼
		goClone = Object.Instantiate (Resources.Load("Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject;
		goClone.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
		goClone.SetActive(false);
		goClone.name = "BALL_AT";
		m_BallCacheList[2].Enqueue(goClone);

		// 1루수 잡는 볼
		goClone = Object.Instantiate (Resources.Load("Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
		goClone.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
		goClone.SetActive(false);
        goClone.name = "BALL_TH";
		m_BallCacheList[3].Enqueue(goClone);
	}

	public void Initialize()
	{
		BuildCache();
	}

	public void Destroy()
	{

	}

	public GameObject GetBallFromCache( BALL_CACHE_TYPE ballCacheType )
	{
		GameObject goRet = null;

		// A pooled ball is moved back to the origin with no rotation and reactivated, but its
		// scale is left as DestroyBall set it, so an attach ball comes back at 0.01 per axis.
		if( m_BallCacheList[(int)ballCacheType].Count > 0 )
		{
			goRet = m_BallCacheList[(int)ballCacheType].Dequeue();
			goRet.transform.position = Vector3.zero;
			goRet.transform.rotation = Quaternion.identity;
			goRet.SetActive(true);
			return goRet;
		}

		// On an empty queue a fresh instance is built with no parent; a type not matched by this
		// switch returns null.
		switch( ballCacheType )
		{
		// 던지는 볼
		case BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL:
			goRet = Object.Instantiate (Resources.Load("Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		// 치는 볼
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
			goRet = Object.Instantiate (Resources.Load("Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		// 2루수 대쉬 볼
		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			goRet = Object.Instantiate (Resources.Load("Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		// 1루수 잡는 볼
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
			goRet = Object.Instantiate (Resources.Load("Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject;
			break;
		}

		return goRet;
	}

	public void DestroyBall( BALL_CACHE_TYPE ballCacheType, GameObject go )
	{
		// Every returned ball is unparented, so recycled balls no longer sit under the player
		// cache manager like the prewarmed ones.
		go.transform.parent = null;
		go.transform.position = Vector3.zero;

		switch( ballCacheType )
		{
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
			{
				// Hit and throw balls share the HBall prefab, and both get their BallPhysics3
				// state reset before going back to the queue.
				BallPhysics3 ballPhysics = go.GetComponent<BallPhysics3>();	
				ballPhysics.Initialize();
			}
			break;

		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			{
				go.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			}
			break;
		}

		go.SetActive(false);
		m_BallCacheList[(int)ballCacheType].Enqueue( go );
	}
}
