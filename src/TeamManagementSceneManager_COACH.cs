/*
 * Handles coach card, hidden stat, coach item and coach trade requests and replies for the same
 * scene manager. Each R_ method writes a packet, and each A_ handler, reached through
 * OnReceiveServerMessage, reads the reply in the server's field order. The handlers update the
 * staff card manager, the item manager or personal data on the level manager, then open a popup or
 * UI result. Equip replies can chain: when a dismissal succeeds while the staff manager holds a
 * pending m_DoneUID, an appointment request for that card is sent at once. The four coach card
 * handlers hide the loading UI and refresh the manager page inventory whatever the result.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{




    #region COACH SERVER
    #region UPDATE    
    /// <summary>
    /// nInputType 1 appoints the card, and the reply handler treats any other value as a dismissal.
    /// A UID of 0 sends nothing and leaves the loading UI untouched.
    /// </summary>
    public void R_TEAM_COACHCARD_EQUIPUPDATE( int nInputType , int nInputCardUID )
    {
        if (nInputCardUID == 0) return;

        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_COACHCARD_EQUIPUPDATE );
        NETMANAGER.Write.Serialize( (byte)nInputType );
        NETMANAGER.Write.Serialize( nInputCardUID );
        NETMANAGER.Write.SerializeEnd();

    }


    /// <summary>
    /// The result byte comes first, and the type and UID are read only on success. Type 1 equips
    /// the card, clears any pending m_DoneUID and opens the commander popup in appointment state
    /// for the equipped card. Any other type moves the card back to inventory. It then either sends
    /// the pending appointment or opens the dismissal popup for that card. Result 2 shows a plain
    /// popup. Result 1 and any other failure offer the single play menu.
    /// </summary>
    private void A_TEAM_COACHCARD_EQUIPUPDATE()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            byte nInputType = NETMANAGER.Read.ReadByte();
            int nInputCardUID = NETMANAGER.Read.ReadInt32();

            if (nInputType == 1)
            {
                GlobalData.GetLevelManager().m_MyTeamStaffCardManager.SetEqipStaff((uint)nInputCardUID);
                
                // Clearing the pending UID after an appointment stops a later dismissal from
                // chaining another appointment.
                if(GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID != 0)
                {
                    GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID = 0;
                }
                GameObject GO = m_SceneUI.m_LineUpUI.GetCommanderPopup();
                GO.GetComponent<CommanderPopup>().Initialize(COMMANDERPOPUPSTATE.APPOINTMENT, GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard());

            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamStaffCardManager.EqipStaffCardGotoInven((uint)nInputCardUID);
                if (nInputCardUID == 0)
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );

                }
                else if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID != 0)
                {
                    // Sends the pending appointment right after the dismissal. Its reply returns
                    // through this same handler with type 1, and the dismissal popup is skipped.
                    R_TEAM_COACHCARD_EQUIPUPDATE(1, GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID);
                }
                else
                {
                    StaffCard staffCard = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetFindCard((uint)nInputCardUID);
                    
                    GameObject GO = m_SceneUI.m_LineUpUI.GetCommanderPopup();
                    GO.GetComponent<CommanderPopup>().Initialize(COMMANDERPOPUPSTATE.DISMISSAL, staffCard);
                }
            }
        }
        else if(_bResult == 1)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );

            Debug.LogError("A_TEAM_COACHCARD_EQUIPUPDATE ERROR   : " + _bResult.ToString());
        }
        else if(_bResult == 2)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7001489), false, null));
            Debug.LogError("A_TEAM_COACHCARD_EQUIPUPDATE ERROR   : " + _bResult.ToString());
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );

            Debug.LogError("A_TEAM_COACHCARD_EQUIPUPDATE ERROR   : " + _bResult.ToString());
        }

        GameUI.ActiveLoadingUI(false);

        m_SceneUI.m_LineUpUI.ManagerPageRefreshInven(true);
    }
    #endregion
    #region RECHARTMYSELF
    
    /// <summary>
    /// Sends the UID, re-contract count, point and cash as four ints in that order. A UID of 0
    /// sends nothing.
    /// </summary>
    public void R_TEAM_COACHCARD_REUP( int nInputCardUID , int nInputRechatCount , int nInputPoint , int nInputCash )
    {
        if (nInputCardUID == 0) return;
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_COACHCARD_REUP );
        NETMANAGER.Write.Serialize( nInputCardUID );//해임시키는 UID
        NETMANAGER.Write.Serialize( nInputRechatCount );//재계약횟수
        NETMANAGER.Write.Serialize( nInputPoint );//포인트
        NETMANAGER.Write.Serialize( nInputCash );//캐쉬
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// On success the handler reads the UID, new re-contract count, remaining days and the point
    /// and cash the server charged. It updates the contract, deducts the server's amounts rather
    /// than the requested ones and opens the success popup for that card. Any failure shows a popup
    /// with the code appended, leading to the single play menu.
    /// </summary>
    private void A_TEAM_COACHCARD_REUP()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            int btUID = NETMANAGER.Read.ReadInt32();
            int nRecontractCount = NETMANAGER.Read.ReadInt32();
            int nRemainDay = NETMANAGER.Read.ReadInt32();
            int nServerPoint = NETMANAGER.Read.ReadInt32();

            int nServerCash = NETMANAGER.Read.ReadInt32();

            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.ChangeContractCondition((uint)btUID, nRecontractCount, nRemainDay);
            GlobalData.GetLevelManager().UpdateGamePoint(-nServerPoint);
            GlobalData.GetLevelManager().UpdateGameCash(-nServerCash);
            GlobalUIManager.Instance.RefreshPointAndCash();

            
            GameObject GO = m_SceneUI.m_LineUpUI.GetCommanderPopup();
            GO.GetComponent<CommanderPopup>().Initialize(COMMANDERPOPUPSTATE.SUCCESS_RECHARTER, GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetFindCard((uint)btUID));
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) + _bResult.ToString() , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }

        GameUI.ActiveLoadingUI(false);
        m_SceneUI.m_LineUpUI.ManagerPageRefreshInven(true);
    }
    #endregion
    #region DELETE
    /// <summary>
    /// Sends only the coach card UID; a UID of 0 sends nothing.
    /// </summary>
    public void R_TEAM_COACHCARD_DELETE( int nInputCardUID )
    {
        if (nInputCardUID == 0) return;

        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_COACHCARD_DELETE );
        NETMANAGER.Write.Serialize( nInputCardUID );
        NETMANAGER.Write.SerializeEnd();
    }
    /// <summary>
    /// The deleted UID is read only on success. The success popup is opened before the read, which
    /// does not affect the stream. Failures read nothing further.
    /// </summary>
    private void A_TEAM_COACHCARD_DELETE()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567) , BCommonStringTBL.GetStringG(StringTableKey.E_7001400) , false , null ) );

            int btTargetUID = NETMANAGER.Read.ReadInt32();
            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.DeleteStaffCard((uint)btTargetUID);

        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567) ,  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );

            Debug.LogError("A_TEAM_COACHCARD_DELETE ERROR   : " + _bResult.ToString());
        }
        GameUI.ActiveLoadingUI(false);
        m_SceneUI.m_LineUpUI.ManagerPageRefreshInven(true);
    }
    #endregion
    #endregion

    #region A_TEAM_COACHCARD_UPDATE_STAT
    /// <summary>
    /// nInputMatCardUID is the card used as material. The reply deletes it locally only when its
    /// UID is positive. A target UID of 0 sends nothing.
    /// </summary>
    public void R_TEAM_COACHCARD_UPDATE_STAT( int nInputCardUID , int nInputMatCardUID , int nInputPoint , int nInputCash )
    {
        if (nInputCardUID == 0) return;

        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_COACHCARD_UPDATE_STAT );
        NETMANAGER.Write.Serialize( nInputCardUID );
        NETMANAGER.Write.Serialize( nInputMatCardUID );
        NETMANAGER.Write.Serialize( nInputPoint );
        NETMANAGER.Write.Serialize( nInputCash );
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// On success the handler reads the target UID, ten stat bytes, the material UID and the money
    /// and cash charged. The card's previous add-stat values are copied element by element before
    /// SetChangeStat, so the before values survive even if GetAddStatArray returns the live array.
    /// The enchant effect receives both the updated card and those before values. Failures log by
    /// code, but codes 1, 2 and the rest all show the same popup.
    /// </summary>
    private void A_TEAM_COACHCARD_UPDATE_STAT()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            int nOringCarUID = NETMANAGER.Read.ReadInt32();
            int[] addStatList = new int[10];

            for (int i = 0; i < 10; i++)
            {
                addStatList[i] = NETMANAGER.Read.ReadByte();
            }

            int nMatCardUID = NETMANAGER.Read.ReadInt32();
            int money = NETMANAGER.Read.ReadInt32();
            int cash = NETMANAGER.Read.ReadInt32();

            int[] beforeStatList = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetFindCard((uint)nOringCarUID).GetAddStatArray();
            int[] temp = new int[beforeStatList.Length];
            for (int i = 0; i < beforeStatList.Length; i++)
            {
                temp[i] = beforeStatList[i];
            }

            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.SetChangeStat((uint)nOringCarUID, addStatList);
            if (nMatCardUID > 0)
            {
                GlobalData.GetLevelManager().m_MyTeamStaffCardManager.DeleteStaffCard((uint)nMatCardUID);
            }

            GlobalData.GetLevelManager().UpdateGamePoint(-money);
            GlobalData.GetLevelManager().UpdateGameCash(-cash);
            GlobalUIManager.Instance.RefreshPointAndCash();

            StaffCard resultCard = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetFindCard((uint)nOringCarUID);
            m_SceneUI.CommanderCardEnchantEffect(resultCard, temp);
            m_SceneUI.m_LineUpUI.ManagerPageRefreshInven(false);
            m_SceneUI.m_LineUpUI.ResultChageStat(resultCard);
        }
        else
        {
            if (_bResult == 1)
            {
                Debug.LogError("재료 멍청이");
            }
            else if (_bResult == 2)
            {
                Debug.LogError("돈 안맞음");
            }
            else
            {
                Debug.LogError("A_TEAM_COACHCARD_UPDATE_STAT ERROR   : " + _bResult.ToString());
            }
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
            m_SceneUI.m_LineUpUI.ManagerPageRefreshInven(false);
        }

        GameUI.ActiveLoadingUI(false);

    }
    #endregion

    #region A_TEAM_PLAYERCARD_HIDDENSTAT
    /// <summary>
    /// Sends the card type and UID, the item UID, the target slot and the stat value, in that
    /// order.
    /// </summary>
    public void R_TEAM_PLAYERCARD_HIDDENSTAT( byte nInputType , int nInputCardUID , int nInputItemUID , byte nInputSlotIndex , byte nHiddesnStatValue )
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_PLAYERCARD_HIDDENSTAT );
        NETMANAGER.Write.Serialize( nInputType );
        NETMANAGER.Write.Serialize( nInputCardUID );
        NETMANAGER.Write.Serialize( nInputItemUID );
        NETMANAGER.Write.Serialize( nInputSlotIndex );
        NETMANAGER.Write.Serialize( nHiddesnStatValue );

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// On success the handler reads the card, a one-byte cost, the item UID, the slot and the
    /// value. It deducts the cost from the card's stat points, consumes one coach item when the
    /// item UID is nonzero (logging when bDelete comes back false) and stores the hidden stat.
    /// Every failure code logs and opens the same popup leading to the single play menu.
    /// </summary>
    public void A_TEAM_PLAYERCARD_HIDDENSTAT()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            byte bPlayerType = NETMANAGER.Read.ReadByte();

            int nPlayerCardUID = NETMANAGER.Read.ReadInt32();

            byte btCost = NETMANAGER.Read.ReadByte();

            int nItemCardUID = NETMANAGER.Read.ReadInt32();

            byte nExpandSlot = NETMANAGER.Read.ReadByte();// 슬롯;
            byte nValue = NETMANAGER.Read.ReadByte();// 값;

            int iFindIndex = -1;
            PlayerCard m_pFindPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID( (PLAYERCARD_SLOT_TYPE)bPlayerType , (uint)nPlayerCardUID , out iFindIndex );
            m_pFindPlayer.AddStatPoint( -btCost );

            if (nItemCardUID != 0)
            {
                bool bDelete = false;
                GlobalData.GetLevelManager().m_MyItemManager.DecreaseCoachItem((uint)nItemCardUID, 1, out bDelete);
                if (!bDelete)
                {
                    Debug.LogError("bDelete ERROR : " + nItemCardUID.ToString());
                }
            }


            int nOpenSlot = -1;
            int nOpenValue = 0;
            // A value of exactly 1 is reported to the UI as an opened slot with value 0. Any other
            // value is reported as a value with no slot (-1). For example, slot 2 with value 1
            // gives (2, 0), and slot 2 with value 7 gives (-1, 7).
            if (nValue == 1)
            {
                nOpenSlot = nExpandSlot;
            }
            else
            {
                nOpenValue = nValue;
            }
            m_pFindPlayer.SetHiddenStat(nExpandSlot , nValue);


            // Slot indices above 3 are logged and reported as no slot, so slot 5 with value 1
            // gives (-1, 0). SetHiddenStat has already received the raw slot.
            if (nOpenSlot > 3)
            {
                Debug.LogError("HiddenStat Open SLOT ERROR!!!!!        " + nOpenSlot.ToString());
                nOpenSlot = -1;
            }

            m_SceneUI.HiddenTranningResult( m_pFindPlayer , nOpenSlot , nOpenValue  );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_NOT_EXISTS_CARD)
        {
            Debug.LogError("존재하지 않는 카드");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_NOT_EXISTS_ITEM)
        {
            Debug.LogError("존재하지 않는 아이템");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_INVALID_ITEM_TYPE)
        {
            Debug.LogError("이상한 카드");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_INVALID_CARD_STATE)
        {
            Debug.LogError("이상한 아이템");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_DUPLICATE_PACKET)
        {
            Debug.LogError("이미 강화");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else if(_bResult == (byte)A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE.E_MAINTENANCE)
        {
            Debug.LogError("유지");
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        else
        {
            Debug.LogError("A_TEAM_PLAYERCARD_HIDDENSTAT ERROR : " + _bResult.ToString());
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567),  BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
        }
        GameUI.ActiveLoadingUI(false);
    }
    #endregion

    #region A_TEAMITEM_DELETE
    /// <summary>
    /// Sends the item category byte and the inventory UID; the reply echoes both before its result.
    /// </summary>
    public void R_TEAMITEM_DELETE( byte btCategory , int nInvenUID )
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_DELETE );
        NETMANAGER.Write.Serialize( btCategory );
        NETMANAGER.Write.Serialize( nInvenUID );
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The category and UID are read before the result byte. On success, if DeleteMyCoachItem
    /// returns false, the method returns with no UI update or popup. Failures offer the single play
    /// menu and log the code.
    /// </summary>
    private void A_TEAMITEM_DELETE()
    {
        GameUI.ActiveLoadingUI(false);
        byte bCategory = NETMANAGER.Read.ReadByte();
        int nInvenUID = NETMANAGER.Read.ReadInt32();
        byte _bResult = NETMANAGER.Read.ReadByte();

        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            if( !LEVEL_MANAGER.m_MyItemManager.DeleteMyCoachItem( (uint)nInvenUID ) )
            {
                return;
            }

            m_SceneUI.DeleteCardResult();

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7001042), false, null));
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567) , BCommonStringTBL.GetStringG(StringTableKey.E_7000200) , true , onGoToSinglePlayMenuScene , null , string.Empty ) );
            Debug.LogError( "Network:A_TEAMITEM_DELETE Error Return:" + _bResult );
        }
    }
    #endregion

    #region TRAIN TICKET
    /// <summary>
    /// A re-trade sends a material count of 0 and ignores nInputMatList; otherwise each material's
    /// ItemUniqueID follows the count. Costs go out as ints and the selected position as a byte,
    /// followed by a fixed byte 4. After sending, m_CoachTradeData is reset and the selected
    /// position and re-trade flag are stored in it.
    /// </summary>
    public void R_TEAMITEM_MIX( List<InvenData> nInputMatList , int nInputGoldCost , int nInputStarCost , int nInputSelectPosition , bool nInputRetrade )
    {
        byte btReTrade = 0;
        if( nInputRetrade )
            btReTrade = 1;

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_MIX );
        NETMANAGER.Write.Serialize( btReTrade );
        NETMANAGER.Write.Serialize( (int)nInputGoldCost );
        NETMANAGER.Write.Serialize( (int)nInputStarCost );
        NETMANAGER.Write.Serialize( (byte)nInputSelectPosition );
        NETMANAGER.Write.Serialize( (byte)4 );
        if( nInputRetrade )
        {
            NETMANAGER.Write.Serialize( (byte)0 );
        }
        else
        {
            NETMANAGER.Write.Serialize( (byte)nInputMatList.Count );
            for( int i = 0; i < nInputMatList.Count; i++ )
            {
                NETMANAGER.Write.Serialize( nInputMatList[i].ItemUniqueID );
            }
        }
        

        NETMANAGER.Write.SerializeEnd();

        LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.Init();
        LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_nTradeValue = nInputSelectPosition;
        LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_btReTrade = btReTrade;


    }

    /// <summary>
    /// On success the handler subtracts money and cash directly from personal data. It reads four
    /// offer IDs, then reads every consumed item UID before deleting any of them. It fills
    /// m_CoachTradeData with both conditions set to 0 and opens the coach selection popup. Results
    /// 1, 4 and any unlisted value offer a return to the logo scene; results 2 and 3 show Ok
    /// popups.
    /// </summary>
    public void A_TEAMITEM_MIX()
    {
        GameUI.ActiveLoadingUI(false);
        byte _bResult = NETMANAGER.Read.ReadByte();
        if( _bResult == (byte)ERESULT_COMMON.RC_COMMON_OK )
        {
            int nMoney = NETMANAGER.Read.ReadInt32();
            int nCash = NETMANAGER.Read.ReadInt32();

            LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nPoint -= nMoney;
            LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCash -= nCash;
            GlobalUIManager.Instance.RefreshPointAndCash();

            int[] tradePlayer = new int[4];
            for( int i = 0; i < tradePlayer.Length; i++ )
            {
                tradePlayer[i] = NETMANAGER.Read.ReadInt32();
            }

            byte deleteCount = NETMANAGER.Read.ReadByte();
            List<int> deleteList = new List<int>();
            for( int i = 0; i < deleteCount; i++ )
            {
                int itemUID = NETMANAGER.Read.ReadInt32();
                deleteList.Add( itemUID );
            }

            for( int i = 0; i < deleteCount; i++ )
            {
                GlobalData.GetLevelManager().m_MyItemManager.DeleteMyCoachItem( (uint)deleteList[i] );
            }

            for( int i = 0; i < tradePlayer.Length; i++ )
            {
                LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[i] = tradePlayer[i];
            }
            LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_PAACondition = 0;
            LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_SECondition = 0;
            m_SceneUI.ShowTradeSelectPopup( EFFECT_TYPE.COACH );
        }
        else if( _bResult == 1 )
        {
            //유저 정보 확인해주세요
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220369), true, onGoToLogoScene));
        }

        else if( _bResult == 2 )
        {
            //잘못된 폐기
            GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( StringTableKey.E_220567 ), BCommonStringTBL.GetStringG( StringTableKey.E_7001328 ), false , null ) );
        }
        else if( _bResult == 3 )
        {
            //잘못된 클라 에러
            GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( StringTableKey.E_220567 ), BCommonStringTBL.GetStringG( StringTableKey.E_220805 ), false , null ) );
        }
        else if( _bResult == 4 )
        {
            //서버 정검
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220370), true, onGoToLogoScene));
        }
        else
        {
            //서버 정검
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220371), true, onGoToLogoScene));
            Debug.LogError( "ERROR A_TEAMITEM_MIX : " + _bResult.ToString() );
        }
    }

    public void R_TEAMITEM_MIX_AGREEMENT( int nInputItemUID )
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_MIX_AGREEMENT );
        NETMANAGER.Write.Serialize( nInputItemUID );
        NETMANAGER.Write.SerializeEnd();
    }


    /// <summary>
    /// On success the handler reads the re-trade flag, item UID, template ID, remaining days and
    /// period type, then resets the coach trade data. Only a flag of 1 continues; otherwise it logs
    /// and returns without MixResult. The item is added only when its table entry is a coach random
    /// item. Results 1 and 2 and unlisted values offer the logo scene; result 3 shows an Ok popup.
    /// </summary>
    public void A_TEAMITEM_MIX_AGREEMENT()
    {
        GameUI.ActiveLoadingUI(false);
        byte _bResult = NETMANAGER.Read.ReadByte();
        if (_bResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            byte btReTrade = NETMANAGER.Read.ReadByte();
            int itemUID = NETMANAGER.Read.ReadInt32();
            int itemTID = NETMANAGER.Read.ReadInt32();
            int nRemainDay = NETMANAGER.Read.ReadInt32();
            byte bPeriodType = NETMANAGER.Read.ReadByte();

            GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.Init();

            if (btReTrade == 1)
            {
                
                double expireTime = 0.0f;
                // For any period type other than 1, the expiry becomes now plus nRemainDay days as
                // an OLE Automation date and the day count passed on becomes 1. For example, 7
                // days with period type 0 gives the date seven days ahead and a count of 1. Period
                // type 1 keeps expiry 0 and the raw day count.
                if( bPeriodType != 1 )
                {
                    TimeSpan span = new TimeSpan( nRemainDay , 0 , 0 , 0 );
                    DateTime BeforeTime = DateTime.Now + span;
                    expireTime = BeforeTime.ToOADate();
                    nRemainDay = 1;
                }

                ItemInfo info = BItemTBL.GetItem( (uint)itemTID );
                if( info != null && info.EffectCategory == (ItemInfo.E_EFFECT_CATEGORY.E_COACH_RANDOM) )
                {
                    LEVEL_MANAGER.m_MyItemManager.AddCoachItem( itemUID, itemTID, 0, expireTime, 0, (ushort)nRemainDay );
                }
            }
            else
            {
                Debug.LogError("ERROR A_TEAMITEM_MIX_AGREEMENT");
                return;
            }
            m_SceneUI.MixResult();
        }
        else if( _bResult == (int)A_TEAMITEM_MIX_RETURNTYPE.AGREEMENT_E_INVALID_ITEM )
        {
            //유저 정보 확인해주세요
            GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( StringTableKey.E_1090501 ) , BCommonStringTBL.GetStringG(StringTableKey.E_220371) , true , onGoToLogoScene ) );
        }
        else if( _bResult == (int)A_TEAMITEM_MIX_RETURNTYPE.AGREEMENT_E_INVALID_MIX )
        {
            //잘못된 폐기
            GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( StringTableKey.E_1090501 ) , BCommonStringTBL.GetStringG(StringTableKey.E_220371) , true , onGoToLogoScene ) );
        }
        else if( _bResult == (int)A_TEAMITEM_MIX_RETURNTYPE.AGREEMENT_E_NOT_ENOUGH_INVEN )
        {
            //잘못된 폐기
            GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( StringTableKey.E_220567 ) , BCommonStringTBL.GetStringG( StringTableKey.E_7001328 ) , false , null ) );
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220371), true, onGoToLogoScene));
            Debug.LogError("ERROR A_TEAMITEM_MIX : " + _bResult.ToString());
        }
    }

    #endregion
}
