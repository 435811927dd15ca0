/*
 * Runs the team management scene. On Start it finds the LevelManager and NetManager objects,
 * registers itself as the network interface and global game manager, builds the scene UI and tells
 * the server which scene is showing. Each server exchange has two halves. A public REQ_/R_ method
 * writes a packet between SerializeStart and SerializeEnd. The reply then comes back through
 * OnReceiveServerMessage, which switches on the protocol type and calls the matching Receive/A_
 * handler. That handler reads fields in the server's fixed order, updates the shared card, item,
 * mission and personal data on LEVEL_MANAGER, and reports back to m_SceneUI. Tutorial mode in
 * TutoManager changes which card manager gets the net manager and how the back button behaves.
 */
using UnityEngine;
using System.Collections.Generic;
using DRABETRO;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Set in Start from the scene object named LevelManager and left null if that object is not
    /// found. Destroy uses it to detach the card manager's net manager and then clears it.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER = null;
    /// <summary>
    /// Set in Start from the NetManager object. Its Write stream builds outgoing packets. Its Read
    /// stream is consumed field by field by the receive handlers, so every handler's read order
    /// must match the server's layout.
    /// </summary>
    private s_NetManager NETMANAGER = null;
    /// <summary>
    /// Overwritten in Start by a freshly constructed TeamManagementSceneUI, so any instance
    /// assigned in the inspector is replaced.
    /// </summary>
    public TeamManagementSceneUI m_SceneUI = null;

    /// <summary>
    /// Fetched from the table manager near the end of Start, only after scene UI initialization
    /// succeeds, and released in Destroy.
    /// </summary>
    private BItemTBL m_ItemTbl = null;

    /// <summary>
    /// Fallback scene object given to TutoManager when InitSceneGameObject returns false for the
    /// Anchor object.
    /// </summary>
    public GameObject m_TutorialRoot = null;
    /// <summary>
    /// Reports tutorial completion. The active tutorial type maps to a distinct single-bit value:
    /// ATTACK 1, DEFENCE 2, ENTRY 4, TRADE 8, TRAIN 16, RECRUIT 32. Any other type leaves Cardstate
    /// at 0, and 0 is what gets sent. The loading UI shown here stays up until the reply arrives.
    /// </summary>
    public void _REQ_TUTORIAL()
    {
        GameUI.ActiveLoadingUI(true);
        short Cardstate = 0;
        switch (Singlton<TutoManager>.I.GetTutoType())
        {
            case eTutoType.ATTACK: Cardstate = 1; break;
            case eTutoType.DEFENCE: Cardstate = 2; break;
            case eTutoType.ENTRY: Cardstate = 4; break;
            case eTutoType.TRADE: Cardstate = 8; break;
            case eTutoType.TRAIN: Cardstate = 16; break;
            case eTutoType.RECRUIT: Cardstate = 32; break;
        }

        // The value is written as a short, matching the ReadInt16 the reply handler uses for the
        // reward that comes back.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TUTORIAL_COMPLETE);
        NETMANAGER.Write.Serialize(Cardstate);
        NETMANAGER.Write.SerializeEnd();
    }
    /// <summary>
    /// Reads the error byte and the reward short before branching, so both fields are consumed
    /// whatever the outcome. On error 0 the reward goes to TutoManager. Any other value opens an Ok
    /// popup whose callback runs the same path as the reward button.
    /// </summary>
    private void OnReceiveServer_REQ_TUTORIAL()
    {
        byte error = NETMANAGER.Read.ReadByte();
        short getReward = NETMANAGER.Read.ReadInt16();
        if(error == 0)
        {
            Singlton<TutoManager>.I.InitReward(getReward);
        }
        else
        {
            // OnTutoErrorBack is the popup's confirm callback, so dismissing the error still runs
            // the tutorial reward click.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220508), true, OnTutoErrorBack));

        }
        GameUI.ActiveLoadingUI(false);
    }

    /// <summary>
    /// The OnClick_ handlers below are UI entry points that forward directly to the TutoManager
    /// singleton.
    /// </summary>
    public void OnClick_Explain()
    {
        Singlton<TutoManager>.I.OnClick_Explain();
    }

    public void OnClick_StringFinish()
    {
        Singlton<TutoManager>.I.OnClick_StringFinish();
    }

    public void OnClick_Balloon()
    {
        Singlton<TutoManager>.I.OnClick_Balloon();
    }

    public void OnClick_Touch()
    {
        Singlton<TutoManager>.I.OnClick_Touch();
    }

    public void OnClick_Rward()
    {
        Singlton<TutoManager>.I.OnClick_Reward();
    }

    /// <summary>
    /// Popup callback. The GameObject argument is ignored; it simply runs the reward click path.
    /// </summary>
    public void OnTutoErrorBack(GameObject go)
    {
        OnClick_Rward();
    }

    /// <summary>
    /// Confirms leaving the tutorial from the back panel. It marks the tutorial ended before
    /// running the reward path, so TutoManager sees the end flag when the reward click runs.
    /// </summary>
    public void OnClick_BackOk()
    {
        Singlton<TutoManager>.I.SetTutoEnd(true);
        OnTutoErrorBack(null);
    }

    /// <summary>
    /// Hides the back confirmation panel that OnBackButton shows during the tutorial.
    /// </summary>
    public void OnClick_BackClose()
    {
        m_SceneUI.m_TutoBack.SetActive(false);
    }


    /// <summary>
    /// The joystick, UI event, report and motion callbacks required by the base class have no
    /// behaviour in this scene.
    /// </summary>
    public override void RJoystickOnPress( RJoyStick stick )
    {
    }

    public override void RJoyStickOnRelease( RJoyStick stick )
    {
    }

    public override void RJoyStickOnChange( RJoyStick stick )
    {
    }

    public override void OnUIEvent( GameObject go , POINTER_INFO pInfo )
    {
    }

    public override void OnReport( OBJECT_REPORT_TYPE reportType , GameObject go )
    {
    }

    public override void OnMotionComplete( GameObject go , PLAYER_MOTION_TYPE motion )
    {
    }

    public override void OnMotionComplete( GameObject go , PLAYER_MOTION2 motion )
    {
    }

    /// <summary>
    /// Connection events from INetwork are not acted on here.
    /// </summary>
    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    public override int GetClassType()
    {
        return 25;
    }

    /// <summary>
    /// Clears scene references and unregisters this object as the global game manager. The card
    /// manager's net manager is detached before LEVEL_MANAGER is nulled, so this relies on Start
    /// having set LEVEL_MANAGER.
    /// </summary>
    public override void Destroy()
    {
        m_SceneUI = null;

        GlobalData.SetGameManager(null);

        LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager( null );
        m_ItemTbl = null;

        NETMANAGER = null;
        LEVEL_MANAGER = null;
    }

    /// <summary>
    /// Closes open popups on entry. Awake calls it before the loading screen is created.
    /// </summary>
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    /// <summary>
    /// Runs before Start. It closes leftover popups and creates the loading screen that Start
    /// destroys as its last step when initialization succeeds.
    /// </summary>
    void Awake()
    {
        this.SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    /// <summary>
    /// The order matters. The managers are found and registered first. Then the net manager goes
    /// either to the tutorial's card manager or to the regular one. Then the scene notification is
    /// sent, which needs NETMANAGER. Only after that is the UI built. If UI initialization fails,
    /// the method logs and returns early: the item table is not loaded, the one-time popup is not
    /// checked and the loading screen is not removed.
    /// </summary>
    void Start()
    {
        GameObject LManager = GameObject.Find("LevelManager");
        if (LManager)
        {
            LEVEL_MANAGER = LManager.GetComponent<s_LevelManager>();
            // Clears the read flag on the stored league game data each time this scene starts.
            LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.m_Read = false;
        }

        GameObject Nmanager = GameObject.Find("NetManager");
        if (Nmanager)
        {
            NETMANAGER = Nmanager.GetComponent<s_NetManager>();
            // Registers this object so NetManager delivers replies to OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);
        if (Singlton<TutoManager>.I.GetActive())
        {
            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
            // When InitSceneGameObject returns false for the Anchor object, the inspector-assigned
            // m_TutorialRoot is used instead.
            if(!Singlton<TutoManager>.I.InitSceneGameObject(GameObject.Find("Anchor")))
            {
                Singlton<TutoManager>.I.SetSceneGameObject(m_TutorialRoot);
            }           
            Singlton<TutoManager>.I.NextScenario();
        }
        else
        {
            LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
        }

        // Sent before the scene UI exists; only NETMANAGER is needed for it.
        NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);

        m_SceneUI = new TeamManagementSceneUI();
        if (false == m_SceneUI.Initialize())
        {
            Debug.LogError("TeamManagementSceneManager Initialize Failed!! ");
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : TeamManagementSceneManager");
            return;
        }

        m_SceneUI.SetSceneManager(this);
        // Opens whatever page the level manager stored in m_TeamManagementJumpPage, so other
        // scenes can choose the landing page.
        m_SceneUI.ChangeScene(LEVEL_MANAGER.m_TeamManagementJumpPage, true);


        m_ItemTbl = (BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);

        // One-time lineup popups are suppressed while the tutorial runs.
        if (!Singlton<TutoManager>.I.GetActive())
        {
            Singlton<OneTimePopUpManager>.I.CheckOneTimePopUp(ONETIMETYPE.LINEUP);
        }

        GlobalData.BGM_NextTrackPlay();
        GameLoadingUI.DestoryGameLoadingUI();
        
    }

    /// <summary>
    /// Refuses to leave while IsEmptyStartingPlayerCard reports true: it shows a popup and returns
    /// false. Otherwise it pops this scene and returns true.
    /// </summary>
    public bool ExitScene()
    {
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220240), false, null));
            return false;
        }
        LEVEL_MANAGER.PopScene(false);
        return true;
    }

    /// <summary>
    /// In tutorial mode the back button never leaves the scene and always reports handled. If the
    /// reward panel is showing it claims the reward; otherwise it shows the back confirmation
    /// panel, which OnClick_BackOk or OnClick_BackClose then answers. Outside the tutorial the UI's
    /// home button handler decides the result.
    /// </summary>
    public override bool OnBackButton()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            if (m_SceneUI.m_TutoReward.activeSelf)
            {
                this.OnClick_Rward();
                return true;
            }
            m_SceneUI.m_TutoBack.SetActive(true);
            return true;

        }
        return m_SceneUI.OnHomeBtn();
    }

    /// <summary>
    /// The exit and progress buttons are reported as not handled in this scene.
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
    /// The loading UI is hidden before dispatch, so a handler only needs to manage popups and UI
    /// results. Each case hands the rest of the packet to its handler, which must read exactly the
    /// fields the server sent.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {

        GameUI.ActiveLoadingUI(false);

        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:                  { this.ReceiveUseItem();                }break;
            // The card manager parses this reply itself; the scene only refreshes the lineup
            // afterwards.
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_USEITEM:
                {
                    PLAYERCARD_SLOT_TYPE s_Eqip = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager._OnRecvPacket(pType);
                    m_SceneUI.LineUpUseItemResult();
                }
                break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_DELETE:            { this.ReceiveDeleteCard();             }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_UPDATE_SLOTINDEX:   { this.ReceiveUpdateSlotIndex();       }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_UPDATE_POSITION:    { this.ReceiveTeamCardUpdatePosition(); }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_EQUIPUPDATE:        { this.ReceiveEquipUpdate();            }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_ENCHANT:           { this.ReceiveEnchant();                }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRAINING:          { this.ReceiveGabageCard();             }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_RANKUP:            { A_TEAM_PLAYERCARD_RANKUP();           }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_OPTIMIZER:         { this.ReceiveTeamCardOptimizer();      }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRADE:             { this.ReceiveTeamCardTrade();          }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_TRADE_AGREEMENT:   { this.ReceiveTeamCardTradeSelect();    }break;
            case PROTOCAL_TYPE.A_TUTORIAL_COMPLETE:                 { this.OnReceiveServer_REQ_TUTORIAL();  }break;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_EQUIPUPDATE:        { A_TEAM_COACHCARD_EQUIPUPDATE();       }break;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_REUP:               { A_TEAM_COACHCARD_REUP();              }break;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_DELETE:             { A_TEAM_COACHCARD_DELETE();            }break;
            case PROTOCAL_TYPE.A_TEAM_COACHCARD_UPDATE_STAT:        { A_TEAM_COACHCARD_UPDATE_STAT();       }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_HIDDENSTAT:        { A_TEAM_PLAYERCARD_HIDDENSTAT();       }break;
            case PROTOCAL_TYPE.A_TEAMITEM_DELETE:                   { A_TEAMITEM_DELETE();                  }break;
            case PROTOCAL_TYPE.A_TEAMITEM_MIX:                      { A_TEAMITEM_MIX();                     }break;
            case PROTOCAL_TYPE.A_TEAMITEM_MIX_AGREEMENT:            { A_TEAMITEM_MIX_AGREEMENT();           }break;
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_LOCK:              { this.ReceivePlayerCardLock();         }break;

            // An unlisted protocol is only logged, and its payload is left unread.
            default: Debug.LogError("Unknown_protocol : " + pType); break;
        }
    }


    #region LINEUP SETTING ENCHANT

    /// <summary>
    /// Asks the server to swap an inventory card into a lineup slot. The lineup card's batting
    /// orders and defence positions, with and without DH, follow the two type/UID pairs. UIDs are
    /// sent as ints and orders and positions as bytes, in the same order ReceiveEquipUpdate reads
    /// them back.
    /// </summary>
    public void REQ_TEAMCARD_EQUIPUPDATE(byte btInvenCardType, PlayerCard InvenPlayerCard, byte btLineUpCardType, PlayerCard LineupPlayerCard)
    {
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_EQUIPUPDATE);
        NETMANAGER.Write.Serialize(btInvenCardType);//player invencard
        NETMANAGER.Write.Serialize((int)InvenPlayerCard.GetUniqueID());
        NETMANAGER.Write.Serialize(btLineUpCardType);//player lineup card
        NETMANAGER.Write.Serialize((int)LineupPlayerCard.GetUniqueID());
        NETMANAGER.Write.Serialize((byte)LineupPlayerCard.GetBattingOrder());
        NETMANAGER.Write.Serialize((byte)LineupPlayerCard.GetNDHBattingOrder());
        NETMANAGER.Write.Serialize((byte)LineupPlayerCard.GetDefensePosition());
        NETMANAGER.Write.Serialize((byte)LineupPlayerCard.GetNDHDefensePosition());
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The eight echoed request fields come before the result byte, so they are read even on
    /// failure. On success both cards are looked up by slot type and UID. The index out-parameters
    /// drive the swap: the batter lineup or the pitcher, chosen by the lineup slot type. Team rate
    /// is then recalculated and team decks refreshed. EntryChangeResult runs whether the swap
    /// succeeded or not.
    /// </summary>
    public void ReceiveEquipUpdate()
    {
        byte btInvenCardType = NETMANAGER.Read.ReadByte();
        int btInvenCardUID = NETMANAGER.Read.ReadInt32();
        byte btLineupCardType = NETMANAGER.Read.ReadByte();
        int btLineupCardUID = NETMANAGER.Read.ReadInt32();
        byte btChangeBatOder = NETMANAGER.Read.ReadByte();
        byte btChangeNDHBatOrder = NETMANAGER.Read.ReadByte();
        byte btChangeDefencePosition = NETMANAGER.Read.ReadByte();
        byte btChangeNDHDefencePosition = NETMANAGER.Read.ReadByte();

        byte _bResult = NETMANAGER.Read.ReadByte();
        if (_bResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            int iInvenCardIndex = -1;
            int iLineupCardIndex = -1;
            PlayerCard InveCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btInvenCardType, (uint)btInvenCardUID, out iInvenCardIndex);
            PlayerCard LineCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btLineupCardType, (uint)btLineupCardUID, out iLineupCardIndex);
            switch ((PLAYERCARD_SLOT_TYPE)btLineupCardType)
            {
                // Batter swaps also count toward the batting order mission; pitcher swaps do not.
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterLineUp(iLineupCardIndex, iInvenCardIndex); GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_BATTINGORDER, 1); break;
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcher(iLineupCardIndex, iInvenCardIndex); break;
            }

            // LineCard was looked up before the swap, so it refers to the card that held the
            // lineup slot. Its team deck bonus and record are reset.
            LineCard.ReSetTeamDeckAddStatus();
            LineCard.ClearRecord();
            //릴레이션 재계산
            LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager);
            //라인업 체인지가 성공하면 미션체크를 진행함
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_LINEUP, 1);
        }
        else
        {
            Debug.LogError("Network : A_TEAMCARD_EQUIPUPDATE Error : " + _bResult);
        }
        m_SceneUI.EntryChangeResult();
    }

    /// <summary>
    /// Returns without sending when either UID is negative. The DH flag is sent as 1 or 0. For each
    /// card, the defence position and NDH defence position come before the batting order and NDH
    /// batting order.
    /// </summary>
    public void REQ_TEAMCARD_UPDATE_SLOTINDEX(bool bDH_Lineup, PLAYERCARD_SLOT_TYPE UpdateCardType, PlayerCard UpdateCard1, PlayerCard UpdateCard2, bool bPosition = true)
    {
        if (UpdateCard1.GetUniqueID() < 0 || UpdateCard2.GetUniqueID() < 0) return;

        Debug.LogError("REQ_TEAMCARD_UPDATE_SLOTINDEX");
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_UPDATE_SLOTINDEX);
        //player card
        NETMANAGER.Write.Serialize((bDH_Lineup == true ? (byte)1 : (byte)0)/*dh*/);
        // bPosition is sent inverted: true sends 0 and false sends 1.
        NETMANAGER.Write.Serialize((bPosition == true ? (byte)0 : (byte)1)/*_bPositionChanged*/);
        NETMANAGER.Write.Serialize((byte)UpdateCardType);
        NETMANAGER.Write.Serialize((int)UpdateCard1.GetUniqueID());
        NETMANAGER.Write.Serialize((byte)UpdateCard1.GetDefensePosition());
        NETMANAGER.Write.Serialize((byte)UpdateCard1.GetNDHDefensePosition());
        NETMANAGER.Write.Serialize((byte)UpdateCard1.GetBattingOrder());
        NETMANAGER.Write.Serialize((byte)UpdateCard1.GetNDHBattingOrder());
        NETMANAGER.Write.Serialize((int)UpdateCard2.GetUniqueID());
        NETMANAGER.Write.Serialize((byte)UpdateCard2.GetDefensePosition());
        NETMANAGER.Write.Serialize((byte)UpdateCard2.GetNDHDefensePosition());
        NETMANAGER.Write.Serialize((byte)UpdateCard2.GetBattingOrder());
        NETMANAGER.Write.Serialize((byte)UpdateCard2.GetNDHBattingOrder());
        NETMANAGER.Write.SerializeEnd();
    }
    /// <summary>
    /// Thirteen fields are read before the result byte: equip type, team deck byte, slot type, then
    /// for each of the two cards a UID followed by batting order, NDH batting order, defence
    /// position and NDH defence position. On success the slot type chooses the batter or pitcher
    /// update, and a card that cannot be found is skipped. Results 1 and 2 are ignored, other
    /// failures are logged, and EntryChangeResult always runs.
    /// </summary>
    private void ReceiveUpdateSlotIndex()
    {
        byte btEquipType = NETMANAGER.Read.ReadByte();
        byte btEquipTeamDeck = NETMANAGER.Read.ReadByte();
        byte btUpdateType1 = NETMANAGER.Read.ReadByte();
        int btBattingCardUID = NETMANAGER.Read.ReadInt32();
        byte btBattingOrder = NETMANAGER.Read.ReadByte();
        byte bNDHBattingOrder = NETMANAGER.Read.ReadByte();
        byte btDefecncePosition = NETMANAGER.Read.ReadByte();
        byte bNDHDefencePosition = NETMANAGER.Read.ReadByte();
        int btDefencenCardUID = NETMANAGER.Read.ReadInt32();
        byte btChangeBatOder = NETMANAGER.Read.ReadByte();
        byte btChangeNDHBatOder = NETMANAGER.Read.ReadByte();
        byte btChangeDefecncePosition = NETMANAGER.Read.ReadByte();
        byte btChangeNDHDefencePosition = NETMANAGER.Read.ReadByte();

        byte _bResult = NETMANAGER.Read.ReadByte();
        if (_bResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            int iBattingCardIndex = -1;
            int iDefencenCardIndex = -1;
            PlayerCard BattingCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btUpdateType1, (uint)btBattingCardUID, out iBattingCardIndex);
            PlayerCard DefencenCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btUpdateType1, (uint)btDefencenCardUID, out iDefencenCardIndex);

            switch ((PLAYERCARD_SLOT_TYPE)btUpdateType1)
            {
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                    {

                        // Each card gets the positions and orders the server returned for it; the
                        // two cards are updated independently.
                        if (BattingCard != null)
                        {
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterAttackPosition(BattingCard, btDefecncePosition, bNDHDefencePosition, btBattingOrder, bNDHBattingOrder);
                        }
                        if (DefencenCard != null)
                        {
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterAttackPosition(DefencenCard, btChangeDefecncePosition, btChangeNDHDefencePosition, btChangeBatOder, btChangeNDHBatOder);
                        }
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_BATTINGORDER, 1);
                        break;
                    }
                case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                    {
                        if (BattingCard != null)
                        {
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(BattingCard, btDefecncePosition, bNDHDefencePosition, btBattingOrder, bNDHBattingOrder);
                        }
                        if (DefencenCard != null)
                        {
                            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(DefencenCard, btChangeDefecncePosition, btChangeNDHDefencePosition, btChangeBatOder, btChangeNDHBatOder);
                        }
                        if (btChangeDefecncePosition < 5)
                        {
                            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_SP, 1);
                        }
                        break;
                    }
            }
            // The lineup mission counts any successful slot update, batter or pitcher.
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_LINEUP, 1);
        }
        else if (_bResult == 1 || _bResult == 2)
        {
        }
        else
        {
            Debug.LogError("Network : A_TEAMCARD_UPDATE_SLOTINDEX Error : " + _bResult);
        }
        m_SceneUI.EntryChangeResult();
    }

    /// <summary>
    /// Returns early only when both UIDs are non-positive. The packet body is written only when
    /// both are positive; otherwise an error is logged. The card type byte comes from the first
    /// card and covers both cards.
    /// </summary>
    public void REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION( PlayerCard UpdateBatter, PlayerCard UpdatedBatter , int bDH )
    {
        if (UpdateBatter.GetUniqueID() <= 0 && UpdatedBatter.GetUniqueID() <= 0) return;
        byte btPlayerType = (byte)UpdateBatter.GetCardType();
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_UPDATE_POSITION);
        //player card
        NETMANAGER.Write.Serialize((byte)bDH);
        NETMANAGER.Write.Serialize(btPlayerType);
        if (UpdateBatter.GetUniqueID() > 0 && UpdatedBatter.GetUniqueID() > 0)
        {
            NETMANAGER.Write.Serialize((int)UpdateBatter.GetUniqueID());
            NETMANAGER.Write.Serialize((byte)UpdateBatter.GetDefensePosition());
            NETMANAGER.Write.Serialize((byte)UpdateBatter.GetNDHDefensePosition());
            NETMANAGER.Write.Serialize((int)UpdatedBatter.GetUniqueID());
            NETMANAGER.Write.Serialize((byte)UpdatedBatter.GetDefensePosition());
            NETMANAGER.Write.Serialize((byte)UpdatedBatter.GetNDHDefensePosition());
            NETMANAGER.Write.SerializeEnd();
        }
        else
        {
            Debug.LogError("ERROR : REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION() Invalid UniqueID");
        }
    }

    /// <summary>
    /// The result byte sits after the two cards' UID and position blocks and before two more
    /// position bytes, so all eleven fields are read before it is tested. On success each card's
    /// defence position is updated by UID. On failure an Ok popup opens.
    /// BatterDefencePositionResult runs either way.
    /// </summary>
    private void ReceiveTeamCardUpdatePosition()
    {
        GameUI.ActiveLoadingUI(false);
        byte btPlayerCardType = NETMANAGER.Read.ReadByte();
        byte btEquipType = NETMANAGER.Read.ReadByte();
        int btBattingCardUID = NETMANAGER.Read.ReadInt32();
        byte btDefencnePosition = NETMANAGER.Read.ReadByte();
        byte btNDHDefencePosition = NETMANAGER.Read.ReadByte();
        int btDefencenCardUID = NETMANAGER.Read.ReadInt32();
        byte btBDefencnePosition = NETMANAGER.Read.ReadByte();
        byte btNDHBDefencePosition = NETMANAGER.Read.ReadByte();
        byte _bResult = NETMANAGER.Read.ReadByte();
        byte btChangeDefecncePosition = NETMANAGER.Read.ReadByte();
        byte btChangeNDHDefencePosition = NETMANAGER.Read.ReadByte();

        if (_bResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterDefencePosition((uint)btBattingCardUID, btDefencnePosition, btChangeDefecncePosition, btNDHDefencePosition);
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterDefencePosition((uint)btDefencenCardUID, btBDefencnePosition, btChangeNDHDefencePosition, btNDHBDefencePosition);
        }
        else
        {
            Debug.LogError("Network : A_TEAMCARD_UPDATE_POSITION Error : " + _bResult);
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_1015105), false, null));
        }
        m_SceneUI.BatterDefencePositionResult();
    }
    /// <summary>
    /// Tells the server which team deck is currently applied. It is a notification: no loading UI
    /// is shown and no reply is handled here.
    /// </summary>
    public void NOTIFY_TEAMDECK_UPDATE()
    {
        int n_CurAppliedTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_TEAMDECK);
        NETMANAGER.Write.Serialize((int)n_CurAppliedTeamDeck);
        NETMANAGER.Write.SerializeEnd();
    }
    #endregion

    #region 경험치 획득
    /// <summary>
    /// The packet holds the target type and UID, then a material count byte followed by a type and
    /// UID for each material card. After that comes a count of boosters whose m_UseCount is above
    /// 0, followed by UID, a zero placeholder and use count for each of those boosters. Both
    /// booster passes skip zero use counts, so the count always matches the entries written. For
    /// example, use counts 2, 0, 1 give ItemCount 2 and two entries.
    /// </summary>
    public void REQ_TEAMCARD_UPDATEEXP_GABAGECARD(List<PlayerCard> gabageList, byte btDestCardType, int nDestCardUID, BoosterItem[] nBoosterItem)
    {
        GameUI.ActiveLoadingUI(true);
        //player card
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRAINING);
        NETMANAGER.Write.Serialize(btDestCardType);//목표
        NETMANAGER.Write.Serialize(nDestCardUID);
        // The count is cast to byte, so a list of 256 cards would be sent as 0.
        byte btGabageCnt = (byte)gabageList.Count;
        NETMANAGER.Write.Serialize(btGabageCnt);
        foreach (var _playerCard in gabageList)
        {
            byte playerType = (byte)_playerCard.GetCardType();
            int playerUID = (int)_playerCard.GetUniqueID();

            NETMANAGER.Write.Serialize(playerType);
            NETMANAGER.Write.Serialize(playerUID);
        }

        byte ItemCount = 0;
        int ItemUID = 0;
        ushort ItemUseCount = 0;
        for (int i = 0; i < nBoosterItem.Length; i++)
        {
            if (nBoosterItem[i].m_UseCount > 0)
                ItemCount++;
        }
        NETMANAGER.Write.Serialize(ItemCount);

        for (int i = 0; i < nBoosterItem.Length; i++)
        {
            if (nBoosterItem[i].m_UseCount > 0)
            {

                ItemUID = (int)nBoosterItem[i].m_InvenData.ItemUniqueID;
                // The use count is narrowed to ushort to match the reply's ReadUInt16.
                ItemUseCount = (ushort)nBoosterItem[i].m_UseCount;
                NETMANAGER.Write.Serialize(ItemUID);
                NETMANAGER.Write.Serialize(0 /*ItemType(프론트 사용 X), 서버용*/);
                NETMANAGER.Write.Serialize(ItemUseCount);
            }
        }



        NETMANAGER.Write.SerializeEnd();

    }

    /// <summary>
    /// The result byte comes first, and the remaining fields are present only on success. There it
    /// reads the target card, its new stat point and exp, the consumed material cards (each removed
    /// by type and UID) and the boosters (each decremented by its reported count). It then sets the
    /// target card's stat point and exp, shows the result, counts the mission and plays the
    /// training sound.
    /// </summary>
    private void ReceiveGabageCard()
    {
        byte result = NETMANAGER.Read.ReadByte();

        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            byte btTargetCardType = NETMANAGER.Read.ReadByte();
            int btTargetCardUID = NETMANAGER.Read.ReadInt32();
            byte curStatPoint = NETMANAGER.Read.ReadByte();
            float curExp = NETMANAGER.Read.ReadFloat();
            byte count = NETMANAGER.Read.ReadByte();
            for (int i = 0; i < count; i++)
            {
                byte g_bType = NETMANAGER.Read.ReadByte();
                int gUID = NETMANAGER.Read.ReadInt32();
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)g_bType, gUID);
            }
            byte BoosterCount = NETMANAGER.Read.ReadByte();//부스터 아이템사용후 최종 카운트
            for (int i = 0; i < BoosterCount; i++)
            {
                int ItemUID = NETMANAGER.Read.ReadInt32();
                int ItemTID = NETMANAGER.Read.ReadInt32();
                ushort ItemUseCount = NETMANAGER.Read.ReadUInt16();
                bool bDelete = false;
                LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)ItemUID, (short)ItemUseCount, out bDelete);
            }

            int iTName = -1;
            PlayerCard RankUpCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btTargetCardType, (uint)btTargetCardUID, out iTName);
            RankUpCard.SetCurrentStatPoint( curStatPoint );
            RankUpCard.SetCurrentExp( curExp );

            m_SceneUI.ExpResult(RankUpCard);
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_ENCHANT_EXPUP_PLAYERCARD, 1);
            
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_TRAINING_EXP);
        }
        else if (result == 1)
        {
            // Result 1 and any unlisted value offer a return to the logo scene. Results 2, 4 and 5
            // are ignored. Result 3 shows a plain Ok popup.
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1015104), BCommonStringTBL.GetStringG(StringTableKey.E_220377), true, onGoToLogoScene));
        }
        else if (result == 2 || result == 4 || result == 5)
        {
        }
        else if (result == 3)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_1015104), BCommonStringTBL.GetStringG(StringTableKey.E_220247), false, null));
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1015104), BCommonStringTBL.GetStringG(StringTableKey.E_220377), true, onGoToLogoScene));
        }
    }
    #endregion
    #region PLAYER LOCK
    /// <summary>
    /// btLock is the card's current lock state and is flipped before sending: 1 sends 0, and any
    /// other value sends 1. For example, an unlocked card with state 0 requests 1.
    /// </summary>
    public void R_TEAM_PLAYERCARD_LOCK( int CardUID , byte btLock )
    {
        GameUI.ActiveLoadingUI( true );
        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAM_PLAYERCARD_LOCK );
        NETMANAGER.Write.Serialize( CardUID );
        if( btLock == 1 )
            btLock = 0;
        else
            btLock = 1;
        NETMANAGER.Write.Serialize( btLock );
        NETMANAGER.Write.SerializeEnd();
    }
    /// <summary>
    /// The UID and new lock state are read only on success. Any other result leaves them unread and
    /// updates no UI; the loading UI was already hidden by the dispatcher.
    /// </summary>
    private void ReceivePlayerCardLock()
    {
        byte result = NETMANAGER.Read.ReadByte();
        
        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            int CardUID = NETMANAGER.Read.ReadInt32();
            byte btLock = NETMANAGER.Read.ReadByte();
            m_SceneUI.ReceiveLock(CardUID, btLock);
        }

    }

    #endregion

    #region RANKUP

    /// <summary>
    /// When UseTeamPoint is set, teamPoint is the player's entire current team point total;
    /// otherwise 0 is sent.
    /// </summary>
    public void R_TEAM_PLAYERCARD_RANKUP(byte nCardType1, int btCardUID1, byte nCardType2, int btCardUID2, bool UseTeamPoint)
    {
        GameUI.ActiveLoadingUI(true);
        int teamPoint = 0;
        if( UseTeamPoint )
            teamPoint = GlobalData.GetLevelManager().GetMyTeamPoint();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_RANKUP);
        NETMANAGER.Write.Serialize(nCardType1);//플레이어 타입(메인 실패 시 삭제 될 카드 정보)
        NETMANAGER.Write.Serialize(btCardUID1);
        NETMANAGER.Write.Serialize(nCardType2);//플레이어 타입(소모 되는 카드, 서버에서 결과 카드 타입도 함께 회신)
        NETMANAGER.Write.Serialize(btCardUID2);
        NETMANAGER.Write.Serialize(teamPoint);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The echoed card fields and the team points used are read before the result byte. On success
    /// the handler reads costs, a pass flag, the attempt count, an animation type, another int, the
    /// result template ID, league stamina, card type and ten stat bytes. It deducts money, cash and
    /// team point, removes the consumed card if its UID is positive, plays the effect, then either
    /// re-initialises the main card from the result template (pass) or only updates its attempt
    /// count (fail).
    /// </summary>
    public void A_TEAM_PLAYERCARD_RANKUP()
    {
        GameUI.ActiveLoadingUI(false);
        byte btMainCardType = NETMANAGER.Read.ReadByte();
        int nMainCardUID = NETMANAGER.Read.ReadInt32();
        byte nGarbageCardType = NETMANAGER.Read.ReadByte();
        int nGarbageCardUID = NETMANAGER.Read.ReadInt32();
        int nUseTeamPoint = NETMANAGER.Read.ReadInt32();
        byte result = NETMANAGER.Read.ReadByte();

        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            PlayerCard AddCard = null;//ranking up result card
            int useMoney = NETMANAGER.Read.ReadInt32();
            int useCash = NETMANAGER.Read.ReadInt32();
            // Any nonzero byte counts as a pass.
            bool isPassOrFail = NETMANAGER.Read.ReadByte() == 0 ? false : true;
            int curRankUpAttepmt = NETMANAGER.Read.ReadInt32();
            byte nIsFailOrSuccessType = NETMANAGER.Read.ReadByte();//for animation
            int unusedValue = NETMANAGER.Read.ReadInt32();
            int result_tid = NETMANAGER.Read.ReadInt32();
            byte resultLeagueStamina = NETMANAGER.Read.ReadByte();
            byte resultCardType = NETMANAGER.Read.ReadByte();
            int[] protocol_StatList = new int[10];
            for (int i = 0; i < 10; i++)
            {
                protocol_StatList[i] = NETMANAGER.Read.ReadByte();
            }

            //useMoney 을 뺴주는 부분
            GlobalData.GetLevelManager().UpdateGamePoint(-useMoney);
            GlobalData.GetLevelManager().UpdateGameCash(-useCash);

            GlobalData.GetLevelManager().UPdateGameTeamPoint(-nUseTeamPoint);
            
            GlobalUIManager.Instance.RefreshPointAndCash();

            if (nGarbageCardUID > 0)
            {
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)nGarbageCardType, nGarbageCardUID);
            }

            int mainIndex;
            PlayerCard MainCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btMainCardType, (uint)nMainCardUID, out mainIndex);
            // The lock state is captured before Init, because Init takes it as its last argument
            // and would otherwise not carry it over.
            byte card_lock_state = MainCard.GetPlayerCardLock();
            // On failure the template ID becomes -1 for the effect and result calls. Passed as
            // uint to UpgradeResult, -1 becomes 4294967295.
            if (!isPassOrFail) 
                result_tid = -1;
            m_SceneUI.PlayCardLeveUpEffect(nIsFailOrSuccessType, result_tid, MainCard, isPassOrFail);

            if (isPassOrFail)//upgrade 성공시에만 card update 처리
            {
                BPlayerCardTBL player_tbl = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                BPlayerCard PlayerInfo = null;


                // If the result template is missing from the player card table, the error is only
                // logged and the card keeps its old data.
                if (!player_tbl.FindFromTBL((uint)result_tid, out PlayerInfo))
                {
                    Debug.LogError("ERROR : TeamManagementSceneManager::ReceiveCardMixUp() not find player uid : " + result_tid);
                }
                else
                {
                    BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
                    baseInfo.initialize((uint)result_tid);
                    Singlton<CollectionInfomationManager>.I.SetNewCard(result_tid);
                    int teamdeck_id = -1;
                    AddCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btMainCardType, (uint)nMainCardUID, out teamdeck_id);
                    // Init keeps the card's UID, team, card type, batting orders and defence
                    // positions. It takes the new template ID, the table's player UID, the
                    // server's result card type and the strength, max exp and duplicate ID from
                    // baseInfo, and restores the lock state captured earlier.
                    AddCard.Init(AddCard.GetUniqueID(), (uint)result_tid, PlayerInfo.m_PlayerUID, AddCard.GetTeamID(), AddCard.GetCardType(), AddCard.GetBattingOrder(), AddCard.GetNDHBattingOrder(), AddCard.GetDefensePosition(), resultCardType, baseInfo.GetCommonStrength(), baseInfo.GetMaxExp(), baseInfo.GetDuplicateID(), AddCard.GetNDHDefensePosition(), card_lock_state);
                    AddCard.SetLeagueStamina(resultLeagueStamina);
                    AddCard.SetRankupAttemptsCount(curRankUpAttepmt);
                }
            }
            else
            {
                int teamdeck_id = -1;
                AddCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btMainCardType, (uint)nMainCardUID, out teamdeck_id);
                AddCard.SetRankupAttemptsCount(curRankUpAttepmt);
            }
            // UpgradeResult runs for both pass and fail, after the card data has been updated.
            m_SceneUI.UpgradeResult(nIsFailOrSuccessType, (uint)result_tid, MainCard, isPassOrFail);
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_MIXUP_PLAYERCARD, 1);
        }

        else if (result == 1)
        {
            // Results 1, 2 and 4 show Ok popups. Result 5 offers the single play menu. Result 3
            // and any unlisted value offer a return to the logo scene.
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220805), false, null));
        }
        else if (result == 2)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7000873), false, null));
        }
        else if (result == 3)
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220379), true, onGoToLogoScene));
        }
        else if( result == 4 )
        {
            GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( StringTableKey.E_220567 ) , BCommonStringTBL.GetStringG( StringTableKey.E_1095098 ) , false , null ) );
        }
        else if(result == 5)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_7000200), true, this.onGoToSinglePlayMenuScene));
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220379), true, onGoToLogoScene));
        }
    }
    #endregion
    /// <summary>
    /// Sends the current scene as a single byte. Start calls it once with the my-card scene.
    /// </summary>
    public void NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE currentScene)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)currentScene);
        NETMANAGER.Write.SerializeEnd();
    }


    // 인챈트
    #region ENCHANT
    public void REQ_TEAMCARD_ENCHANT(byte btDestCardType, int nDestCardUID, List<PLAYERCARD_ADD_STAT> _Stat, List<int> _value)
    {
        // Sends the target type and UID, then a count byte and one stat/value byte pair per entry.
        // _value must have at least as many entries as _Stat, and each value is truncated to a
        // byte, so 300 would be sent as 44.
        GameUI.ActiveLoadingUI(true);
        //player card
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_ENCHANT);
        NETMANAGER.Write.Serialize(btDestCardType);//목표
        NETMANAGER.Write.Serialize(nDestCardUID);
        byte ValueCount = (byte)_Stat.Count;

        NETMANAGER.Write.Serialize(ValueCount);
        for (int i = 0; i < _Stat.Count; i++)
        {
            NETMANAGER.Write.Serialize((byte)_Stat[i]);
            NETMANAGER.Write.Serialize((byte)_value[i]);
        }

        NETMANAGER.Write.SerializeEnd();
        
    }
    /// <summary>
    /// The result byte comes first. On success the handler reads the target, a one-byte cost
    /// deducted from the card's stat points, and a list of stat increases applied to the card. It
    /// then counts two missions, refreshes the global UI and shows the enchant result. Results 1 to
    /// 3 are ignored. Result 4 and any unlisted value show a popup and call EnchantResult with
    /// null.
    /// </summary>
    private void ReceiveEnchant()
    {
        byte result = NETMANAGER.Read.ReadByte();

        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            byte nTargetType = NETMANAGER.Read.ReadByte();
            int nTargetUID = NETMANAGER.Read.ReadInt32();
            // The cost is read as a single byte, so it ranges from 0 to 255.
            int nCost = NETMANAGER.Read.ReadByte();

            int iTName = -1;
            PlayerCard EnchantCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)nTargetType, (uint)nTargetUID, out iTName);
            EnchantCard.AddStatPoint(-nCost);
            byte nStatCnt = NETMANAGER.Read.ReadByte();
            for (int i = 0; i < nStatCnt; i++)
            {
                PLAYERCARD_ADD_STAT eStat = (PLAYERCARD_ADD_STAT)NETMANAGER.Read.ReadByte();
                int value = NETMANAGER.Read.ReadByte();
                EnchantCard.AddStatus(eStat, value);
            }

            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_ENCHANT_PLAYERCARD, 1);
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_PLAYERTRAINING, 1);
            GlobalUIManager.Instance.RefreshAll();
            if (EnchantCard == null)
            {
                Debug.LogError("EnchantCard NULL");
            }
            m_SceneUI.EnchantResult(EnchantCard);

            // When the scene UI's current scene value is 0, the lineup UI's OnEnter is run again
            // after the enchant.
            if( (int)m_SceneUI.GetCurrentScene() == 0 )
                m_SceneUI.m_LineUpUI.OnEnter();
        }
        else if (result == 1 || result == 2 || result == 3)
        {
        }
        else if (result == 4)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220248), false, null));
            m_SceneUI.EnchantResult(null);
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_1090501) + result, false, null));
            m_SceneUI.EnchantResult(null);
            Debug.LogError("Network : A_TEAMCARD_ENCHANT Error : " + result);
        }
    }
    #endregion
    //트레이드
    #region TRADE

    public void REQ_TEAMCARD_TRADE(List<PlayerCard> gabageList, int cash, int point, int league, int region,byte btReTrade)
    {
        // Checks locally that the player's point and cash cover the cost. If either falls short, a
        // popup opens and nothing is sent. League and region are truncated to bytes.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint < point
            || GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash < cash)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(StringTableKey.E_220805), false, null));
            return;
        }

        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE);
        NETMANAGER.Write.Serialize(btReTrade);
        //player card
        NETMANAGER.Write.Serialize(point);
        NETMANAGER.Write.Serialize(cash);
        NETMANAGER.Write.Serialize((byte)league);
        NETMANAGER.Write.Serialize((byte)region);
        // A re-trade sends a material count of 0 and ignores gabageList. Otherwise each card's
        // type and UID follow the count.
        if (0 < btReTrade)
        {
            NETMANAGER.Write.Serialize((byte)0);
        }
        else
        {
            NETMANAGER.Write.Serialize((byte)gabageList.Count);
       
            foreach (var _playerCard in gabageList)
            {
                byte playerType = (byte)_playerCard.GetCardType();
                int playerUID = (int)_playerCard.GetUniqueID();
                NETMANAGER.Write.Serialize(playerType);
                NETMANAGER.Write.Serialize(playerUID);
            }
        }

        NETMANAGER.Write.SerializeEnd();
        // The stored trade data is reset only after the packet is sent, and the re-trade flag is
        // kept there for the result screens.
        LEVEL_MANAGER.m_GameDataStorage.m_TradeData.Init();
        LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_btReTrade = btReTrade;
    }

    /// <summary>
    /// On success the handler deducts the point and cash spent, then reads four offered player IDs,
    /// two condition bytes and the list of consumed cards. It reads the whole consumed list before
    /// touching the card manager. Each consumed card's kind is then converted to a mix value and
    /// summed into btMixValue before the card is cleared; for example, mix values 3 and 5 give 8.
    /// The offers, sum and conditions fill m_TradeData, and the player selection popup opens.
    /// </summary>
    private void ReceiveTeamCardTrade()
    {
        GameUI.ActiveLoadingUI(false);
        byte result = NETMANAGER.Read.ReadByte();
        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {

            //포인트랑 캐쉬 량 받아서 갱신시켜줘야됨
            int nTradeUsePoint = NETMANAGER.Read.ReadInt32();
            int nTradeUseCash = NETMANAGER.Read.ReadInt32();
            GlobalData.GetLevelManager().UpdateGamePoint(-nTradeUsePoint);
            GlobalData.GetLevelManager().UpdateGameCash(-nTradeUseCash);
            GlobalUIManager.Instance.RefreshPointAndCash();
            //tradeList
            int[] tradePlayer = new int[4];
            for (int i = 0; i < tradePlayer.Length; i++)
            {
                tradePlayer[i] = NETMANAGER.Read.ReadInt32();
            }
            int tPAACondition = NETMANAGER.Read.ReadByte();
            int tSECondition = NETMANAGER.Read.ReadByte();

            //삭제될 카드넘
            int btMixValue = 0;
            byte deleteCardCount = NETMANAGER.Read.ReadByte();
            List<PLAYERCARD_SLOT_TYPE> m_equiTypeList = new List<PLAYERCARD_SLOT_TYPE>();
            List<int> m_equipUIDList = new List<int>();
            for (int i = 0; i < deleteCardCount; i++)
            {
                byte equiType = NETMANAGER.Read.ReadByte();
                m_equiTypeList.Add((PLAYERCARD_SLOT_TYPE)equiType);
                m_equipUIDList.Add(NETMANAGER.Read.ReadInt32());
            }

            for (int i = 0; i < deleteCardCount; i++)
            {
                int indexFind = -1;
                PlayerCard findCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(m_equiTypeList[i], (uint)m_equipUIDList[i], out indexFind);
                // The card is looked up before ClearCardotoUID runs, because its kind is needed
                // for the mix value.
                btMixValue += BGameCommonTBL.GetMixValue(findCard.GetKind());
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID(m_equiTypeList[i], m_equipUIDList[i]);
            }

            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_TRADE_PLAYERCARD, 1);
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_PLAYERTRADE, 1);

            //가챠 처리
            for (int i = 0; i < tradePlayer.Length; i++)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[i] = tradePlayer[i];
            }
            LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_nTradeValue = btMixValue;
            LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_PAACondition = tPAACondition;
            LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_SECondition = tSECondition;
            m_SceneUI.ShowTradeSelectPopup(EFFECT_TYPE.PLAYER);

        }
        else if (result == 1)
        {
            //유저 정보 확인해주세요
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220369), true, onGoToLogoScene));
        }
        else if (result == 2)
        {
            //잘못된 폐기
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(StringTableKey.E_220465), false, null));
        }
        else if (result == 3)
        {
            //클라이언트 오류  
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(StringTableKey.E_220805), false, null));
        }
        else if (result == 4)
        {
            //서버 정검
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220370), true, onGoToLogoScene));
        }
        else if (result == 5)
        {
            //트레이드 서비스 시간 외
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220371), true, onGoToLogoScene));
        }
        else if( result == 6 )
        {
            // Result 6 opens the same popup as result 1 and as any unlisted value.
            GamePopupUI.OpenPopup_OkCancel(
                new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(StringTableKey.E_1090501),
                                         BCommonStringTBL.GetStringG(StringTableKey.E_220369), 
                                         true , 
                                         onGoToLogoScene ) );
        }
        else if( result == 7 )
        {
            GamePopupUI.OpenPopup_OkCancel(
                new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( StringTableKey.E_1090501 ),
                    BCommonStringTBL.GetStringG( StringTableKey.E_7001557 ),
                    true ,
                    onGoToLogoScene ) );
        }
        else
        {
            //유저 정보 확인해주세요
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_220369), true, onGoToLogoScene));
        }
    }

    /// <summary>
    /// Sends the UID the player chose from the trade offers; the new card arrives in
    /// ReceiveTeamCardTradeSelect.
    /// </summary>
    public void REQ_TEAMCARD_TRADE_SELECT(int UID)
    {
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_TRADE_AGREEMENT);
        NETMANAGER.Write.Serialize(UID);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// On success the handler reads the new card's type, UID and template ID, then three bytes:
    /// home run ball count, league stamina and rank-up attempts. It resolves the player UID from
    /// the template, clears the trade data, creates the card and shows the mix result. Results 1 to
    /// 3 are ignored, and any other result shows a message with the code appended.
    /// </summary>
    private void ReceiveTeamCardTradeSelect()
    {
        byte result = NETMANAGER.Read.ReadByte();
        PlayerCard newPlayer = null;
        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {

            byte btCardType = NETMANAGER.Read.ReadByte();
            int btCardUID = NETMANAGER.Read.ReadInt32();
            int tid = NETMANAGER.Read.ReadInt32();

            {
                byte chanllengD_HomeRunBallCount = NETMANAGER.Read.ReadByte();
                byte resultLeagueStamina = NETMANAGER.Read.ReadByte();
                byte rankUpAttempts = NETMANAGER.Read.ReadByte();
                BPlayerCardTBL player_tbl = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                BPlayerCard info = null;
                uint uid = 0;
                // If the template is not found, info stays null and uid stays 0. The collection
                // check below also needs a non-null info.
                if (player_tbl.FindFromTBL((uint)tid, out info))
                {
                    uid = info.m_PlayerUID;
                }
                uint teamuid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                int[] Stat = new int[10];
                System.Array.Clear(Stat, 0, 10);
                int[] enchant = new int[3];
                System.Array.Clear(enchant, 0, 3);

                GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.Init();

                // new
                if (info != null && (int)info.m_Grade >= 2)
                    Singlton<CollectionInfomationManager>.I.SetNewCard(tid);
                // The card is created with zeroed stat and enchant arrays, zero stat point and
                // exp, and the team UID from the stored team data.
                newPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btCardType, btCardUID, tid, (0)/*Stat*/, 0, chanllengD_HomeRunBallCount, rankUpAttempts, 0f/*currExp*/, resultLeagueStamina, uid, (byte)teamuid, Stat, enchant, 0,0,0,0);
                m_SceneUI.MixResult();
            }

        }
        else if (result == 1 || result == 2 || result == 3)
        {

        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(StringTableKey.E_1090501) + result, false, null));
        }
    }





    #endregion
    //삭제
    public void REQ_TEAMCARD_DELETE(byte btDestCardType, int nDestCardUID)
    {
        // Requests deletion of one card by slot type and UID; ReceiveDeleteCard removes it
        // locally.
        GameUI.ActiveLoadingUI(true);
        //player card
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_DELETE);
        NETMANAGER.Write.Serialize(btDestCardType);//목표
        NETMANAGER.Write.Serialize(nDestCardUID);

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The echoed type and UID come before the result byte. On success the index from the lookup
    /// removes the card from the batter or pitcher inventory. For other slot types the card is not
    /// removed locally, but the result UI and popup still appear. Failures are only logged.
    /// </summary>
    private void ReceiveDeleteCard()
    {
        GameUI.ActiveLoadingUI(false);
        byte m_bType = NETMANAGER.Read.ReadByte();
        int nDestCardUID = NETMANAGER.Read.ReadInt32();
        byte result = NETMANAGER.Read.ReadByte();

        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            int iTName = -1;
            PlayerCard DeleteCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)m_bType, (uint)nDestCardUID, out iTName);
            switch ((PLAYERCARD_SLOT_TYPE)m_bType)
            {
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenBatter(iTName); break;
                case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER: LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenPitcher(iTName); break;
            }
            m_SceneUI.DeleteCardResult();
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_220331), false, null));
        }
        else
        {
            Debug.LogError("Network : A_TEAMCARD_DELETE Error : " + result);
        }
    }
    //인벤확장
    #region EXTEND INVEN
    public void REQ_TEAMITEM_USECARD(byte btDestCardType, int nDestCardUID, int nItemUID)
    {
        // Asks to use item nItemUID on a card. The A_TEAM_PLAYERCARD_USEITEM reply is parsed by
        // the card manager inside OnReceiveServerMessage.
        GameUI.ActiveLoadingUI(true);
        //player card
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_USEITEM);
        NETMANAGER.Write.Serialize(btDestCardType);//목표
        NETMANAGER.Write.Serialize(nDestCardUID);
        NETMANAGER.Write.Serialize(nItemUID);
        NETMANAGER.Write.SerializeEnd();
    }
    #endregion

    #region 
    /// <summary>
    /// Asks the server to arrange the batter lineup (1) or the other lineup (0) automatically.
    /// </summary>
    public void REQ_TEAMCARD_OPTIMIZER(bool bIsBatterLineup)
    {
        GameUI.ActiveLoadingUI(true);
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_PLAYERCARD_OPTIMIZER);
        NETMANAGER.Write.Serialize((bIsBatterLineup == true ? (byte)1 : (byte)0));
        NETMANAGER.Write.SerializeEnd();
    }


    /// <summary>
    /// On success the handler reads a flag and an entry count. Each entry holds a UID and four
    /// order/position bytes passed to UpdateOptimizer. Team rate and decks are then refreshed and
    /// the entry UI updated. Results 1 and 2 show the same popup, but only 1 is also logged. Any
    /// other result is only logged.
    /// </summary>
    public void ReceiveTeamCardOptimizer()
    {
        GameUI.ActiveLoadingUI(false);
        byte result = NETMANAGER.Read.ReadByte();

        if (result == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {


            byte isBatterLineup = NETMANAGER.Read.ReadByte();
            byte count = NETMANAGER.Read.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int uid = NETMANAGER.Read.ReadInt32();
                byte battingOrder = NETMANAGER.Read.ReadByte();
                byte NDHBattingOrder = NETMANAGER.Read.ReadByte();
                byte defencePos = NETMANAGER.Read.ReadByte();
                byte NDHdefencePos = NETMANAGER.Read.ReadByte();
                byte changedPos = NDHdefencePos;
                LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateOptimizer(uid, battingOrder, NDHBattingOrder, defencePos, NDHdefencePos, changedPos);
            }

            GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager);
            m_SceneUI.EntryChangeResult();
        }
        else if(result == 1)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_1015134), false, null));
            Debug.LogError("ERROR : A_TEAMCARD_OPTIMIZER DATA Error : " + result);
        }
        else if (result == 2)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_220567), BCommonStringTBL.GetStringG(StringTableKey.E_1015134), false, null));
        }
        else
        {
            Debug.LogError("ERROR : A_TEAMCARD_OPTIMIZER Return : " + result);
        }
        // Team rate is recalculated whatever the result.
        GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();

    }

    #endregion

    /// <summary>
    /// Sends only the item UID. The reply says which effect category applied and by how much.
    /// </summary>
    public void REQ_TEAMITEM_USEITEM(int nItemUID)
    {
        GameUI.ActiveLoadingUI( true );
        this.NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_USEITEM );
        this.NETMANAGER.Write.Serialize( nItemUID );
        this.NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// All five fields are read before the result byte is tested. On success the item is
    /// decremented. A batter or pitcher inventory extension then raises the stored slot count by
    /// the effect value and adds a slot in the card manager; other categories only decrement the
    /// item. Result 1 shows a specific popup, and any other failure shows the code and logs it.
    /// </summary>
    private void ReceiveUseItem()
    {
        byte _bResult = NETMANAGER.Read.ReadByte();
        int itemUID = NETMANAGER.Read.ReadInt32();
        int itemTID = NETMANAGER.Read.ReadInt32();
        byte bItemType = NETMANAGER.Read.ReadByte();
        byte bEffectValue = NETMANAGER.Read.ReadByte();

        if (_bResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
        {
            bool bDelete = false;
            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)itemUID, (short)itemTID, out bDelete);
            switch ((ItemInfo.E_EFFECT_CATEGORY)bItemType)
            {
                case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
                    LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount += bEffectValue;
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
                    m_SceneUI.InvenExtendResult();
                    break;
                case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
                    LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount += bEffectValue;
                    LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
                    m_SceneUI.InvenExtendResult();
                    break;
            }
        }
        else if(_bResult == 1)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_1015104), BCommonStringTBL.GetStringG(StringTableKey.E_1015111), false, null));
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(StringTableKey.E_1090501), BCommonStringTBL.GetStringG(StringTableKey.E_1090501) + _bResult, false, null));
            Debug.LogError("ERROR : TeamManagementSceneManager::ReceiveUseItem() error return : " + _bResult);
        }
    }

    /// <summary>
    /// Forwards every Unity GUI pass to the shared Utility drawer.
    /// </summary>
    private void OnGUI()
    {
        Utility.OnGUI();
    }

    /// <summary>
    /// Popup callbacks that push another scene; the GameObject argument is ignored.
    /// </summary>
    private void onGoToLogoScene(GameObject go)
    {
        LEVEL_MANAGER.PushScene(GameScene.LogoScene, false);
    }
    private void onGoToSinglePlayMenuScene(GameObject go)
    {
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
    }

    /// <summary>
    /// Result codes for the hidden stat reply, cast to byte when A_TEAM_PLAYERCARD_HIDDENSTAT
    /// compares them with the result byte.
    /// </summary>
    private enum A_TEAM_PLAYERCARD_HIDDENSTAT_RETURNTYPE
    {
        E_SUCCESS                = 0 ,        //답변 성공(재요청)
        E_NOT_EXISTS_CARD        = 1 ,        //선수카드 미존재
        E_NOT_EXISTS_ITEM        = 2 ,        //아이템 미존재
        E_INVALID_ITEM_TYPE      = 3 ,        //재료로 쓸 수 없는 아이템 타입
        E_INVALID_CARD_STATE     = 4 ,        //카드상태 이상
        E_DUPLICATE_PACKET       = 98 ,       //중복 패킷 거름
        E_MAINTENANCE            = 99 ,       //점검중
        E_ERROR                  = 100 ,       //애러
    }

    /// <summary>
    /// The AGREEMENT_ members reuse the values 1 to 3, so they equal E_NOT_EXISTS_ITEM,
    /// E_NOT_ENOUGH_INVEN and E_NOT_ENOUGH_MONEY. A_TEAMITEM_MIX_AGREEMENT compares only against
    /// the AGREEMENT_ names, while A_TEAMITEM_MIX uses literal numbers.
    /// </summary>
    private enum A_TEAMITEM_MIX_RETURNTYPE
    {
        E_SUCCESS                = 0 ,                //가챠 성공(서버에서 카드 지급)
        E_NOT_EXISTS_ITEM        = 1,                 //보유하지 않은 아이템
        E_NOT_ENOUGH_INVEN       = 2,                 //보유한 아이템 갯수 부족
        E_NOT_ENOUGH_MONEY       = 3,                 //포인트 부족
        E_ALREADY_MIX            = 4,                 //이미 조합 해봤을때(재조합권 없는데 한번 더하고싶을때)
        E_NOT_EXISTS_MIX         = 5,                 //조합식이 없다
        E_REMIX_OVER             = 6,                 //리트레이드 횟수 초과
        E_MAINTENANCE            = 99,                //점검중
        E_ERROR                  = 100,               //애러
        AGREEMENT_E_INVALID_MIX     = 1 , //잘못된 조합식(재요청 필요)
        AGREEMENT_E_INVALID_ITEM    = 2 , //요청 아이템 타입 오류(재요청 필요)
        AGREEMENT_E_NOT_ENOUGH_INVEN= 3 , //인벤 부족(재요청 필요)
    }
}
