/*
 * Switches between detail variants of a model by keeping one entry of LOD_OBJECT active, the one
 * indexed by the current LOD level. Start caches each variant's SkinnedMeshRenderer, deactivates
 * every variant, then activates the one for LOD, which starts at LOD0. ProcessLOD moves the active
 * object to a requested level when enabled. ResetLOD reapplies the current level's states, and
 * IsVisible reports whether the current variant's renderer is drawn.
 */
using UnityEngine;



[AddComponentMenu("Scripts/Misc/LevelOfDetail")]
public class LevelOfDetail : MonoBehaviour
{
    /// <summary>
    /// Indexed by LOD_LEVEL value: element 0 for LOD0, 1 for LOD1 and 2 for LOD2.
    /// </summary>
    public GameObject[] LOD_OBJECT;
	public SkinnedMeshRenderer[]	LOD_SKIND;
	
    enum LOD_LEVEL { LOD0, LOD1, LOD2 };
    LOD_LEVEL LOD;
	
	bool			m_bEnable = true;
	
    // Use this for initialization
    void Start()
    {
        LOD_SKIND = new SkinnedMeshRenderer[ LOD_OBJECT.Length ];
        for (int i = 0; i < LOD_OBJECT.Length; ++i)
        {
            LOD_SKIND[i] =  LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            LOD_OBJECT[i].SetActive(false);
        }
        LOD_OBJECT[(int)LOD].SetActive(true);
    }
	
	public void	SetEnable( bool bEnable )
	{
		m_bEnable = bEnable;
	}
	
	public bool	GetEnable()
	{
		return	m_bEnable;
	}
	
	
	public	bool	IsVisible()
	{
		// Builds the renderer cache when IsVisible runs before Start has filled it.
		if( LOD_SKIND == null )
		{
			LOD_SKIND = new SkinnedMeshRenderer[ LOD_OBJECT.Length ];
	        for (int i = 0; i < LOD_OBJECT.Length; ++i)
   		    {
        	    LOD_SKIND[i] =  LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
	        }
		}
		
		int lod0 = (int)LOD;
		// Returns false rather than throwing when the level has no cached entry or the variant has
		// no SkinnedMeshRenderer.
		if( lod0 >= LOD_SKIND.Length )
			return false;
		if( LOD_SKIND[lod0] == null )
			return false;
		
		return	LOD_SKIND[(int)LOD].isVisible;		
	}
	
	public void ResetLOD()
    {
		// Each case touches indices 0 to 2, so LOD_OBJECT needs at least three entries.
		switch (LOD)
		{
			case LOD_LEVEL.LOD0:
				LOD_OBJECT[0].SetActive(true);
				LOD_OBJECT[1].SetActive(false);
				LOD_OBJECT[2].SetActive(false);
			
			break;
		case LOD_LEVEL.LOD1:
			LOD_OBJECT[0].SetActive(false);
			LOD_OBJECT[1].SetActive(true);
			LOD_OBJECT[2].SetActive(false);
			
			break;
		case LOD_LEVEL.LOD2:
			LOD_OBJECT[0].SetActive(false);
			LOD_OBJECT[1].SetActive(false);
			LOD_OBJECT[2].SetActive(true);
			
			break;
		
		}
	
					
		
    }
	
    public void ProcessLOD(int iLOD)
    {
		if( !m_bEnable )
			return;
			
        // With zero or one variant there is nothing to switch to.
        if ( LOD_OBJECT.Length == 1 || LOD_OBJECT.Length == 0)
        return;

        // No switching happens while GlobalData.g_LODObject is null.
        if (GlobalData.g_LODObject == null)
            return;

        if (iLOD == (int)LOD)
            return;

        // iLOD is cast without a range check, so it must index LOD_OBJECT; a value of 2, for
        // example, needs three entries.
        LOD_OBJECT[(int)LOD].SetActive(false);
        LOD = (LOD_LEVEL)iLOD;
        LOD_OBJECT[(int)LOD].SetActive(true);
        
    }
}
