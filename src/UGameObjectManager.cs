/*
 * Caches scene GameObjects in an array indexed by GOBJECT_TYPE, finding each one by the enum
 * member's own name so later lookups need no scene search. Initialize must run before
 * GetGameObject, and slots whose names were not found stay null.
 */
using UnityEngine;
//=====================================================================================
/// <summary>
/// GameObject 매니저 - GameObejct를 직접 검출해서 검출한 데이타를 미리캐싱함.
/// </summary>
//=====================================================================================

public class UGameObjectManager
{
    private GameObject[] m_GameObejctList;

    public UGameObjectManager()
    {
        m_GameObejctList = new GameObject[(int)GOBJECT_TYPE.eGOT_MAX];
    }

    ~UGameObjectManager()
    {
        m_GameObejctList = null;
    }

    public void Initialize()
    {
        GameObject obj = null;

        // Only members from HitLBase up to, but not including, eGOT_MAX are looked up.
        for (GOBJECT_TYPE index = GOBJECT_TYPE.HitLBase; index < GOBJECT_TYPE.eGOT_MAX; index++)
        {
            obj = GameObject.Find(index.ToString());

            if (obj != null)
                m_GameObejctList[(int)index] = GameObject.Find(index.ToString());

            else
                Debug.LogError(" UGameObjectManager ERROR!! Object Can not Found!! Name : " + index.ToString());
        }

    }

    public GameObject GetGameObject(GOBJECT_TYPE gotype)
    {
        return m_GameObejctList[(int)gotype];
    }
}
