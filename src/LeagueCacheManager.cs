/*
 * Pools the league schedule and rank slot objects, with one queue for each
 * LEAGUE_SCHEDULE_CACHE_TYPE. GetSlotFromCache reuses a queued object moved back to the origin, or
 * else instantiates the type's prefab from Resources. DestroySlot parks an object far off-screen
 * and queues it for the next request of that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// @cs.comment //리그 캐시 매니저..
/// @cs.comment //각 씬마다 잘 쓰도록하자..
/// </summary>
public class LeagueCacheManager
{
    private Queue<GameObject>[] m_LeagueScheduleCacheList;
    private bool[] m_CreateLeagueScheduleCacheList;

    public LeagueCacheManager()
    {
        // Both arrays are sized by eLSCT_MAX, so every type below it has its own queue and flag; a
        // type at or past it throws IndexOutOfRangeException.
        m_LeagueScheduleCacheList = new Queue<GameObject>[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; i++)
        {
            m_LeagueScheduleCacheList[i] = new Queue<GameObject>();
        }
        m_CreateLeagueScheduleCacheList = new bool[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];
    }
        
    ~LeagueCacheManager()
    {
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; i++)
        {
            m_LeagueScheduleCacheList[i] = null;
        }
        m_LeagueScheduleCacheList = null;
    }
	
	/// <summary>
	/// @cs.comment // 랭킹, 와이드 스코어는 캐쉬 가지고 있지 않는다..
	/// </summary>
    public void BuildLeagueScheduleCache( LEAGUE_SCHEDULE_CACHE_TYPE type )
    {
        GameObject go = null;
        UIAdjustTool uiTool = new UIAdjustTool(); 
        switch (type)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
            break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
            break;
        }
        m_CreateLeagueScheduleCacheList[(int)type] = true;
    }

    public void Initialize()
    {
    }

    public void Destroy()
    {
    }

    public GameObject GetSlotFromCache(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType)
    {
        GameObject tempObject = null;

        // A pooled object is returned first; a new object is created only when that type's queue
        // is empty.
        if (m_LeagueScheduleCacheList[(int)SlotCacheType].Count > 0)
        {
            tempObject = m_LeagueScheduleCacheList[(int)SlotCacheType].Dequeue();
            tempObject.transform.position = Vector3.zero;
            return tempObject;
        }

        // With an empty queue, types without a case return null. The rank prefab also loads its
        // layout from the RankPrefab_UIInfo data after it is instantiated.
        switch (SlotCacheType)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
			 	tempObject = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/WeekScheduleMatchItem")) as GameObject;
                break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
                tempObject = UnityEngine.Object.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;
                
				UIAdjustTool uiTool = new UIAdjustTool(); 
                uiTool.LoadUIInfoInObject("RankPrefab_UIInfo", tempObject);
                break;
        }
        
        return tempObject;
    }
    public void DestroySlot(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType, GameObject go)
    {
        // The far-off position hides the object without deactivating it; GetSlotFromCache moves it
        // back to the origin when it is reused.
        go.transform.position = new Vector3(100.0f, -30000.0f, 0.0f);
        m_LeagueScheduleCacheList[(int)SlotCacheType].Enqueue(go);
    }
}
