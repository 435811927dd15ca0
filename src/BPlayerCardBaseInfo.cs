/*
 * Wraps one player card row and the player row it points to, both fetched from the shared table
 * manager, and answers display and gameplay queries about them. initialize must return true before
 * any other call. It finds the card by ID, then the player by the card's m_PlayerUID, and caches
 * references to the pitch, position, special-stat, common and batter-report tables. Most getters
 * read the two cached rows directly. The pitch, position, condition and batter-course getters
 * search a cached table on every call, and when the row is missing they log an error and return a
 * fallback value. IsSeCard feeds the photo folder choice and the enchant and experience caps.
 */
using UnityEngine;

public class BPlayerCardBaseInfo
{
    /// <summary>
    /// Card row for the ID given to initialize; the stat, pitch, grade and kind getters read it.
    /// </summary>
    BPlayerCard m_playercardData;
    /// <summary>
    /// Player row named by the card's m_PlayerUID; the name, profile, position, hand and report-ID
    /// getters read it.
    /// </summary>
    BPlayer m_playerData;
    /// <summary>
    /// The table references below are set in initialize and are searched on each call by the pitch,
    /// position, condition and batter-course getters.
    /// </summary>
    BPlayerStatePitcherPitchTBL m_playerStatePitcherPitchDataTBL;
    BPlayerPositionTBL m_playerPositionDataTBL;
    BPlayerStatSpecialTBL m_playerStatSpecialDataTBL;
    BGameCommonTBL m_GameCommonTBL;
    BPlayerReportBatterTBL m_playerReportBatterTBL;
	//------------------------------------------------------------------------
	public BPlayerCardBaseInfo()
    {

    }
	//------------------------------------------------------------------------
	public bool initialize( uint cardID )
    {
        // 작동하는 카드 세팅
        m_playercardData = null;
        // When the card lookup fails, the method returns before the player row and the table
        // references are reassigned, so it reports false with those fields left as they were.
        BPlayerCardTBL playCardTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        if (playCardTbl.FindFromTBL(cardID, out m_playercardData) == false)
        {
            Debug.LogError("BPlayerCardTBL ID Find Error!!, ID : " + cardID);
            return false;
        }

        // 플레이어 세팅
        m_playerData = null;
        BPlayerTBL playerTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        // The player row is found through the card's m_PlayerUID, not through cardID, so the two
        // lookups must run in this order.
        if (playerTbl.FindFromTBL(m_playercardData.m_PlayerUID, out m_playerData) == false)
        {
            Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_playercardData.m_PlayerUID);
            return false;
        }

        //Special, 포지션, 투수 투구 TBL 링크
        m_playerStatePitcherPitchDataTBL = null;
        m_playerPositionDataTBL = null;
        m_playerStatSpecialDataTBL = null;
        m_GameCommonTBL = null;

        // Only references are kept here; no rows are cached, so later getters see whatever the
        // tables hold when they are called.
        m_playerStatePitcherPitchDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
        m_playerPositionDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL;
        m_playerStatSpecialDataTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL) as BPlayerStatSpecialTBL;
        m_GameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
        m_playerReportBatterTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL) as BPlayerReportBatterTBL;

        return true;
    }    
    //------------------------------------------------------------------------
	public string GetName()
    {
        // Name fields hold numeric string IDs that are cast to uint and resolved through the
        // common string table, so the text follows that table's current content.
        return BCommonStringTBL.GetStringG((uint)m_playerData.m_Name);
    }
    //------------------------------------------------------------------------
    public bool GetPAA()
    {
        return m_playerData.m_bPAA;
    }
    //------------------------------------------------------------------------
    public string GetPAAIcon()
    {
        return m_playerData.m_PAAIcon;
    }
    //------------------------------------------------------------------------
    public string GetPAATeamName()
    {
        return m_playerData.m_PAATeamName;
    }
    //------------------------------------------------------------------------
    public string GetLastName()
    {
        return BCommonStringTBL.GetStringG((uint)m_playerData.m_LastName);
    }
    //------------------------------------------------------------------------
    public string GetFirstName()
    {
        return BCommonStringTBL.GetStringG((uint)m_playerData.m_FirstName);
    }
    //------------------------------------------------------------------------
    public uint GetUID()
    {
        // GetUID and GetKind return 0 and NONE when no card is set, but most other card getters
        // read the field without a check and need a successful initialize.
        if (m_playercardData == null) return 0;

        return m_playercardData.m_UID;
    }
    //------------------------------------------------------------------------
    public PLAYERCARD_KIND GetKind()
    {
        if (m_playercardData == null) return PLAYERCARD_KIND.NONE;

        return m_playercardData.m_Kind;

    }
    //------------------------------------------------------------------------   
    public uint GetGrade()
    {
        return m_playercardData.m_Grade;
    }
    //------------------------------------------------------------------------
    public uint GetPlayerID()
    {
        return m_playercardData.m_PlayerUID;
    }
    //------------------------------------------------------------------------
    public uint GetDuplicateID()
    {
        return m_playerData.m_DuplicateUID;
    }
    //------------------------------------------------------------------------
    public bool IsSeCard()
    {
        // Any one of the three flags makes the card special, so PAA cards and month cards also
        // count as SE for the photo folder, the basic photo and the enchant and experience caps.
        bool isSE = false;

        if (m_playerData.m_bSeCard == true)
            isSE = true;

        if (m_playerData.m_bPAA == true)
            isSE = true;

        if (m_playerData.m_MonthCard == true)//이달의 카드
            isSE = true;

        return isSE;
    }
    //------------------------------------------------------------------------
    public bool IsMonthCard()
    {
        return m_playerData.m_MonthCard;
    }
    //------------------------------------------------------------------------
    public string GetMonth()
    {
        // m_MonthCardInfo packs a type and a month as type * 100 + month; for example 307 gives
        // month 7 here and type 3 in GetMonthCardType.
        int nMonth = m_playerData.m_MonthCardInfo % 100;

        // The month is added to the fixed string ID 1060212, so month 7 reads string ID 1060219.
        return BCommonStringTBL.GetStringG((uint)1060212 + (uint)nMonth);
    }
    //------------------------------------------------------------------------
    public int GetMonthCard()
    {
        return m_playerData.m_MonthCardInfo % 100;
    }
    //------------------------------------------------------------------------
    public int GetMonthCardType()
    {
        // Integer division drops the month part, so 307 / 100 gives 3.
        return m_playerData.m_MonthCardInfo / 100;
    }
    public string SpecialCardString()
    {
        return BCommonStringTBL.GetStringG((uint)m_playerData.m_SpecialCardString );
    }
    //------------------------------------------------------------------------
    public string GetSpecialCardName()
    {
        return m_playerData.m_SpecialCardName;
    }
    //------------------------------------------------------------------------
    public ushort GetYear()
    {
        return m_playerData.m_Year;
    }
    //------------------------------------------------------------------------
    public ushort GetTeamNo()
    {
        return m_playerData.m_TeamNo;
    }
    //------------------------------------------------------------------------
    public uint GetCardLogo()
    {
        return m_playerData.m_CardLogo;
    }
    //------------------------------------------------------------------------    
    public byte GetBackNo()
    {
        return m_playerData.m_BackNo;
    }
    //------------------------------------------------------------------------    
    public BPLAYER_DEF_POSITION GetMainPosition()
    {
        return m_playerData.m_MainPosition;
    }
    //------------------------------------------------------------------------
    public BPLAYER_SUB_POSITION GetSubPosition()
    {
        return m_playerData.m_SubPosition;
    }
    //------------------------------------------------------------------------
    public string GetAge()
    {
        return m_playerData.m_Age;
    }
    //------------------------------------------------------------------------
    public float GetHeight()
    {
        return m_playerData.m_Height;
    }
    //------------------------------------------------------------------------
    public float GetWeight()
    {
        return m_playerData.m_weight;
    }
    //------------------------------------------------------------------------
    public string GetCountry()
    {
        return m_playerData.m_Country;
    }
    //------------------------------------------------------------------------
    public BPLAYER_HAND GetHand()
    {
        return m_playerData.m_Hand;
    }
    //------------------------------------------------------------------------
    public BPLAYER_PITCHER_HAND GetPitcherHand()
    {
        
        return m_playerData.m_PitcherHand;
    }
    //------------------------------------------------------------------------
    public bool IsLeftThrowHand()
    {
        // Only these two values of m_Hand count as left-throwing; m_PitcherHand is not consulted.
        if (m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTLH || m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTRH)
            return true;

        return false;
    }
    //-----------------------------------------------------------------------
    public uint GetHumanKind()
    {
        return m_playerData.m_HumanKind;
    }
    //------------------------------------------------------------------------
    public uint GetPartsID()
    {
        return m_playerData.m_PartsUID;
    }
    //------------------------------------------------------------------------
    public BPlayer PlayerGetData()
    {
        return m_playerData;
    }
    //------------------------------------------------------------------------
    public string GetPhotoFileName()
    {

       string sTemp = string.Empty;

       // Within SE cards the month card folder wins over PAA, and PAA wins over plain SE, so a
       // card flagged both PAA and month card uses the POM folder.
       if (IsSeCard() == false)
       {
           sTemp = "Texture/PlayerPhoto_Normal/";
       }
       else
       {
           if (IsMonthCard() == true)
               sTemp = "Texture/PlayerPhoto_POM/";
           else if (GetPAA() == true)
               sTemp = "Texture/PlayerPhoto_PAA/";
           else
               sTemp = "Texture/PlayerPhoto_SE/";
       }

       // The card row's file name is appended to the folder with no extension or separator added,
       // so it must be a path relative to that folder.
       sTemp += m_playercardData.m_PhotoFileName;

       return sTemp;
    }
    //------------------------------------------------------------------------
    public string GetBasicPhotoFileName()
    {
        // Generic fallback images depend only on the SE flag and the pitcher check, so month and
        // PAA cards also get the SE images here.
        if (IsSeCard() == true)
        {
            if (IsPitcher() == true)
            {
                return "Texture/PlayerPhoto_SE/card_SE_pitcher";
            }
            else
            {
                return "Texture/PlayerPhoto_SE/card_SE_batter";
            }
        }
        else
        {
            if (IsPitcher() == true)
            {
                return "Texture/PlayerPhoto_Normal/card_normal_pitcher";
            }
            else
            {
                return "Texture/PlayerPhoto_Normal/card_normal_batter";
            }
        }
    }
    //------------------------------------------------------------------------
    public bool IsWound()
    {
        // Only the value 1 means injured; any other value returns false.
        if (m_playerData.m_Injury == 1) return true;
        return false;
    }


    // 능력치정보 GET함수
    //------------------------------------------------------------------------
    public int GetMonthStatAVG( bool bBatter )
    {
        // From here on the stat getters pass straight through to the card row and add no scaling
        // of their own.
        return m_playercardData.GetMonthStatAVG( bBatter );
    }
    //------------------------------------------------------------------------
    public int GetOveroll( bool bBatter )
    {
        return m_playercardData.GetOveroll( bBatter );
    }
    //------------------------------------------------------------------------
    public int GetCommonMonth(BPLAYER_STATCOMMON eType)
    {
        return m_playercardData.GetCommonMonth(eType);
    }
    //------------------------------------------------------------------------
    public int GetBatterMonth(BPLAYER_STATBATTER eType)
    {
        return m_playercardData.GetBatterMonth(eType);
    }
    //------------------------------------------------------------------------
    public int GetPitcherControlMonth()
    {
        return m_playercardData.GetPitcherControlMonth();
    }
    //------------------------------------------------------------------------
    public int GetPitcherSpeedMonth()
    {
        return m_playercardData.GetPitcherSpeedMonth();
    }
    //------------------------------------------------------------------------
    public int GetCommonStrength()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH);
    }
    //------------------------------------------------------------------------
    public int GetCommonRecovery()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY);
    }
    //------------------------------------------------------------------------
    public int GetCommonDefence()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_DEFENSE);
    }
    //------------------------------------------------------------------------
    public int GetCommonThrow()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_THROW);
    }
    //------------------------------------------------------------------------
    public int GetCommonSpeed()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPEED);
    }
    //------------------------------------------------------------------------
    public int GetCommonSpirits()
    {
        return m_playercardData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPRITS);
    }
    //------------------------------------------------------------------------
    public int GetBatterContactL()
    {
        return m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT);
    }
    //------------------------------------------------------------------------
    public int GetBatterContactR()
    {
        return m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT);
    }
    //------------------------------------------------------------------------
    public int GetBatterPower()
    {
        return m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);
    }
    //------------------------------------------------------------------------
    public int GetBatterStatus( BPLAYER_STATBATTER eType )
    {
        return m_playercardData.GetStatBatter(eType);
    }
    //------------------------------------------------------------------------
    public int GetCommonStatus( BPLAYER_STATCOMMON eType )
    {
        return m_playercardData.GetStatCommon( eType );
    }
    //------------------------------------------------------------------------
    public uint GetPitcherControl()
    {
        return m_playercardData.GetStatPitcherControl();
    }
    //------------------------------------------------------------------------
    public uint GetPitcherSpeed()
    {
        return m_playercardData.GetStatPitcherSpeed();
    }
    //------------------------------------------------------------------------
    public int GetPitcherPitchType(BPLAYER_PITCH pitch)
    {
        // Each pitch slot of m_PitcherPitch holds a pitch-table ID, and -1 marks an empty slot, as
        // the icon getters below check.
        return m_playercardData.m_PitcherPitch[(int)pitch];
    }
    //------------------------------------------------------------------------
    public int GetPitcherPitchValue(BPLAYER_PITCH pitch)
    {
        return m_playercardData.m_PitchValue[(int)pitch];
    }
    //------------------------------------------------------------------------
    public int GetPitcherPitchValue(int i)
    {
        // The index goes straight into m_PitchValue, so it must lie between 0 and
        // GetPitcherPitchValueCount() - 1.
        return m_playercardData.m_PitchValue[i];
    }
    //------------------------------------------------------------------------
    public int GetPitcherPitchValueCount()
    {
        return m_playercardData.m_PitchValue.Length;
    }
    //------------------------------------------------------------------------
    public string GetPitcherPitchName(BPLAYER_PITCH pitch)
    {
        BPlayerStatePitcherPitch pitcherPitchData = null;
        // The slot's pitch ID is cast to uint for the lookup; a missing row logs an error and
        // yields an empty name.
        if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)m_playercardData.m_PitcherPitch[(int)pitch], out pitcherPitchData) == false)
        {
            Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + m_playercardData.m_PitcherPitch[(int)pitch]);            
            return string.Empty;
        }
        
        return pitcherPitchData.m_EngName;
    }
    //------------------------------------------------------------------------
    public int GetPitcherPitchGroup(BPLAYER_PITCH pitch)
    {
        BPlayerStatePitcherPitch pitcherPitchData = null;
        if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)m_playercardData.m_PitcherPitch[(int)pitch], out pitcherPitchData) == false)
        {
            Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + m_playercardData.m_PitcherPitch[(int)pitch]);
            // -1 is the not-found result, so callers must not treat it as a real group value.
            return -1;
        }

        return pitcherPitchData.m_Type;
    }
    //------------------------------------------------------------------------
    public string GetPitcherPitchIconFileName(BPLAYER_PITCH pitch)
    {
        int nIndex = m_playercardData.m_PitcherPitch[(int)pitch];
        // An empty slot returns null before any lookup; the button-icon variant returns an empty
        // string for the same cases, so callers must check each one differently.
        if (nIndex == -1)
            return null;

        BPlayerStatePitcherPitch pitcherPitchData = null;
        if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)nIndex, out pitcherPitchData) == false)
        {
            Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + nIndex);
            return null;
        }

        return pitcherPitchData.m_Icon;        
    }
    //------------------------------------------------------------------------
    public string GetPitcherPitchButtonIconFileName(BPLAYER_PITCH pitch)
    {
        int nIndex = m_playercardData.m_PitcherPitch[(int)pitch];
        // Same slot and lookup rules as the icon getter above, but every failure gives
        // string.Empty instead of null.
        if (nIndex == -1)
            return string.Empty;

        BPlayerStatePitcherPitch pitcherPitchData = null;
        if (m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)nIndex, out pitcherPitchData) == false)
        {
            Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + nIndex);
            return string.Empty;
        }

        return pitcherPitchData.m_ButtonIcon;
    }
   //------------------------------------------------------------------------
   public uint GetBatterPositionID()
   {
       return m_playerData.m_PositionUID;
   }
  //------------------------------------------------------------------------
   public int GetBatterPosValue(int i)
   {
       BPlayerPosition playerPositionData = null;
       // The position row is keyed by the player's m_PositionUID and is searched on each call; the
       // index i is applied to m_Position as given, in BPLAYER_POSITION order.
       if (m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out playerPositionData) == false)
       {
           Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
           return 0;
       }

       return playerPositionData.m_Position[i];
   }
   //------------------------------------------------------------------------
   public float GetBatterPositionStat( BPLAYER_DEF_POSITION pos )
   {
       BPlayerPosition playerPositionData = null;
       if (m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out playerPositionData) == false)
       {
           Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
           return 0.0f;
       }

       // Maps the defensive-position enum onto the BPLAYER_POSITION index used by the table row,
       // because the two enums are ordered differently.
       switch(pos)
       {
           case BPLAYER_DEF_POSITION.eBPDP_CATCHER:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_CATCHER];
           // A pitcher playing the field is rated from the starting-pitcher slot.
           case BPLAYER_DEF_POSITION.eBPDP_PITCHER:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_SPITCHER];
           case BPLAYER_DEF_POSITION.eBPDP_1STBASE:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_1STBASE];
           case BPLAYER_DEF_POSITION.eBPDP_2STBASE:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_2STBASE];
           case BPLAYER_DEF_POSITION.eBPDP_3STBASE:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_3STBASE];
           case BPLAYER_DEF_POSITION.eBPDP_SSMAN:       return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_SSMAN];
           case BPLAYER_DEF_POSITION.eBPDP_LFMAN:       return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_LFMAN];
           case BPLAYER_DEF_POSITION.eBPDP_CFMAN:       return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_CFMAN];
           case BPLAYER_DEF_POSITION.eBPDP_RFMAN:       return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_RFMAN];
           // A designated hitter always rates 100, with no table value, and any unlisted position
           // rates 0.
           case BPLAYER_DEF_POSITION.eBPDP_DH:          return 100.0f;
           default:
                return 0.0f;
       }
   }
   //------------------------------------------------------------------------
   public float GetPitcherPositionStat( BPLAYER_SUB_POSITION pos )
   {
       BPlayerPosition playerPositionData = null;
       if (m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out playerPositionData) == false)
       {
           Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
           return 0.0f;           
       }

       // In the hit-defence or all-star scene, an all-star game in league mode rates every pitcher
       // role at 100. This check runs only after the position row has been found, so a missing row
       // still returns 0.
       if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HitDefenceScene || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.AllStarScene)
       {
           if (LeagueManager.LeagueInfo.IsAllStarGame() == true)
           {
               if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
               {
                   return 100.0f;
               }
           }
       }

       switch(pos)
       {
           case BPLAYER_SUB_POSITION.eBPP_SPITCHER:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_SPITCHER];
           case BPLAYER_SUB_POSITION.eBPP_RPITCHER:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_RPITCHER];
           case BPLAYER_SUB_POSITION.eBPP_CPITCHER:     return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_CPITCHER];
           case BPLAYER_SUB_POSITION.eBPP_LRPITCHER:    return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_LRPITCHER];
           case BPLAYER_SUB_POSITION.eBPP_SUPITCHER:    return playerPositionData.m_Position[(int)BPLAYER_POSITION.eBPP_SUPITCHER];  
           default:
               // Unlisted sub-positions rate 100 here, unlike GetBatterPositionStat, which returns
               // 0 for unlisted positions.
               return 100.0f;
       }
   }
    //------------------------------------------------------------------------
    public int GetRandomCondition()
   {
       BPlayerStatSpecial playerStatSpecialData = null;
       // Condition comes from the special-stat row keyed by the player's m_StatSpecialUID; a
       // missing row logs an error and yields 0.
       if (m_playerStatSpecialDataTBL.FindFromTBL(m_playerData.m_StatSpecialUID, out playerStatSpecialData) == false)
       {
           Debug.LogError("BPlayerStatCommonTBL ID not Exist!! ID : " + m_playerData.m_StatSpecialUID);
           return 0;
       }

        return (int)playerStatSpecialData.GetRandomCondition();
   }

    //------------------------------------------------------------------------
    public int GetMaxEnchant()
    {
        // The enchant cap and the experience cap below both depend on the card kind and on
        // IsSeCard, so PAA and month cards get the SE caps.
        return m_GameCommonTBL.GetMaxInchant(m_playercardData.m_Kind, IsSeCard());
    }
    //------------------------------------------------------------------------
    public int GetMaxMix()
    {
        // Unlike the two caps beside it, the mix count is read from the card row and not from the
        // common table.
        return m_playercardData.m_MixTryCount;
    }
    //------------------------------------------------------------------------
    public float GetMaxExp()
    {
        return m_GameCommonTBL.GetMaxExp(m_playercardData.m_Kind, IsSeCard());
    }
    //------------------------------------------------------------------------
    public int GetBatterStatRP()
    {
        // Contact against right-handers plus power, so a contact of 60 and a power of 70 give 130;
        // GetBatterStatLP uses contact against left-handers in the same way.
        return m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT) + m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);
    }
    //------------------------------------------------------------------------
    public int GetBatterStatLP()
    {
        return m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) + m_playercardData.GetStatBatter(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);
    }
    //------------------------------------------------------------------------
    public int GetPitcherBallPower()
    {
        int nTotal = 0;
        int nCount = 0;

        // Averages only the positive values among the first eight slots, using integer division.
        // For example 80, 0, 71 and five zeros give 151 / 2 = 75, and with no positive value the
        // result is 0. m_PitchValue must hold at least eight entries.
        for (int i = 0; i < 8; ++i)
        {
            if (m_playercardData.m_PitchValue[i] > 0)
            {
                nTotal += m_playercardData.m_PitchValue[i];
                nCount++;
            }
        }

        if (nCount == 0)
            return 0;

        nTotal = nTotal / nCount;

        return nTotal;
    }

    //------------------------------------------------------------------------
    public uint GetHitParamID()
    {
        return m_playercardData.m_HitParamUID;
    }
    //------------------------------------------------------------------------
    public uint GetReportBatterID()
    {
        return m_playerData.m_ReportBatterUID;
    }

    //------------------------------------------------------------------------
    public uint GetReportPitcherID()
    {
        return m_playerData.m_ReportPitcherUID;
    }

    //------------------------------------------------------------------------
    public float GetPlayerBaseRecord(int type)
    {
        // A type at or past the end of m_baseRecord yields 0 instead of throwing.
        if (type < m_playerData.m_baseRecord.Length)
        {
            return m_playerData.m_baseRecord[type];
        }
        return 0;
    }

    public string GetPlayerCheer()
    {
        return m_playerData.m_PlayerCheer;
    }

    //------------------------------------------------------------------------
    public bool IsPitcher()
    {
        // Only PITCHER and SUB_PITCHER as the main position count; the sub-position is not
        // consulted.
        switch (m_playerData.m_MainPosition)
        {
            case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
            case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER:
                return true;
        }

        return false;
    }
    //------------------------------------------------------------------------
    public float[] GetBatterCourse()
    {
        BPlayerReportBatter reportBatter = null;
        // The row is keyed by the player's m_ReportBatterUID, and the array returned is the row's
        // own array object, so changes made by a caller show up in the table. A missing row logs
        // an error and yields null.
        if (m_playerReportBatterTBL.FindFromTBL(m_playerData.m_ReportBatterUID, out reportBatter) == false)
        {
            Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playercardData.m_UID);
            return null;
        }

        return reportBatter.m_BatterCourse;
    }

    //------------------------------------------------------------------------
    public BPlayerCard GetPlayerCard()
    {
        // The error is only logged; null is still returned, so callers must check for it.
        if (m_playercardData == null)
        {
            Debug.LogError("BPlayerCard NULL ERROR");
        }
        return m_playercardData;
    }
}
