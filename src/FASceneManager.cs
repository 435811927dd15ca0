/*
 * Runs a card bidding and negotiation scene over the network. Start registers this object as the
 * network interface, announces the scene and requests the sale info. Replies come back through
 * OnReceiveServerMessage. Each handler reads its fields from NETMANAGER.Read in a fixed order and
 * stores them in the shared FAManager singleton, where the send methods also get their arguments.
 * Requests show the loading UI and reply handlers hide it. Some replies send the next request:
 * info leads to my-info, and my-info or a negotiation reply can lead to another negotiation. A
 * failed reply opens an OK popup whose callback pushes the single-play menu scene.
 */
using UnityEngine;

public class FASceneManager : MonoBehaviourExtend, INetwork
{
    #region Variable
    /// <summary>
    /// Assigned in Start only when an object named LevelManager exists. OnErrorBack and GlobalData
    /// use it.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Assigned in Start only when an object named NetManager exists. Every send and receive method
    /// reads or writes through it, so they all depend on Start having found it.
    /// </summary>
    private s_NetManager NETMANAGER;
    private FASceneUI m_FASceneUi;

    /// <summary>
    /// Time left from the latest info reply. Zero or below means the sale has ended, and no my-info
    /// request follows.
    /// </summary>
    private double m_RemainTime;
    #endregion Variable

    #region Unity
    /// <summary>
    /// Runs before Start. Start destroys the loading UI created here, and -1 means no card is
    /// selected yet.
    /// </summary>
    private void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

        // 선택 카드 초기화
        Singlton<FAManager>.I.m_SeletcCard = -1;
    }

    private void Start()
    {
        GameObject oLevelManager = GameObject.Find("LevelManager");
        if (oLevelManager) {
            LEVEL_MANAGER = oLevelManager.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.FAScene);
        }

        GameObject oNetManager = GameObject.Find("NetManager");
        if (oNetManager) {
            NETMANAGER = oNetManager.GetComponent<s_NetManager>();
            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // Both sends need NETMANAGER from the lookup above. The scene notification is written
        // before the info request.
        _NOTIFY_GAME_SCENE();   // Request
        // Passing false means the my-info request chained from OnFAInfo shows no loading UI of its
        // own. The loading UI shown by this request stays up until OnFAMyInfo hides it.
        _REQ_FA_INFO(false);    // Submit Info Data

        // Main UI
        m_FASceneUi = GameObject.Find("MainPanel").GetComponent<FASceneUI>();
        m_FASceneUi.AttachUI();

        GlobalData.BGM_NextTrackPlay();

        GameLoadingUI.DestoryGameLoadingUI();
    }

    #endregion Unity

    #region Send

    /// <summary>
    /// Sends the scene id as one byte.
    /// </summary>
    public void _NOTIFY_GAME_SCENE() // Send
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)GameScene.FAScene);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The flag is kept in m_NetInfo. OnFAInfo passes it on to the my-info request, and OnFAMyInfo
    /// keeps it across its data reset.
    /// </summary>
    public void _REQ_FA_INFO(bool nKind)
    {
        Singlton<FAManager>.I.m_NetInfo = nKind;
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_INFO);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The loading UI is shown only when nKind is true. Otherwise whatever is already showing stays
    /// as it is until OnFAMyInfo hides it.
    /// </summary>
    public void _REQ_FA_MYINFO(bool nKind)
    {
        Singlton<FAManager>.I.m_NetInfo = nKind;
        if( true == Singlton<FAManager>.I.m_NetInfo )
            GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_MYINFO);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// m_NetBidPrep decides what OnFABidPerp does with a good reply: true opens the bid popup,
    /// false clears the selection. The selected card index is written as one byte, so a card must
    /// be selected first.
    /// </summary>
    public void _REQ_FA_BID_PREP(bool nKind)
    {
        Singlton<FAManager>.I.m_NetBidPrep = nKind;

        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_BID_PREP);
        NETMANAGER.Write.Serialize(Singlton<FAManager>.I.m_INFO_UID);
        NETMANAGER.Write.Serialize((byte)Singlton<FAManager>.I.m_SeletcCard);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// nType comes back in the reply. OnFABid treats 0 as a purchase that takes cash and any other
    /// value as a release that gives cash back.
    /// </summary>
    public void _REQ_FA_BID(int nType)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_BID);
        NETMANAGER.Write.Serialize(Singlton<FAManager>.I.m_INFO_UID);
        NETMANAGER.Write.Serialize((byte)Singlton<FAManager>.I.m_SeletcCard);
        NETMANAGER.Write.Serialize((byte)nType);
        NETMANAGER.Write.Serialize(Singlton<FAManager>.I.m_BuyPrice);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Only type 0 sets m_NetNegotiate. OnFANegotiation reads that flag when the reply type is 1
    /// and then clears it. This request sends the my-info UID, not the info UID.
    /// </summary>
    public void _REQ_FA_NEGOTIATION(int nType, int nIdx)
    {
        // 요청 카드
        if( 0 == nType )
            Singlton<FAManager>.I.m_NetNegotiate = true;

        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_NEGOTIATION);
        NETMANAGER.Write.Serialize(Singlton<FAManager>.I.m_MYINFO_UID);
        NETMANAGER.Write.Serialize((byte)nIdx);
        NETMANAGER.Write.Serialize((byte)nType);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sends the info UID minus one. OnResult accepts the reply only if it echoes that same value:
    /// for example, UID 12 sends 11 and expects 11 back.
    /// </summary>
    public void _REQ_FA_RESULT()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FA_RESULT);
        NETMANAGER.Write.Serialize(Singlton<FAManager>.I.m_INFO_UID-1);
        NETMANAGER.Write.SerializeEnd();
    }

    #endregion Send

    #region Receive
    /// <summary>
    /// Reached through the INetwork interface registered in Start. Message types not listed here
    /// are ignored.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_FA_INFO: OnFAInfo(); break;
            case PROTOCAL_TYPE.A_FA_MYINFO: OnFAMyInfo(); break;
            case PROTOCAL_TYPE.A_FA_BID_PREP: OnFABidPerp(); break;
            case PROTOCAL_TYPE.A_FA_BID: OnFABid(); break;
            case PROTOCAL_TYPE.A_FA_NEGOTIATION: OnFANegotiation(); break;
            case PROTOCAL_TYPE.A_FA_RESULT: OnResult(); break;
            default: break;
        }
    }

    /// <summary>
    /// Reads the UID, the remaining time, then 8 player ids and 8 prices. The server must send them
    /// in exactly this order.
    /// </summary>
    public void OnFAInfo()
    {
		Singlton<FAManager>.I.m_INFO_UID = NETMANAGER.Read.ReadInt32();
        m_RemainTime = NETMANAGER.Read.ReadDouble();

        m_FASceneUi.SetRemainTime(m_RemainTime);

        for (int ii=0; ii<8; ++ii)
        {
            Singlton<FAManager>.I.m_INFO_PlayerID[ii] = NETMANAGER.Read.ReadInt32();
        }

        for (int ii = 0; ii<8; ++ii)
        {
            Singlton<FAManager>.I.m_INFO_Price[ii] = NETMANAGER.Read.ReadInt32();
        }

        // UID 0 hides the loading UI but does not stop the method, so the time check below still
        // runs.
        if (0 == Singlton<FAManager>.I.m_INFO_UID)
        {
            GameUI.ActiveLoadingUI(false, string.Empty);
        }

        // 재요청 판매 종료됨
        if (0 >= m_RemainTime)
        {
            // With the sale over, no my-info request follows, so the loading UI is hidden here.
            GameUI.ActiveLoadingUI(false, string.Empty);
        }
        else
        {
            // Passes on the flag stored by _REQ_FA_INFO. OnFAMyInfo hides the loading UI when its
            // reply arrives.
            _REQ_FA_MYINFO(Singlton<FAManager>.I.m_NetInfo);
        }
    }

    /// <summary>
    /// Reads the my-info UID, 8 state bytes and 8 prices, then resets the FA data and rebuilds the
    /// UI.
    /// </summary>
    public void OnFAMyInfo()
    {
		Singlton<FAManager>.I.m_MYINFO_UID = NETMANAGER.Read.ReadInt32();
        
        for( int ii=0; ii<8; ++ii )
        {
			Singlton<FAManager>.I.m_MYINFO_State[ii] = NETMANAGER.Read.ReadByte();
        }

        for( int ii=0; ii<8; ++ii )
        {
            Singlton<FAManager>.I.m_MYINFO_Price[ii] = NETMANAGER.Read.ReadInt32();
        }

        // m_NetInfo is saved before Initialize_FA and written back afterwards, so the flag
        // survives the reset.
        bool isLoad = Singlton<FAManager>.I.m_NetInfo;
        // 데이터 초기화
        Singlton<FAManager>.I.Initialize_FA();

        // 값복원
        Singlton<FAManager>.I.m_NetInfo = isLoad;

        m_FASceneUi.Initialize();

        // When the info UID and the my-info UID differ, m_FirstIn is set.
        if( Singlton<FAManager>.I.m_INFO_UID != Singlton<FAManager>.I.m_MYINFO_UID )
            Singlton<FAManager>.I.m_FirstIn = true;

        // 입찰 메시지 풍선
        if (false == Singlton<FAManager>.I.m_FAStance)
        { }
        else if (true == Singlton<FAManager>.I.CheckFirstBid())
        {
            // Only reached when m_FAStance is true and CheckFirstBid passes. Type 0 sets
            // m_NetNegotiate for the reply. The loading UI this request shows is hidden again at
            // the end of this method.
            _REQ_FA_NEGOTIATION(0, Singlton<FAManager>.I.FirstBidFACardIdx());
        }
        // 입찰 에러 메시지 팝업
        else if (true == Singlton<FAManager>.I.CheckBidFail())
        {
            // Only reached when m_FAStance is true and no first bid was found.
            m_FASceneUi.BidFailPopUp();
        }


        GameUI.ActiveLoadingUI(false, string.Empty);
    }

    /// <summary>
    /// Reads the return code, card index, type and cost. Return code 0 means success, 1 opens popup
    /// 2, and any other value is an error.
    /// </summary>
    public void OnFABid()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // Connect Fail
        bool isError = false;

        byte nRetCode = NETMANAGER.Read.ReadByte();
        byte nCardIdx = NETMANAGER.Read.ReadByte();
        byte btType = NETMANAGER.Read.ReadByte();
        int nCost = NETMANAGER.Read.ReadInt32();

        if ( 0 == nRetCode )
        {
            // The reply must name the currently selected card. A reply for any other card is
            // treated as an error.
            if( nCardIdx == Singlton<FAManager>.I.m_SeletcCard )
            {
                // Type 0 is a purchase: the cost is taken from cash. For example, cash 5000 with
                // cost 1200 leaves 3800, and the card's state becomes success.
                if( 0 == btType )
                {
                    // 선수 구매
                    GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash -= nCost;

                    // Refresh
                    GlobalUIManager.Instance.RefreshPointAndCash();

                    Singlton<FAManager>.I.m_BidState[Singlton<FAManager>.I.m_SeletcCard] = eFABID_STATE.eFB_SUCCESS;

                    m_FASceneUi.OkPopUp(3);
                }
                else
                {
                    // 선수 방출
                    GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash += nCost;

                    // Refresh
                    GlobalUIManager.Instance.RefreshPointAndCash();

                    // A release adds the cost back to cash and puts the card's state back to
                    // eFB_BID.
                    Singlton<FAManager>.I.m_BidState[Singlton<FAManager>.I.m_SeletcCard] = eFABID_STATE.eFB_BID;

                    m_FASceneUi.OkPopUp(1);
                }
            }
            else
            {
                isError = true;
            }
        }
        else if( 1 == nRetCode )
        {
            // 금액부족 
            m_FASceneUi.OkPopUp(2);
        }
        else
        {
            isError = true;
        }

        if (true == isError)
        {
            // The callback of this popup, OnErrorBack, leaves the scene.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack));
        }
    }

    /// <summary>
    /// Reads five fields in reply order. Only return code 0 with a card index matching the
    /// selection is accepted.
    /// </summary>
    public void OnFABidPerp()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // Connect Fail
        bool isError = false;

        byte nRetCode = NETMANAGER.Read.ReadByte();
        byte nCardIdx = NETMANAGER.Read.ReadByte();
        byte btType = NETMANAGER.Read.ReadByte();
        int nNowPrice = NETMANAGER.Read.ReadInt32();
        int nPrice = NETMANAGER.Read.ReadInt32();

        if (0 == nRetCode)
        {
            if (nCardIdx == Singlton<FAManager>.I.m_SeletcCard)
            {
                // Both prices are stored at the selected card's index before the main data view is
                // refreshed.
                Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard] = nNowPrice;
                Singlton<FAManager>.I.m_Price[Singlton<FAManager>.I.m_SeletcCard] = nPrice;

                m_FASceneUi.SetMainData(Singlton<FAManager>.I.m_SeletcCard);

                // The m_NetBidPrep value set by _REQ_FA_BID_PREP chooses between clearing the
                // selection to -1 and opening the bid popup.
                if (false == Singlton<FAManager>.I.m_NetBidPrep)
                {
                    // 바로 입찰하기 일때 최고가 팝업 미표시 
                    Singlton<FAManager>.I.m_SeletcCard = -1;
                }
                else
                {
                    m_FASceneUi.BidPopUp(Singlton<FAManager>.I.m_SeletcCard);
                }
            }
            else
            {
                isError = true;
            }
        }
        else
        {
            isError = true;
        }

        if (true == isError)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack));
        }
    }

    /// <summary>
    /// Reads thirteen fields in reply order. Only return code 0 for the card that FirstBidFACardIdx
    /// gives right now is accepted.
    /// </summary>
    public void OnFANegotiation()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // Connect Fail
        bool isError = false;
        bool isNext = false;

        byte nRetCode = NETMANAGER.Read.ReadByte();
        byte nCardIdx = NETMANAGER.Read.ReadByte();
        byte nNegoType = NETMANAGER.Read.ReadByte();
        int nPlanID = NETMANAGER.Read.ReadInt32();
        int nStep = NETMANAGER.Read.ReadInt32();
        int nPrice = NETMANAGER.Read.ReadInt32();
        byte btRemain = NETMANAGER.Read.ReadByte();
        byte btPriCount = NETMANAGER.Read.ReadByte();
        int nNewCardCost = NETMANAGER.Read.ReadInt32();
        int nNewCardID = NETMANAGER.Read.ReadInt32();
        byte btGrade = NETMANAGER.Read.ReadByte();
        byte btPriPos = NETMANAGER.Read.ReadByte();
        byte nForPitcher = NETMANAGER.Read.ReadByte();// 계약금액으로 옵션뽑기용 보정치 선/강타자0, 중간계1, 투수2

        if (0 == nRetCode)
        {
            // 초회 협상
            if (Singlton<FAManager>.I.FirstBidFACardIdx() == nCardIdx)
            {
                // Every accepted reply stores the first-bid card, plan id, price and table step,
                // whatever the negotiation type.
                Singlton<FAManager>.I.m_FirstBidIdx = nCardIdx;
                Singlton<FAManager>.I.m_FirstBidPlayerCardID = nPlanID;
                Singlton<FAManager>.I.m_FirstBidPrice = nPrice;
                Singlton<FAManager>.I.m_FirstBidTableStep = nStep;
                // The count is 4 minus the remaining value: a remaining value of 1 gives 3.
                Singlton<FAManager>.I.m_FirstBidReCount = 4 - btRemain;

                // Type 1: if this reply answers a type 0 request, the first popup opens and the
                // inventory check below runs. Otherwise the talk popup opens.
                if (1 == nNegoType)
                {//첫협상아닌 협상후 다시 원래데이터로 오면
                    if (true == Singlton<FAManager>.I.m_NetNegotiate)
                    {
                        m_FASceneUi.NegotiateFirstPopUp();

                        // 협상 승계 성공
                        isNext = true;
                    }
                    else
                    {
                        m_FASceneUi.NegotiateTalkPopUp();
                    }

                    Singlton<FAManager>.I.m_NetNegotiate = false;
                }
                else
                {
                    if( 2 == nNegoType )
                    {
                        // Type 2 uses up one try. With m_FirstBidCountMax at 2 it drops to 1 and
                        // negotiation is asked again; the next time it reaches 0 and my-info is
                        // requested instead, with the loading UI shown.
                        Singlton<FAManager>.I.m_FirstBidCountMax--;

                        // 다시 첫 협상으로 되돌아 옴
                        if (0 < Singlton<FAManager>.I.m_FirstBidCountMax)
                        {
                            _REQ_FA_NEGOTIATION(0, Singlton<FAManager>.I.FirstBidFACardIdx());
                        }
                        else
                        {
                            // Passing true shows the loading UI, and OnFAMyInfo keeps this flag
                            // through its reset.
                            _REQ_FA_MYINFO(true);
                        }
                    }
                    else if( 3 == nNegoType )
                    {
                        // 포인트 차감
                        GlobalData.GetLevelManager().UpdateGamePoint(-nPrice);
                        // Refresh
                        GlobalUIManager.Instance.RefreshPointAndCash();

                        // Type 3 means the deal closed. The price has already come off the game
                        // points; these tables are used to build the new card.
                        BPlayerCardTBL pPlayerCardTBL = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                        BPlayerTBL pPlayerTBL = (BPlayerTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

                        // TBL UID 계산 
                        int[] nSubSkillIdx = new int[(int)(BPLAYER_DEF_POSITION.eBPDP_BEST_MAX)];
                        // All sub-skill indices start at zero.
                        System.Array.Clear(nSubSkillIdx, 0, (int)(BPLAYER_DEF_POSITION.eBPDP_BEST_MAX));

                        // CreateCard takes this as the card's three hidden stats.
                        int[] nTrainingPosition = new int[3];

                        // At CreateCard this value is cast to byte, so only its low 8 bits are
                        // passed.
                        uint nTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
                        BPlayerCard pPlayerCard = null;
                        uint nPlayerUID = 0;

                        // If the new card id is not in the card table, the player UID stays 0.
                        if (false == pPlayerCardTBL.FindFromTBL((uint)nNewCardID, out pPlayerCard))
                        {
                            nPlayerUID = 0;
                        }
                        else
                        {
                            nPlayerUID = pPlayerCard.m_PlayerUID;
                        }

                        // Adds the new card to the team's card manager using the grade, position,
                        // count and cost values from the reply.
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard(btPriCount, nNewCardCost, nNewCardID, 0, 0, btGrade, nForPitcher, 0f, btPriPos, nPlayerUID, (byte)nTeamUID, nSubSkillIdx, nTrainingPosition, 0, 0, 0, 0);

                        // Stores the new card id, so the first-bid card id now refers to the
                        // created card.
                        Singlton<FAManager>.I.m_FirstBidPlayerCardID = nNewCardID;
                        m_FASceneUi.NegotiateSuccessPopUp();
                    }
                }
            }
            else
            {
                isError = true;
            }
        }
        else
        {
            isError = true;
        }

        // The inventory check runs only on the type 1 path where the first popup opened.
        if (true == isError)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack));
        }
        else if (true == isNext)
        {
            //선수카드 넣을 공간이 남아 있는가?
            int nkLimitNumB = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
            int nkLimitNumP = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
            // The last filled slot index is compared with the allowed count. Reaching the count
            // means the inventory is full, and the popup that follows leaves the scene through
            // OnErrorBack.
            int nkInvenB = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
            int nkInvenP = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
            BPlayerCardBaseInfo pCardInfo = new BPlayerCardBaseInfo();
            pCardInfo.initialize((uint)Singlton<FAManager>.I.m_FirstBidPlayerCardID);

            // The card's main position decides which inventory is checked: pitchers use the
            // pitcher count, every other position uses the batter count.
            if (pCardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                if (nkInvenP >= nkLimitNumP)
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1181388), true, OnErrorBack));
                }
            }
            else
            {
                if (nkInvenB >= nkLimitNumB)
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1181389), true, OnErrorBack));
                }
            }
        }
    }

    /// <summary>
    /// The first int must equal the value _REQ_FA_RESULT sent, info UID minus one. Only then are 8
    /// card ids, 8 prices, 8 user names and 8 logo bytes read, in that order.
    /// </summary>
    public void OnResult()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);

        // Connect Fail
        bool isError = false;
        int ii;
        int nRetCode = NETMANAGER.Read.ReadInt32();

        if (Singlton<FAManager>.I.m_INFO_UID-1 == nRetCode)
        {
            // m_Result is set before the lists are filled and the result popup opens.
            Singlton<FAManager>.I.m_Result = true;

            for (ii = 0; ii < 8; ++ii)
            {
                Singlton<FAManager>.I.m_ResultPlayerCardID[ii] = NETMANAGER.Read.ReadInt32();
            }

            for (ii = 0; ii < 8; ++ii)
            {
                Singlton<FAManager>.I.m_ResultPrice[ii] = NETMANAGER.Read.ReadInt32();
            }

            for (ii = 0; ii < 8; ++ii)
            {
                Singlton<FAManager>.I.m_ResultUser[ii] = NETMANAGER.Read.ReadString();
            }

            for(ii=0; ii<8; ++ii)
            {
                Singlton<FAManager>.I.m_ResultTeamLogo[ii] = NETMANAGER.Read.ReadByte();
            }

            m_FASceneUi.ResultPopUp();
        }
        else
        {
            isError = true;
        }

        if (true == isError)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack));
        }
    }
    #endregion Receive

    // Popup Close
    public void OnErrorBack(GameObject go)
    {
        // Free Agent -> SinglePlayMenu
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
    }

    #region MonoBehaviourExtend : override
    /// <summary>
    /// Reports this manager's type as the FA type.
    /// </summary>
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_FA;
    }

    /// <summary>
    /// The joystick, UI event, report and motion callbacks below are all empty, so this scene
    /// reacts to none of them.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// Connect and disconnect events do nothing in this scene.
    /// </summary>
    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }
    /// <summary>
    /// Both buttons return false.
    /// </summary>
    public override bool OnExitButton()
    {
        return false;
    }
    public override bool OnProgressButton()
    {
        return false;
    }
    /// <summary>
    /// Called from Awake, so any open popups are closed before the loading UI is created.
    /// </summary>
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }
    /// <summary>
    /// Clears the game manager that Start registered with GlobalData.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    /// <summary>
    /// Back presses are handled by the scene UI, and its result is returned as is.
    /// </summary>
    public override bool OnBackButton()
    {
        return m_FASceneUi.OnBackBtn();
    }
    #endregion MonoBehaviourExtend : override
}
