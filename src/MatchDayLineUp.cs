/*
 * Shows a read-only match-day lineup popup for either the player's team or an opponent, with a
 * pitcher tab and a batter tab that has DH and non-DH views. Awake looks up every scene object by
 * name and pre-builds a fixed pool of 11 pitcher and 15 batter card displays. The tab methods
 * later bind those displays to position slots instead of creating new ones. OnEnter fills the
 * header, shows or hides the commander card and opens on the pitcher tab, while OnBatter switches
 * to the DH view. Each Set method picks its card source from IsMyTeam and the simulation's game-on
 * and home-ground flags, so IsMyTeam must be set (OnEnter does it) before they run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MatchDayLineUp : MonoBehaviour
{
    #region MemberVariables
    private GameObject m_PitcherGroup;
    private GameObject m_BatterGroup;

    /// <summary>
    /// Eleven pitcher slots and fifteen batter slots, filled by name lookup in Awake; the counts
    /// match the card pools built there and the slot indices used by the Set methods.
    /// </summary>
    private GameObject[] m_PitcherPos = new GameObject[11];
    private GameObject[] m_BatterPos  = new GameObject[15];
    /// <summary>
    /// Background sprites of the first five pitcher slots; SetLineupPopupPitcher resets all of them
    /// and then may mark the one at nOrder.
    /// </summary>
    private UISprite[]  m_StartPitcherSprite = new UISprite[5];

    /// <summary>
    /// Fifteen batter and eleven pitcher PlayerCard objects are created in Awake; afterwards only
    /// ClearLineUp touches them.
    /// </summary>
    private PlayerCard[] m_EquipBatterCardList = null;
    private PlayerCard[] m_EquipPitcherCardList = null;

    /// <summary>
    /// Reused display pools: entry i displays card i of whichever source list a Set method reads,
    /// and is attached to a slot through LineUpPlayerBtn.Set.
    /// </summary>
    private List<PlayerCardDisPlay_s> m_PitcherListCard = new List<PlayerCardDisPlay_s>();
    private List<PlayerCardDisPlay_s> m_BatterListCard  = new List<PlayerCardDisPlay_s>();

    private UIToggle Pitcher_Btn;
    private UIToggle DH_Btn;
    private UIToggle DHOut_Btn;

    private UILabel LineupTeamName;
    private UILabel LineupRank;
    private UILabel LineupPoint;
    private UISprite Logo;

    private GameObject EmptyLabel;
    private GameObject CommanderPosition;

    private StaffCardDisplay_s m_CommanderDisplay;
    /// <summary>
    /// Chooses between own-team sources (live simulation or equipped cards) and the opponent lineup
    /// held by MatchDayManager; OnEnter sets it.
    /// </summary>
    public bool IsMyTeam;


    /// <summary>
    /// Hidden by OnEnter while the popup is open and shown again by OnExit; nothing here assigns
    /// them, so they must be set from outside.
    /// </summary>
    public GameObject BottomGroup;
    public GameObject MainPanel;
    #endregion

    #region MonoBehaviourMethod

    /// <summary>
    /// The order of lookups matters: m_PitcherPos must be filled before the loop that reads a child
    /// sprite from its first five entries. GameObject.Find only returns active objects, so every
    /// named object has to be active when Awake runs.
    /// </summary>
    public void Awake()
    {
        m_PitcherGroup  = GameObject.Find("PitcherGroup");
        m_BatterGroup   = GameObject.Find("BatterGroup");

        Pitcher_Btn = GameObject.Find("Pitcher_Btn").GetComponent<UIToggle>();
        DHOut_Btn   = GameObject.Find("DHOUT_Btn").GetComponent<UIToggle>();
        DH_Btn      = GameObject.Find("DH_Btn").GetComponent<UIToggle>();

        LineupTeamName = GameObject.Find("LineupTeamName").GetComponent<UILabel>();
        LineupRank     = GameObject.Find("LineupRank").GetComponent<UILabel>();
        LineupPoint    = GameObject.Find("LineupPoint").GetComponent<UILabel>();
        Logo           = GameObject.Find("LineupLogo").GetComponent<UISprite>();

        EmptyLabel      = GameObject.Find("EmptyLabel");
        CommanderPosition = GameObject.Find("CommanderPosition");

        for (int  i = 0; i < 11; i++)
        {
            // Slot names are 1-based: index 0 looks up PitchercardPos1 and index 10 looks up
            // PitchercardPos11.
            m_PitcherPos[i] = GameObject.Find("PitchercardPos" + (i + 1).ToString());
        }

        for (int i = 0; i < m_StartPitcherSprite.Length; i++)
        {
            // The start-pitcher marker is the sprite on a child named BattercardPosBG inside each
            // of the first five pitcher slots.
            m_StartPitcherSprite[i] = m_PitcherPos[i].transform.FindChild("BattercardPosBG").GetComponent<UISprite>();
        }
        
        for (int i = 0; i < 15; i++)
        {
            m_BatterPos[i] = GameObject.Find("BattercardPos" + (i + 1).ToString());
        }
        
        // One prefab feeds both pools; each instance is initialized once here and kept inactive
        // until a tab displays it.
        GameObject PlayerCardDisplayResource = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s")as GameObject;
        
        for (int i = 0; i < 11; i++)
        {
            GameObject Newobj = UnityEngine.Object.Instantiate(PlayerCardDisplayResource)as GameObject;
            Newobj.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_PitcherListCard.Add(Newobj.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_PitcherListCard.Count; i++)
        {
            m_PitcherListCard[i].transform.gameObject.SetActive(false);
        }
        for (int i = 0; i < 15; i++)
        {
            GameObject Newobj = UnityEngine.Object.Instantiate(PlayerCardDisplayResource)as GameObject;
            Newobj.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_BatterListCard.Add(Newobj.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_BatterListCard.Count; i++)
        {
            m_BatterListCard[i].transform.gameObject.SetActive(false);
        }

        // Every array entry gets its own PlayerCard, so ClearLineUp can call Clear on each element
        // without null checks.
        int nCount;
        nCount = 15;
        m_EquipBatterCardList = new PlayerCard[nCount];

        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i] = new PlayerCard();
        }

        nCount = 11;
        m_EquipPitcherCardList = new PlayerCard[nCount];

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i] = new PlayerCard();
        }
    }
    #endregion

    #region CallbackMethod
    /// <summary>
    /// Reverses OnEnter: hides this popup and shows the bottom bar and main panel again.
    /// </summary>
    public void OnExit()
    {
        gameObject.SetActive(false);
        BottomGroup.SetActive(true);
        MainPanel.SetActive(true);
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Shows the popup for one team; rank and point are printed as plain integers and teamindex
    /// picks the 32x32 logo. A staff card id of 0 means no commander: the empty label is shown and
    /// the commander card hidden. Ends on the pitcher tab, so the pitcher toggle is set to match.
    /// </summary>
    public void OnEnter(bool Myteam,string name,int rank,int point,byte teamindex, int nInputStaffCardID)
    {
        BottomGroup.SetActive(false);
        gameObject.SetActive(true);
        MainPanel.SetActive(false);
        Pitcher_Btn.value = true;

        IsMyTeam = Myteam;
        LineupTeamName.text = name;
        LineupRank.text = rank.ToString();
        LineupPoint.text = point.ToString();
        Logo.spriteName = TeamIDTBL.GetIcon(teamindex,TEAM_ICON.SIZE_32x32);

        // The commander card is created under CommanderPosition on the first call only and then
        // reused, with later calls just toggling its visibility.
        if (m_CommanderDisplay == null)
        {
            m_CommanderDisplay = ICreate.Create<StaffCardDisplay_s>(CommanderPosition,"UI/MLB/TeamManagement/StaffCard_s");
            m_CommanderDisplay.Initialize();
        }

        if (nInputStaffCardID == 0)
        {
            EmptyLabel.SetActive(true);
            m_CommanderDisplay.gameObject.SetActive(false);
        }
        else
        {
            EmptyLabel.SetActive(false);
            m_CommanderDisplay.gameObject.SetActive(true);
            m_CommanderDisplay.SettingStaffCard((uint)nInputStaffCardID);
        }

        OnPitcher();
    }

    /// <summary>
    /// Hides the batter group and both DH toggles, since the DH choice only affects batters, then
    /// rebuilds the pitcher slots.
    /// </summary>
    public void OnPitcher()
    {
        m_PitcherGroup.SetActive(true);
        m_BatterGroup.SetActive(false);
        DHOut_Btn.gameObject.SetActive(false);
        DH_Btn.gameObject.SetActive(false);
        SetLineupPopupPitcher();
    }

    /// <summary>
    /// Sets the DH toggle and then calls OnDH directly, so opening the batter tab draws the DH
    /// view.
    /// </summary>
    public void OnBatter()
    {
        m_PitcherGroup.SetActive(false);
        m_BatterGroup.SetActive(true);
        DHOut_Btn.gameObject.SetActive(true);
        DH_Btn.gameObject.SetActive(true);
        DH_Btn.value = true;
        OnDH();
    }

    public void OnDH()
    {
        SetLineupPopupBatter(BATTER_TYPE.DH);
    }

    public void OnWithOutDH()
    {
        SetLineupPopupBatter(BATTER_TYPE.NONEDH);
    }

    /// <summary>
    /// Fills the eleven pitcher slots. For the own team during a live simulation, it reads the
    /// simulated team (index 1 at home, 0 away) and mixes in dummy cards from MatchDayManager,
    /// placing equipped cards at slot nOrder and after the dummies. Otherwise it shows the equipped
    /// pitchers of the own team or the opponent in list order.
    /// </summary>
    public void SetLineupPopupPitcher()
    {
        PlayerCard[] EquipCardList = null;

        // Clears any marker left by a previous call before a new one may be set.
        for (int i = 0; i < m_StartPitcherSprite.Length; i++)
        {
            m_StartPitcherSprite[i].spriteName = "board_position_normal";
        }
        

        if (IsMyTeam)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn)
            {
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsMyHomeGround)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[1].GetLineupPitcherList(out EquipCardList);
                }
                else
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[0].GetLineupPitcherList(out EquipCardList);
                }

                int ncount = 11;

				//투수 선발-중간-마무리-롱릴리프-8회마무리
                List<BPlayerCardBaseInfo> m_DummyList = new List<BPlayerCardBaseInfo>();

				for (int i = 0; i < Singlton<MatchDayManager>.I.nDummyCard.Length; i++)
				{
					BPlayerCardBaseInfo realCard = new BPlayerCardBaseInfo();
					realCard.initialize((uint)Singlton<MatchDayManager>.I.nDummyCard[i]);
					m_DummyList.Add(realCard);
				}

				int nDummyIndex = 0;
				int nEquipIndex = 0;

				// Example with nOrder 2 and four dummy ids: slots 0, 1, 3 and 4 take dummy cards 0
				// to 3, slot 2 takes equipped card 0, and slots 5 to 10 take equipped cards 1 to
				// 6. The dummy and equipped indices advance separately, so each source is read in
				// order.
				for (int i = 0; i < ncount; i++)
				{
					m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i], -1);

					if (i <= m_DummyList.Count)
					{
                        if (i == Singlton<MatchDayManager>.I.nOrder)
                        {
                            m_PitcherListCard[i].DisplayPlayerCard(EquipCardList[nEquipIndex],false,true,true);
                            nEquipIndex++;
                        }
                        else
                        {
                            // Each dummy card is drawn with the training point stored at the same
                            // index as its dummy id.
                            m_PitcherListCard[i].DisplayPlayerCard(m_DummyList[nDummyIndex], Singlton<MatchDayManager>.I.nDummyCardTraningPoint[nDummyIndex]);
                            nDummyIndex++;
                        }
					}
					else
					{
						m_PitcherListCard[i].DisplayPlayerCard(EquipCardList[nEquipIndex],false,true,true);
                        nEquipIndex++;
					}
				}

                // Marks the slot holding the player's own card; nOrder indexes the five-entry
                // sprite array, so it has to lie between 0 and 4.
                m_StartPitcherSprite[Singlton<MatchDayManager>.I.nOrder].spriteName = "com_icon13_other";
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out EquipCardList);

                // A null list leaves the slots as the previous display left them.
                if (EquipCardList != null)
                {
                    // The slot count follows the list length, which has to be at most eleven to
                    // fit the slot and pool arrays.
                    for (int i = 0; i < EquipCardList.Length; i++)
                    {
                        m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i],-1);
                        m_PitcherListCard[i].DisplayPlayerCard(EquipCardList[i],false,true,true);
                    }
                }
            }
        }
        else
        {
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.GetEquipPitcherCardList(out EquipCardList);

            if (EquipCardList != null)
            {
                for (int i = 0; i < EquipCardList.Length; i++)
                {
                    m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i],-1);
                    m_PitcherListCard[i].DisplayPlayerCard(EquipCardList[i],false,true,true);
                }
            }
        }
    }

    /// <summary>
    /// Places the first nine cards of the source list on field slots by defense position and the
    /// rest on bench slots from index 9 onward. The source is chosen as on the pitcher tab, with
    /// eType passed through so the list follows the DH rule.
    /// </summary>
    public void SetLineupPopupBatter(BATTER_TYPE eType)
    {
        PlayerCard[] EquipCardList = null;

        if (IsMyTeam)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn)
            {
                if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsMyHomeGround)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[1].GetLineupRealBatterList(out EquipCardList, eType);
                }
                else
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_Team[0].GetLineupRealBatterList(out EquipCardList, eType);
                }
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out EquipCardList, eType);
            }
        }
        else
        {
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.GetEquipBatterCardList(out EquipCardList, eType);
        }

        // Slot 0 is used only with DH and the last slot only without it, so each mode shows
        // fourteen batter slots.
        if (eType == BATTER_TYPE.DH)
        {
            m_BatterPos[0].SetActive(true);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(false);
        }
        else
        {
            m_BatterPos[0].SetActive(false);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(true);
        }

        // Hides every pooled batter card first, so entries skipped below (null or card id 0) stay
        // hidden.
        for (int i = 0; i < m_BatterListCard.Count; i++)
        {
            m_BatterListCard[i].transform.gameObject.SetActive(false);
        }

        if (EquipCardList != null)
        {
            for (int i = 0; i < 9; i++)
            {
                if (EquipCardList[i] == null) continue;
                if (EquipCardList[i].GetCardID() == 0) continue;

                // Without DH, the card's non-DH defense position is used instead.
                int DefenPosition = EquipCardList[i].GetDefensePosition();

                if (eType != BATTER_TYPE.DH)
                {
                    DefenPosition = EquipCardList[i].GetNDHDefensePosition();
                }

                // Position 1 and negative values are logged and get no slot. A position p above 1
                // goes to slot p - 1, for example 2 to slot 1 and 9 to slot 8, while position 0
                // goes to slot 0, which only the DH mode shows.
                if (DefenPosition == 1 || DefenPosition < 0)
                {
                    Debug.LogError("ERROR " + EquipCardList[i].GetCardID().ToString());
                }
                else if (DefenPosition != 0)
                {
                    m_BatterPos[DefenPosition - 1].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
                    m_BatterListCard[i].DisplayPlayerCard(EquipCardList[i],false,true,true);
                }
                else
                {
                    m_BatterPos[DefenPosition].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
                    m_BatterListCard[i].DisplayPlayerCard(EquipCardList[i],false,true,true);
                }
            }

            // Bench range: DH reads entries 9 to 13 and non-DH reads 9 to 14, matching the last
            // slot being hidden in DH mode. Bench cards use different display flags from field
            // cards.
            int end;
            if (eType == BATTER_TYPE.NONEDH) end = 15;
            else end = 14;

            for (int i = 9; i < end; i++)
            {
                if (EquipCardList[i] == null) continue;
                if (EquipCardList[i].GetCardID() == 0) continue;
                
                m_BatterListCard[i].DisplayPlayerCard(EquipCardList[i],true,false,false);
                m_BatterPos[i].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i], -1);
            }
        }
    }
    #endregion

    /// <summary>
    /// Resets the contents of each pre-built equip card; the arrays themselves stay allocated.
    /// </summary>
    private void ClearLineUp()
    {
        if (m_EquipBatterCardList != null)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                m_EquipBatterCardList[i].Clear();
            }
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                m_EquipPitcherCardList[i].Clear();
            }
        }
    }

    /// <summary>
    /// Switches to the team management scene through the level manager.
    /// </summary>
    public void OnclickTeamManager()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
    }
}
