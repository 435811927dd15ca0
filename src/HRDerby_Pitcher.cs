/*
 * Builds the derby pitcher from the first starting pitcher card, or from a fixed fallback ID when
 * the team card manager isn't loaded. It uses the same parts and uniform lookup as the batter, but
 * a single fixed prefab and a projection shadow. Initialize places it at z = 14.5 and turns it
 * toward the origin, near which the batter stands.
 */
using UnityEngine;

public class HRDerby_Pitcher : HRDerby_Player
{
    //투수.
    public HRDerby_Pitcher()
    {
    }

    public void Initialize()
    {
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
        {
            uint[] cardList;
            // Only the first entry of the starting pitcher list is used.
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherList(out cardList);
            SetBaseInfo(cardList[0]);

            BuildPlayer(GameRule.GetUniformID(true));
        }
        else
        {
            SetBaseInfo(14200060u);
            BuildPlayer(1u);
        }
        
        SetPosition(new Vector3(-0.3f, 0.1f, 14.5f));
        // LookAt runs after SetPosition so the facing is worked out from the final spot.
        LookAt(Vector3.zero);

        PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_WAIT, false, false);
    }

    #region
    // 유니폼 파츠 빌드.
    public void BuildPlayer(uint UniformID)
    {
        //! PlayerPartsID
        BPlayerPartsTBL bPlayerPartsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;

        BPlayerParts bPlayerParts;
        // Missing parts return silently and a missing uniform is logged; in either case no pitcher
        // object is created.
        if (!bPlayerPartsTBL.FindFromTBL(GetBaseInfo().GetPartsID(), out bPlayerParts))
            return;

        BplayerTeamUniformTBL bplayerTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform bPlayerTeamUniform;
        if(!bplayerTeamUniformTBL.FindFromTBL(UniformID, out bPlayerTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID);
            return;
        }

        GameObject kPitcher = CreatePitcher(bPlayerParts);
        if (kPitcher == null)
            return;

        kPitcher.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
        kPitcher.name = "PITCHER";
        SetGameObject(kPitcher);

        // Equipped as a defender, whereas the batter uses the attacker equip type.
        BuildEquip(bPlayerTeamUniform, PLAYER_EQUIP_TYPE.ePET_DEFENDER);

        GetBipedLinker().ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
        GetBipedLinker().ActiveNameCard(false);

        // 몸을 설정한다.
        if (bPlayerParts.m_BodyType > 0)
        {
            GetBipedLinker().LoadScaleData(bPlayerParts.m_BodyType);
            GetBipedLinker().ActiveScaleData();
        }
    }

    public GameObject CreatePitcher(BPlayerParts bPartsData)
    {
        return GlobalData.GetPlayerCacheManager().GetObj("Player/Homerunderby_Pitcher");
    }
    #endregion
}
