/*
 * Builds the home-run derby batter and works out its contact and power ratings. Initialize picks a
 * card: the user's participant, or a fixed fallback ID when the team card manager isn't loaded.
 * BuildPlayer then looks up the parts and uniform tables, calls CreateBatter to fetch the prefab
 * and set the batting side and hit motions, and equips the result. IsLeftHit, written in
 * CreateBatter, is read afterwards by Initialize to place the batter on the matching side of x =
 * 0.
 */
using System;
using UnityEngine;

public class HRDerby_Batter : HRDerby_Player
{
    //타자.
    private PlayerCard card;

    public HRDerby_Batter()
    {
    }

    public PlayerCard GetCard()
    {
        return card;
    }

    public void Initialize()
    {
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
        {
            card = Singlton<HRDerbyManager>.I.GetUserParticipant();
            SetBaseInfo(card.GetCardID());
            BuildPlayer(GameRule.GetUniformID(true));
        }
        else
        {
            SetBaseInfo(14200060u);
            BuildPlayer(1u);
        }
        PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false, false);
        // IsLeftHit is set by CreateBatter during BuildPlayer, so this must run after it: a
        // left-side batter stands at x = 0.73, otherwise at x = -0.73.
        SetPosition(IsLeftHit ? new Vector3(0.73f, 0f, 0f) : new Vector3(-0.73f, 0f, 0f));
    }

    public float GetContact()
    {
        // Without a card, the larger raw side rating is returned as is, with no LimitStat
        // clamping.
        if (GetCard() == null)
            return GetBaseInfo().GetBatterContactR() > GetBaseInfo().GetBatterContactL() ? GetBaseInfo().GetBatterContactR() : GetBaseInfo().GetBatterContactL();
       
        // The equipment value for each side is the side-specific uniform stat plus the general
        // contact stat, queried with true whenever the card's unique ID is non-zero.
        int equip1 = (int)GameRule.GetUniformItemStat(GetCard().GetTeamID(), ItemStat.E_STAT_CATEGORY.E_L_CONTACT, GetCard().GetUniqueID() == 0u ? false : true);
        equip1 += (int)GameRule.GetUniformItemStat(GetCard().GetTeamID(), ItemStat.E_STAT_CATEGORY.E_CONTACT, GetCard().GetUniqueID() == 0u ? false : true);
        
        int staffbuff1 = (int)GameRule.GetStaffBuff(GetCard().GetTeamID(), GetBaseInfo().GetTeamNo(), PLAYERCARD_ADD_STAT.B_LCONTACT);
        
        float resultLeft = GameRule.CalcStat(GetBaseInfo().GetBatterContactL(), GetCard().GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), staffbuff1, equip1, 4);

        int equip2 = (int)GameRule.GetUniformItemStat(GetCard().GetTeamID(), ItemStat.E_STAT_CATEGORY.E_R_CONTACT, GetCard().GetUniqueID() == 0u ? false : true);
        equip2 += (int)GameRule.GetUniformItemStat(GetCard().GetTeamID(), ItemStat.E_STAT_CATEGORY.E_CONTACT, GetCard().GetUniqueID() == 0u ? false : true);

        int staffbuff2 = (int)GameRule.GetStaffBuff(GetCard().GetTeamID(), GetBaseInfo().GetTeamNo(), PLAYERCARD_ADD_STAT.B_RCONTACT);

        float resultRight = GameRule.CalcStat(GetBaseInfo().GetBatterContactR(), GetCard().GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), staffbuff2, equip2, 4);

        // The better side wins after clamping: left 72.5 and right 81 give LimitStat(81) = 81,
        // while a right value of 108 would give 100.
        return resultLeft > resultRight ? LimitStat(resultLeft) : LimitStat(resultRight);
    }

    public float GetPower()
    {
        // 장비의 파워 능력치를 뽑아온다.
        if (GetCard() == null)
            return GetBaseInfo().GetBatterPower();

        int equip1 = (int)GameRule.GetUniformItemStat(GetCard().GetTeamID(), ItemStat.E_STAT_CATEGORY.E_POWER, GetCard().GetUniqueID() == 0u ? false : true);
        int staffbuff = (int)GameRule.GetStaffBuff(GetCard().GetTeamID(), GetBaseInfo().GetTeamNo(), PLAYERCARD_ADD_STAT.B_POWER);

        float result = GameRule.CalcStat(GetBaseInfo().GetBatterPower(), GetCard().GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), staffbuff, equip1, 4);

        return LimitStat(result);
     }

    /// <summary>
    /// Clamps a rating to the range 40 to 100: 32 becomes 40, 105 becomes 100 and 65 stays 65.
    /// </summary>
    private float LimitStat(float inStat, bool bSeasonBuff = false)
    {
        if (inStat > 100f)
            return 100f;

        if (inStat < 40f)
            return 40f;

        return inStat;
    }

    #region
    // 유니폼 파츠 빌드.
    public void BuildPlayer(uint UniformID)
    {
        //! PlayerPartsID
        BPlayerPartsTBL bPlayerPartsTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;

        BPlayerParts bPlayerParts;
        // A missing parts entry returns silently with no object built; a missing uniform entry is
        // logged before returning.
        if (!bPlayerPartsTBL.FindFromTBL(GetBaseInfo().GetPartsID(), out bPlayerParts))
            return;

        BplayerTeamUniformTBL bplayerTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform bPlayerTeamUniform;
        if(!bplayerTeamUniformTBL.FindFromTBL(UniformID, out bPlayerTeamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID);
            return;
        }

        GameObject kBatter = CreateBatter(bPlayerParts);
        if (kBatter == null)
            return;

        kBatter.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
        kBatter.name = "BATTER";
        // The object is parented under the player cache manager and registered before equipment,
        // shadow and scale are applied.
        SetGameObject(kBatter);

        BuildEquip(bPlayerTeamUniform, PLAYER_EQUIP_TYPE.ePET_ATTACKER);

        GetBipedLinker().ApplyShadowOption(SHADOW_OPTION.eSHO_NORMAL);
        GetBipedLinker().ActiveNameCard(false);

        // 몸을 설정한다.
        if (bPlayerParts.m_BodyType > 0)
        {
            // Scale data is loaded and activated only for a positive body type; zero or below
            // leaves scale untouched here.
            GetBipedLinker().LoadScaleData(bPlayerParts.m_BodyType);
            GetBipedLinker().ActiveScaleData();
        }
    }

    public bool LeftHit()
    {
        // True only for a plain left-handed hand value; a switch hitter counts as not left, which
        // matches the side CreateBatter chooses.
        if (!GameRule.IsSwitchHit(GetBaseInfo().GetHand()) && GameRule.IsLeftHit(GetBaseInfo().GetHand()))
           return true;

        return false;
    } 

    public GameObject CreateBatter(BPlayerParts bPartsData)
    {
        GameObject kObj = null;

        BPlayerCardBaseInfo baseInfo = GetBaseInfo();
        IsLeftHit = false;

        // 스위치 타자.
        if (GameRule.IsSwitchHit(baseInfo.GetHand()))
            IsLeftHit = false;
        else if (GameRule.IsLeftHit(baseInfo.GetHand()))
            IsLeftHit = true;

        // 폼 설정.
        int nHitType = bPartsData.m_FormHit;
        if (GameRule.IsSwitchHit(baseInfo.GetHand()) && IsLeftHit == true)
            nHitType = bPartsData.m_FormHit2;

        BPartsFormHitTBL bpartsFormHitTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
        BPartsFormHit bFormHit;
        if (!bpartsFormHitTBL.FindFromTBL((uint)nHitType, out bFormHit))
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + bPartsData.m_FormHit);
            return null;
        }
        SetPlayerHitMotionTypeList(bFormHit.HitmotionList);

        // Forms 0 and 1 map straight to the right and left prefabs. Any other form takes the
        // prefab for IsLeftHit and then copies every clip from the motion asset named in the parts
        // data onto it.
        switch (nHitType)
        {
            case 0: kObj = GlobalData.GetPlayerCacheManager().GetObj("Player/Homerunderby_Batter_R"); break;
            case 1: kObj = GlobalData.GetPlayerCacheManager().GetObj("Player/Homerunderby_Batter_L"); break;
            default: // 하드로딩을 시킨다.
                    if (IsLeftHit)
                        kObj = GlobalData.GetPlayerCacheManager().GetObj("Player/Homerunderby_Batter_L");
                    else
                        kObj = GlobalData.GetPlayerCacheManager().GetObj("Player/Homerunderby_Batter_R");

                    string strPath = "Player/Batter/" + bPartsData.m_MotionFileNmae;
                    GameObject kMotionObj = Singlton<AssetBundleManager>.I.LoadData(strPath);

                    foreach (AnimationState state in kMotionObj.animation)
                        kObj.animation.AddClip(state.clip, state.name);

                    // The loaded motion object serves only as a clip source, so it is destroyed
                    // once its clips have been added.
                    UnityEngine.Object.Destroy(kMotionObj);
                    kMotionObj = null;
                    break;
        }
        return kObj;
    }
    #endregion
}
