/*
 * Retextures stadium background objects for each team side. Initialize finds the dugout, gallery,
 * flag and post-season objects by scene name, storing the team ones in two-slot arrays indexed by
 * TEAM_TYPE, and must run before the Apply methods. ApplyDugOut picks the dugout texture from the
 * uniform table and falls back to the team's home or away uniform.
 */
using System;

using UnityEngine;

public class StadiumBGManager : MonoBehaviour
{
	GameObject[] m_BGDugOut;
    GameObject[] m_BGGallery;
    GameObject[] m_BGFlag;
    GameObject m_PostSeason;

	public void  Initialize()
	{
		m_BGDugOut = new GameObject[ 2 ];
		m_BGDugOut[ (int)TEAM_TYPE.eTM_HOME ] = GameObject.Find( "DUGOUT_HOME" );
		m_BGDugOut[ (int)TEAM_TYPE.eTM_AWAY ] = GameObject.Find( "DUGOUT_AWAY" );

		m_BGGallery = new GameObject[ 2 ];
		m_BGGallery[ (int)TEAM_TYPE.eTM_HOME ] = GameObject.Find( "GALLERY_HOME" );
		m_BGGallery[ (int)TEAM_TYPE.eTM_AWAY ] = GameObject.Find( "GALLERY_AWAY" );

		m_BGFlag = new GameObject[ 2 ];
		m_BGFlag[ (int)TEAM_TYPE.eTM_HOME ] = GameObject.Find( "FLAG_HOME" );
		m_BGFlag[ (int)TEAM_TYPE.eTM_AWAY ] = GameObject.Find( "FLAG_AWAY" );

        m_PostSeason = GameObject.Find("POST_OBJ_01");
	}

    public void ApplyPostSeason(bool bActive)
    {
        // The post-season object is optional; without it the call does nothing.
        if (m_PostSeason)
        {
            m_PostSeason.SetActive(bActive);
        }
    }

    public void ApplyDugOut(TEAM_TYPE teamType, uint uniformID)
    {
        if( m_BGDugOut[ (int)teamType ] == null )
        {
            Debug.LogError( " StadiumBGManager,  ApplyDugOut Object Not Exist!!" );
            return;
        }

        BPlayerTeamUniform data = BplayerTeamUniformTBL.GetTeamUniform(uniformID);
        // When the uniform's dugout entry is "0", the entry is taken from the team's home or away
        // uniform, chosen by teamType.
        if (data.m_DugOut == "0")
        {
            BTeam team = BTeamTBL.GetTeam(data.m_TeamUID);

            if (teamType == TEAM_TYPE.eTM_HOME)
            {
                data = BplayerTeamUniformTBL.GetTeamUniform(team.m_HomeUniform);
            }
            else
            {
                data = BplayerTeamUniformTBL.GetTeamUniform(team.m_AwayUniform);
            }
        }

        string strPath = "TEXTURE/DUGOUT/" + data.m_DugOut;
        Texture texture = Singlton<AssetBundleManager>.I.LoadData_Object( strPath, false) as Texture;
        // A missing texture is logged, but the assignment below still runs with a null texture.
        if( texture == null )
        {
            Debug.LogError( " StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + strPath );
        }

        // Accessing material gives this renderer its own material instance, so the other side's
        // dugout is not affected.
        m_BGDugOut[ (int)teamType ].GetComponent<MeshRenderer>().material.SetTexture( "_MainTex", texture );
		texture = null;
    }

    public void ApplyGallery(TEAM_TYPE teamType, BTeam teamData)
    {
    }

    public void ApplyFlag(TEAM_TYPE teamType, BTeam teamData)
    {
    }
}
