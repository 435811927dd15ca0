/*
 * Two Unity UI pages manage staff cards through one CommanderInven that the parent page owns.
 * ApointPage shows a staff card and its bonuses and starts appoint, recharter, dismiss and delete
 * actions. ChangeStatPage has the user pick a target card, then a material card or a star fill,
 * and sends a stat-change request. Each page's SetActive takes the parent's inventory on its first
 * call, puts the inventory into its own mode and registers its own click handler, so inventory
 * clicks go to whichever page was activated last. Handlers update the selection fields, mark cards
 * SELECT or NORMAL in the inventory, then redraw the page from those fields.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Page that displays one staff card, either the one picked in the inventory or the equipped one,
/// and sends appointment requests through TeamManagementSceneManager.
/// </summary>
public class ApointPage : MonoBehaviour
{

    /// <summary>
    /// Card shown on the page. When it is null, UpdateAppintPage takes the equipped card if a staff
    /// is appointed, so this field can also hold the equipped card without an inventory click.
    /// </summary>
    private StaffCard m_Select4Appointment;			// 선택된 인벤토리 카드..
    public GameObject m_CardPosition;					// 선택한 카드 그룹
    /// <summary>
    /// Created once by UpdateAppintPage under the "CardPosition" child of m_ManagerDisplayGroup,
    /// then reused and re-filled for each card.
    /// </summary>
    private StaffCardDisplay m_CardDisplay;			// 선택카드..
    public UILabel eNoneManager;						// 감독이 없다 ..
    public UIButton m_AppointmentButton;				// 임명 버튼
    public UIButton m_DeleteButton;					// 삭제버튼
    public GameObject m_ManagerDisplayGroup;			// 카드정보 그룹
    public UILabel m_Career;							// $카드정보_선수스펙$	$능력치$
    public UILabel m_CarrerInfo;						// 타입수치
    public UILabel m_RechartCount;						// $카드정보_잔여경기수$
    public UILabel m_RechartCountInfo;					// 경기수
    /// <summary>
    /// Shown only when the remaining game count is exactly 0.
    /// </summary>
    public GameObject m_Warning;						// 추가주전경기날짜 사라짐 마크.
    public UILabel m_ManagerEffect;					// 감독 특수효과
    public UILabel m_EXPHack;							// 경험치 추가 효과..
    public UILabel m_EXPHackInfo;						// 경험치 % 값..
    public UILabel m_TeamPoint;						// 팀포인트 추가 효과
    public UILabel m_TeamAddStat;						// 스텟 추가 효과(팀명)..
    /// <summary>
    /// UpdateAppintPage indexes these by position in the card's stat list, so a card must not have
    /// more stat entries than these arrays have slots.
    /// </summary>
    public UILabel[] m_PlayerAddStat = new UILabel[10];		// 스테이터스명
    public UILabel[] m_PlayerAddStatInfo = new UILabel[10];	// 수치..

    /// <summary>
    /// Created lazily from a resource by OnclickRechartment or GetCommanderPopup, whichever runs
    /// first; both reuse the one instance parented under this page.
    /// </summary>
    private GameObject m_CommanderPopup;

    [HideInInspector]
    public CommanderInven m_CommanderInven;
    [HideInInspector]
    public TeamManagement_TeamManagerPage m_Parent;
    /// <summary>
    /// Makes InitializeAppointmentPage run only on the first activation.
    /// </summary>
    private bool Initialize = false;

    /// <summary>
    /// Player count per team number from my team's player cards. It is refreshed on Awake and on
    /// every activation, and read to build the "( n/25 )" suffix.
    /// </summary>
    private Dictionary<int, int> m_TeamCount;



    /// <summary>
    /// Fills the team counts before any activation, so UpdateAppintPage never finds the dictionary
    /// null.
    /// </summary>
    void Awake()
    {
        calPlayerCount();
    }

    /// <summary>
    /// Parent and inventory are captured only on the first call; later calls ignore nInputParent.
    /// Deactivating only clears the selection. Activating refreshes team counts, initializes once,
    /// then sets APPOINTMENT mode, refreshes the inventory and takes over its click delegate.
    /// </summary>
    public void SetActive(bool nActive, TeamManagement_TeamManagerPage nInputParent)
    {
        if (m_Parent == null)
        {
            m_Parent = nInputParent;
            m_CommanderInven = m_Parent.m_CommanderInven;
        }
        if (!nActive)
        {
            SelectCardClear();
        }
        else
        {
            calPlayerCount();
            if (!Initialize)
            {
                Initialize = true;
                InitializeAppointmentPage();
            }
            m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.APPOINTMENT);
            m_CommanderInven.RefreshInven();
            m_CommanderInven.InvenClickDelegate(OnInvenClickAppointment);


        }


    }

    void calPlayerCount()
    {
        m_TeamCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerTeamCount();
    }

    /// <summary>
    /// Clears the selection first, so the following UpdateAppintPage falls back to the equipped
    /// card.
    /// </summary>
    public void InitializeAppointmentPage()
    {
        SelectCardClear();

        m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.APPOINTMENT);
        m_CommanderInven.InvenClickDelegate(OnInvenClickAppointment);

        UpdateAppintPage();
    }

    /// <summary>
    /// bShow sets both buttons, and the delete label turns white or gray with it. The appointment
    /// label has three cases. If the card has no games left and can be rechartered, the button is
    /// also enabled when the card is equipped. Otherwise, for the equipped card the button is
    /// forced on with a second label. Anything else gets the default label.
    /// </summary>
    void UpdateButtonState(bool bShow)
    {
        bool haveEqipCard = false;
        // This is a reference comparison, unlike the unique-ID comparisons elsewhere, so it holds
        // only when the selection is the same object the staff manager returns.
        if (m_Select4Appointment == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard())
        {
            haveEqipCard = true;
        }
        m_AppointmentButton.isEnabled = bShow;
        m_DeleteButton.isEnabled = bShow;

        UILabel textAppoitment = m_AppointmentButton.transform.FindChild("Label").GetComponent<UILabel>();
        UILabel textDelete = m_DeleteButton.transform.FindChild("Label").GetComponent<UILabel>();
        // Example: the equipped card with 0 games left and rechartable. UpdateAppintPage passes
        // false, but haveEqipCard keeps the button enabled, and it shows the first label.
        if (m_Select4Appointment != null && m_Select4Appointment.GetLimitNumberOfGames() <= 0 && m_Select4Appointment.CanIRecharterThisStaff())
        {
            m_AppointmentButton.isEnabled = bShow || haveEqipCard;
            textAppoitment.text = BCommonStringTBL.GetStringG(7000851);
        }
        else if (haveEqipCard)
        {
            m_AppointmentButton.isEnabled = haveEqipCard;
            textAppoitment.text = BCommonStringTBL.GetStringG(7001473);
        }
        else
        {
            textAppoitment.text = BCommonStringTBL.GetStringG(7000783);
        }


        if (bShow)
        {
            textDelete.color = Color.white;
        }
        else
        {
            textDelete.color = Color.gray;
        }
    }

    /// <summary>
    /// Returns false when the card has exactly 0 games and can be rechartered, or when its unique
    /// ID matches the equipped card; otherwise true. A false result sends OnclickAppointmentButton
    /// to the recharter or dismissal paths.
    /// </summary>
    private bool IsTryAppointment()
    {
        if (m_Select4Appointment.GetLimitNumberOfGames() == 0 && m_Select4Appointment.CanIRecharterThisStaff())
            return false;

        if (m_Select4Appointment.GetUniqueID() == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID())
            return false;

        return true;
    }

    /// <summary>
    /// With no selection and no appointed staff, it shows the no-manager label, hides the card
    /// group, disables the buttons and returns. Otherwise it shows the group, sets the buttons and
    /// fills every label from the staff card table row (by card ID) and the staff table row (by
    /// staff ID).
    /// </summary>
    public void UpdateAppintPage()
    {
        if (m_Select4Appointment == null)
        {
            if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.AmiAppointmentStaff())
            {
                m_Select4Appointment = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard();
                m_AppointmentButton.Text = BCommonStringTBL.GetStringG(7001473);
            }
            else
            {
                eNoneManager.gameObject.SetActive(true);
                m_ManagerDisplayGroup.SetActive(false);
                UpdateButtonState(false);
                return;
            }
        }

        eNoneManager.gameObject.SetActive(false);
        m_ManagerDisplayGroup.SetActive(true);

        // The equipped card gets false, so delete is disabled and appointment stays enabled only
        // through UpdateButtonState's equipped-card branch.
        if (m_Select4Appointment.GetUniqueID() == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID())
        {
            UpdateButtonState(false);
        }
        else
        {
            UpdateButtonState(true);
        }




        BStaffCardTBL stafcardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffTBL staffTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        BStaffCard rData = stafcardTBL.TryGetValue(m_Select4Appointment.GetCardID());
        BStaff reData = staffTBL.TryGetValue(m_Select4Appointment.GetStaffID());


        // The display is built once; later calls only reactivate it if it was hidden.
        if (m_CardDisplay == null)
        {
            GameObject cardPostion = this.m_ManagerDisplayGroup.transform.FindChild("CardPosition").gameObject;
            m_CardDisplay = ICreate.Create<StaffCardDisplay>(cardPostion, "UI/MLB/TeamManagement/StaffCard_L");
            m_CardDisplay.gameObject.SetActive(true);
        }
        else if (!m_CardDisplay.gameObject.activeSelf)
        {
            m_CardDisplay.gameObject.SetActive(true);
        }
        m_CardDisplay.SettingStaffCard(m_Select4Appointment);

        //$카드정보_선수스펙$		타입수치
        m_CarrerInfo.text = BCommonStringTBL.GetStringG(reData.m_CareerString);
        //$카드정보_잔여경기수$		경기수
        m_RechartCountInfo.text = string.Format(BCommonStringTBL.GetStringG(7000837), m_Select4Appointment.GetLimitNumberOfGames());

        // 추가주전경기가 0이되면 경고표시 .
        if (m_Select4Appointment.GetLimitNumberOfGames() == 0)
        {
            m_Warning.SetActive(true);
        }
        else
        {
            m_Warning.SetActive(false);
        }

        //경험치 추가 효과
        m_EXPHack.text = BCommonStringTBL.GetStringG(7000782) + " : " + string.Format("[ffab00]{0}", rData.GetKindExpHackString());

        // Team point bonus as a percent of the maximum. Example: m_TeamPoint 30 with a max of 200
        // gives 0.15, times 100 is 15, shown " +15%". A float ToString can print decimals, such as
        // 33.33333 for a third.
        float count = (float)BGameCommonTBL.GetTeamPointMax();
        float result = (((float)rData.m_TeamPoint) / count);
        result = result * 100;
        string temp = " +" + result.ToString() + "%";

        //팀포인트 추가 효과
        m_TeamPoint.text = BCommonStringTBL.GetStringG(7000781) + " : " + string.Format("[ffab00]{0}", temp);

        m_EXPHackInfo.text = string.Format(BCommonStringTBL.GetStringG(7001436), Utility.GetTeamName((int)reData.m_TeamNumber));

        //팀별스텟 추가
        string teamPlayer = Utility.GetTeamName((int)reData.m_TeamNumber) + " " + BCommonStringTBL.GetStringG(1060310);
        int value = 0;

        // The count suffix is added only when the team has an entry. Example: 7 players gives "(
        // 7/25 )"; a team with no entry shows no count.
        if (m_TeamCount.TryGetValue((int)reData.m_TeamNumber, out value))
        {
            teamPlayer += "( " + value + "/25 )";
        }

        m_TeamAddStat.text = teamPlayer;

        List<StaffCardStat> stateList = m_Select4Appointment.GetAddStatList();

        // All rows are hidden first, so rows left from a previous card with more stats do not stay
        // visible; then one row is shown per stat entry.
        for (int i = 0; i < m_PlayerAddStat.Length; i++)
        {
            m_PlayerAddStat[i].gameObject.SetActive(false);
            m_PlayerAddStatInfo[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < stateList.Count; i++)
        {
            m_PlayerAddStat[i].gameObject.SetActive(true);
            m_PlayerAddStat[i].text = stateList[i].m_Stat;
            m_PlayerAddStatInfo[i].gameObject.SetActive(true);
            m_PlayerAddStatInfo[i].text = string.Format("[ffab00]{0}", stateList[i].m_Value);
        }


    }

    /// <summary>
    /// Sets the shop category to PLAYER before pushing the shop scene.
    /// </summary>
    public void OnclickRecruitmentButton()
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PLAYER;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
    }

    //임명버튼
    public void OnclickAppointmentButton()
    {
        // Decision path. With no selection it does nothing. The equipped card goes to dismissal.
        // When IsTryAppointment is false it opens the recharter popup. Otherwise it sends an equip
        // request, or blocks it with a popup while a league match is playing and a staff is
        // already appointed.
        if (m_Select4Appointment == null)
        {
            return;
        }

        //현재 임명창에 코치카드가 있으면
        if (m_Select4Appointment.GetUniqueID() == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID())
        {
            OnclickDismissalStaff();
        }
        else
        {
            //리차트 시도중?
            if (IsTryAppointment())
            {
                //임명 시도 
                if (m_Select4Appointment != null)
                {
                    if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.AmiAppointmentStaff())
                    {
                        //리그 매치 중에는 감독 바꾸기 X.
                        if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
                        {
                            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002),
                                BCommonStringTBL.GetStringG(7001489), true));
                        }
                        else
                        {
                            // With a staff already appointed, the request carries 0 and the
                            // currently equipped card's UID, and the chosen card's UID is kept in
                            // m_DoneUID.
                            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID = (int)m_Select4Appointment.GetUniqueID();
                            TeamManagementSceneManager gameManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
                            gameManager.R_TEAM_COACHCARD_EQUIPUPDATE(0, (int)GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID());
                        }
                    }
                    else
                    {
                        // With no staff appointed, m_DoneUID is reset to 0 and the request carries
                        // 1 and the chosen card's UID.
                        GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID = 0;
                        TeamManagementSceneManager gameManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
                        gameManager.R_TEAM_COACHCARD_EQUIPUPDATE(1, (int)m_Select4Appointment.GetUniqueID());
                    }

                }
                else
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002),
                        BCommonStringTBL.GetStringG(7000200), true));
                }
            }
            //리차트 하면 안됨
            else
            {
                OnclickRechartment();
            }
        }



    }

    /// <summary>
    /// The card is passed to the popup in TRY_RECHARTER state before SelectCardClear nulls the
    /// field. The redraw that follows falls back to the equipped card.
    /// </summary>
    void OnclickRechartment()
    {
        if (m_Select4Appointment == null)
        {
            Debug.LogError("m_Select4Appointment NULL");
            return;
        }

        if (m_CommanderPopup == null)
        {
            m_CommanderPopup = GameObject.Instantiate(Resources.Load("UI/MLB/GlobalUI/CommanderPopup")) as GameObject;
            m_CommanderPopup.transform.parent = this.transform;
            m_CommanderPopup.transform.localScale = Vector3.one;
        }
        m_CommanderPopup.GetComponent<CommanderPopup>().Initialize(COMMANDERPOPUPSTATE.TRY_RECHARTER, m_Select4Appointment);
        SelectCardClear();
        UpdateAppintPage();
    }

    //삭제버튼
    public void OnclickDelete()
    {
        // The selection can be the equipped card that UpdateAppintPage adopted, so the delete
        // popup may receive the equipped card.
        if (m_Select4Appointment != null)
        {
            TeamManagementSceneManager teamGameManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
            teamGameManager.m_SceneUI.ShowCommanderCardDeletePopup(m_Select4Appointment);
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002), BCommonStringTBL.GetStringG(1060119), true));
        }
    }

    //감독카드 해고 버튼
    public void OnclickDismissalStaff()
    {
        //리그 매치 중에는 감독 바꾸기 X.
        if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002),
                BCommonStringTBL.GetStringG(7001489), true));
            return;
        }


        // The league-match check comes before the null check, so that popup appears even with
        // nothing selected. m_DoneUID is cleared before the dismissal popup opens.
        if (m_Select4Appointment != null)
        {
            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.m_DoneUID = 0;
            TeamManagementSceneManager teamGameManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
            teamGameManager.m_SceneUI.ShowCoachCardDismisalPopup(m_Select4Appointment);
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1002002), BCommonStringTBL.GetStringG(1060119), true));
        }
    }

    //-----------------------------------------------
    public void OnInvenClickAppointment(StaffCard nInputCard)
    {
        // Toggle logic. With no selection the card becomes selected. Clicking the same card
        // deselects it, and the redraw then shows the equipped card or the empty state. Clicking
        // another card returns the old one to NORMAL before marking the new one SELECT.
        if (m_Select4Appointment == null)
        {
            m_Select4Appointment = nInputCard;
            m_CommanderInven.SetState(m_Select4Appointment, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.APPOINTMENT);

        }
        else
        {
            if (m_Select4Appointment == nInputCard)
            {
                m_Select4Appointment = null;
                m_CommanderInven.SetState(nInputCard, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.APPOINTMENT);


            }
            else
            {
                m_CommanderInven.SetState(m_Select4Appointment, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.APPOINTMENT);
                m_Select4Appointment = nInputCard;
                m_CommanderInven.SetState(m_Select4Appointment, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.APPOINTMENT);


            }
        }
        UpdateAppintPage();
        updateInven();
    }

    /// <summary>
    /// Acts only when a card is selected. It resets that card's inventory state and re-applies
    /// APPOINTMENT mode with a refresh. It does not redraw the page, so callers that need a redraw
    /// call UpdateAppintPage afterward.
    /// </summary>
    public void SelectCardClear()
    {
        if (m_Select4Appointment != null)
        {
            m_CommanderInven.SetState(m_Select4Appointment, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.APPOINTMENT);
            m_Select4Appointment = null;
            m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.APPOINTMENT);
            m_CommanderInven.RefreshInven();
        }
    }

    /// <summary>
    /// Passes straight through to the inventory's own update.
    /// </summary>
    void updateInven()
    {
        m_CommanderInven.updateInven();
    }

    /// <summary>
    /// Uses the same lazy creation as OnclickRechartment, so both share one popup. Local scale is
    /// reset to one after reparenting.
    /// </summary>
    public GameObject GetCommanderPopup()
    {
        if (m_CommanderPopup == null)
        {
            m_CommanderPopup = GameObject.Instantiate(Resources.Load("UI/MLB/GlobalUI/CommanderPopup")) as GameObject;
            m_CommanderPopup.transform.parent = this.transform;
            m_CommanderPopup.transform.localScale = Vector3.one;
        }
        return m_CommanderPopup;
    }
}

/// <summary>
/// Stat-change page with three states. With no target, inventory clicks pick the target. The Try
/// button sets IsTryChangeEffect and switches the inventory to UPGRADEMAT, so clicks then pick a
/// material. Choosing a material or the star fill shows Start, which sends the request and resets
/// the page.
/// </summary>
public class ChangeStatPage : MonoBehaviour
{

    /// <summary>
    /// Card whose stats are changed; selected while IsTryChangeEffect is false.
    /// </summary>
    private StaffCard m_Select4ChangeStatTarget;			// 선택된 코치카드(대상)
    /// <summary>
    /// Card used as material. During a star fill it holds the target itself, so the page's
    /// "material present" branch still shows Start.
    /// </summary>
    private StaffCard m_Select4ChangeStatMat;				// 선택된 코치카드(기준)

    public GameObject m_TargetCardPosition;					// 효과바뀔카드 포지션
    private StaffCardDisplay m_TargetCardDisplay;				// 효과바뀔카드
    public GameObject m_MatCardPosition;					// 변경기준카드 포지션
    private StaffCardDisplay m_MatCardDisplay;				// 변경기준카드
    public GameObject m_MaterialGroup;						// 변경기준카드 그룹
    public GameObject m_FillButton;							// 채우기 버튼..
    public UILabel m_FillCost;                              // 비용 - 채우기 버튼
    public GameObject m_UnFillButton;						// 취소 버튼
    public GameObject m_TryButton;							// 능력재료 시도
    public GameObject m_StartButton;						// 변경하기
    public UILabel m_StarCost;                              // 비용 - 변경하기
    public UILabel m_GoldCost;                              // 비용 - 변경하기

    /// <summary>
    /// False means inventory clicks choose the target; true means they choose the material.
    /// </summary>
    private bool IsTryChangeEffect;							// 시도중인지
    /// <summary>
    /// True while the star fill replaces a material card. Material clicks are then ignored and
    /// Start charges the star cost.
    /// </summary>
    private bool IsFill2Star;								// (기준 카드대신) 별 채우는 중인지

    [HideInInspector]
    public CommanderInven m_CommanderInven;
    [HideInInspector]
    public TeamManagement_TeamManagerPage m_Parent;
    private bool Initialize = false;

    /// <summary>
    /// Same wiring as ApointPage.SetActive but in UPGRADE mode; it does not refresh any team
    /// counts.
    /// </summary>
    public void SetActive(bool nActive, TeamManagement_TeamManagerPage nInputParent)
    {
        if (m_Parent == null)
        {
            m_Parent = nInputParent;
            m_CommanderInven = m_Parent.m_CommanderInven;
        }
        if (nActive)
        {
            if (!Initialize)
            {
                Initialize = true;
                InitializeChageStatPage();
            }
            m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.UPGRADE);
            m_CommanderInven.RefreshInven();
            m_CommanderInven.InvenClickDelegate(OnInvenClickChangeEffect);
        }
        else
        {
            SelectCardClear();
        }
    }

    /// <summary>
    /// SelectCardClear runs before makeCard, which is why UpdateChageStatPage's no-target branch
    /// null-checks m_TargetCardDisplay. This method also resets the page after every Start.
    /// </summary>
    public void InitializeChageStatPage()
    {

        SelectCardClear();

        makeCard();

        m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.UPGRADE);
        m_CommanderInven.InvenClickDelegate(OnInvenClickChangeEffect);

        UpdateChageStatPage();
    }

    /// <summary>
    /// Builds the target and material displays from the same prefab. Each is placed at its anchor's
    /// world position, parented there, scaled to one and hidden. Existing displays are kept, so
    /// repeated initialization does not duplicate them.
    /// </summary>
    void makeCard()
    {
        if (m_TargetCardDisplay == null)
        {
            m_TargetCardDisplay = ((GameObject)Instantiate(Resources.Load("UI/MLB/TeamManagement/StaffCard_L"))).GetComponent<StaffCardDisplay>();
            m_TargetCardDisplay.m_RootObj.transform.position = m_TargetCardPosition.transform.position;
            m_TargetCardDisplay.m_RootObj.transform.parent = m_TargetCardPosition.transform;
            m_TargetCardDisplay.m_RootObj.transform.localScale = Vector3.one;
            m_TargetCardDisplay.gameObject.SetActive(false);
        }

        if (m_MatCardDisplay == null)
        {
            m_MatCardDisplay = ((GameObject)Instantiate(Resources.Load("UI/MLB/TeamManagement/StaffCard_L"))).GetComponent<StaffCardDisplay>();
            m_MatCardDisplay.m_RootObj.transform.position = m_MatCardPosition.transform.position;
            m_MatCardDisplay.m_RootObj.transform.parent = m_MatCardPosition.transform;
            m_MatCardDisplay.m_RootObj.transform.localScale = Vector3.one;
            m_MatCardDisplay.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// No target: the material group and Start are hidden, Try is shown but disabled, position slot
    /// 0 is used and the target display is hidden. Target but not trying: only Try is enabled.
    /// Trying: slot 1 and the material group are shown and Try is hidden, and the rest depends on
    /// whether a material is chosen.
    /// </summary>
    public void UpdateChageStatPage()
    {
        // (대상 or 기준)을 찍지 않을 경우
        if (m_Select4ChangeStatTarget == null)
        {
            m_MaterialGroup.SetActive(false);
            m_StartButton.SetActive(false);
            if (m_TryButton.activeSelf == false)
            {
                m_TryButton.SetActive(true);
            }

            if (m_TargetCardPosition.activeSelf == false)
            {
                m_TargetCardPosition.SetActive(true);
            }


            if (m_StartButton.activeSelf)
            {
                m_StartButton.gameObject.SetActive(false);
            }
            m_TryButton.GetComponent<UIButton>().isEnabled = false;
            m_TargetCardPosition.GetComponent<UIPosition>().SetChangePosition(0);
            if (m_TargetCardDisplay != null)
            {
                m_TargetCardDisplay.SetActive(false);
            }
            return;
        }

        m_TargetCardDisplay.SetActive(true);
        m_TargetCardDisplay.SettingStaffCard(m_Select4ChangeStatTarget);
        m_StartButton.SetActive(false);
        // 시도중일 경우
        if (IsTryChangeEffect)
        {
            m_TargetCardPosition.GetComponent<UIPosition>().SetChangePosition(1);
            if (m_StartButton.activeSelf)
            {
                m_StartButton.gameObject.SetActive(false);
            }
            m_MaterialGroup.SetActive(true);
            if (m_TryButton.activeSelf)
            {
                m_TryButton.gameObject.SetActive(false);
            }

            // (기준)을 찍지 않은 경우.
            if (m_Select4ChangeStatMat == null)
            {
                if (m_UnFillButton.activeSelf)
                {
                    m_UnFillButton.gameObject.SetActive(false);
                }

                if (m_MatCardDisplay.IsActive())
                {
                    m_MatCardDisplay.SetActive(false);
                }

                if (!m_FillButton.activeSelf)
                {
                    m_FillButton.gameObject.SetActive(true);
                }

                // Costs come from the target card's kind. The fill button shows the star price,
                // while the star total reads 0 until a fill is chosen.
                m_FillCost.text = Utility.GetCostString((int)BStaffCard_StatTBL.GetCostStar(m_Select4ChangeStatTarget.GetKind()));
                m_StarCost.text = Utility.GetCostString(0);
                m_GoldCost.text = Utility.GetCostString((int)BStaffCard_StatTBL.GetCostGold(m_Select4ChangeStatTarget.GetKind()));
            }
            // (기준)을 찍은 경우.
            else
            {
                m_MatCardDisplay.gameObject.SetActive(true);
                m_MatCardDisplay.SettingStaffCard(m_Select4ChangeStatMat);


                if (!m_UnFillButton.activeSelf)
                {
                    m_UnFillButton.gameObject.SetActive(true);
                }

                if (!m_FillButton.activeSelf)
                {
                    m_FillButton.gameObject.SetActive(false);
                }

                // A real material card keeps the labels from the no-material state, star 0 plus
                // the gold cost. A fill replaces them with the star and gold costs.
                if (IsFill2Star)
                {
                    m_StarCost.text = Utility.GetCostString((int)BStaffCard_StatTBL.GetCostStar(m_Select4ChangeStatTarget.GetKind()));
                    m_GoldCost.text = Utility.GetCostString((int)BStaffCard_StatTBL.GetCostGold(m_Select4ChangeStatTarget.GetKind()));
                }

                m_StartButton.SetActive(true);
            }
        }
        // 시도를 하지 않은 경우.
        else
        {
            if (m_TryButton.activeSelf)
            {
                m_TryButton.gameObject.SetActive(true);
            }
            // Try becomes clickable only once a target exists and material picking has not
            // started.
            m_TryButton.GetComponent<UIButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Putting the target into the material slot makes the material-present branch show Start
    /// without any material card being selected in the inventory.
    /// </summary>
    public void OnclickFillButton()
    {
        IsFill2Star = true;

        m_FillButton.SetActive(false);
        m_Select4ChangeStatMat = m_Select4ChangeStatTarget;


        UpdateChageStatPage();
    }

    // 취소하기
    public void OnclickUnFillButton()
    {
        // Only a real material card was marked SELECT in the inventory. In the fill case the slot
        // holds the target, and resetting it would unmark the target.
        if (IsFill2Star == false)
        {
            m_CommanderInven.SetState(m_Select4ChangeStatMat, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADE);

        }

        m_FillButton.SetActive(true);
        IsFill2Star = false;
        m_Select4ChangeStatMat = null;
        UpdateChageStatPage();
    }

    // 변경하기
    public void OnClickStartButton()
    {
        // 바꿀 시도 카드가 현재 장착중인 카드라면..
        if (m_Select4ChangeStatTarget.GetUniqueID() == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID())
        {
            // An equipped target resets the page without sending a request.
            InitializeChageStatPage();
            return;
        }

        // Star funds are checked only for a fill, and gold is checked on both paths. A failed
        // check returns without resetting, so the selections stay in place.
        if (IsFill2Star)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash((int)BStaffCard_StatTBL.GetCostStar(m_Select4ChangeStatTarget.GetKind())) == false)
            {
                return;
            }
        }

        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold((int)BStaffCard_StatTBL.GetCostGold(m_Select4ChangeStatTarget.GetKind())) == false)
        {
            return;
        }

        // The request is sent only in TeamManagementScene. A fill sends (targetUID, -1, gold,
        // star) and a material sends (targetUID, matUID, gold, 0). The page resets afterward in
        // either scene.
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
        {
            TeamManagementSceneManager gameManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
            if (IsFill2Star)
            {
                gameManager.R_TEAM_COACHCARD_UPDATE_STAT((int)m_Select4ChangeStatTarget.GetUniqueID(), -1,
                    (int)BStaffCard_StatTBL.GetCostGold(m_Select4ChangeStatTarget.GetKind()), (int)BStaffCard_StatTBL.GetCostStar(m_Select4ChangeStatTarget.GetKind()));
            }
            else
            {
                gameManager.R_TEAM_COACHCARD_UPDATE_STAT((int)m_Select4ChangeStatTarget.GetUniqueID(), (int)m_Select4ChangeStatMat.GetUniqueID(),
                    (int)BStaffCard_StatTBL.GetCostGold(m_Select4ChangeStatTarget.GetKind()), 0);
            }
        }

        InitializeChageStatPage();
    }

    /// <summary>
    /// Keeps the target, switches the inventory to UPGRADEMAT mode and redraws into the trying
    /// state.
    /// </summary>
    public void OnclickTryButton()
    {
        IsTryChangeEffect = true;

        m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.UPGRADEMAT);
        m_CommanderInven.RefreshInven();

        UpdateChageStatPage();
    }

    /// <summary>
    /// Disabled cards and the equipped card are ignored. Outside trying, clicks toggle the target
    /// like the appointment page. While trying, the handler needs a target, rejects the target
    /// itself, ignores clicks during a fill and toggles the material in UPGRADEMAT mode.
    /// </summary>
    public void OnInvenClickChangeEffect(StaffCard nInputCard)
    {
        if (m_CommanderInven.IsThisState(nInputCard, INVENCARDSTATE.DISABLE))
            return;

        //감독카드 차단
        if (nInputCard.GetUniqueID() == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID())
            return;

        //감독/ 코치 목록 인벤의 카드 클릭 --> 대상, 기준 창에 들어감.
        if (IsTryChangeEffect == false)
        {
            //감독 목록 인벤의 카드 클릭
            if (m_Select4ChangeStatTarget == null)
            {
                m_Select4ChangeStatTarget = nInputCard;
                m_CommanderInven.SetState(m_Select4ChangeStatTarget, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.UPGRADE);
                m_TargetCardDisplay.SettingStaffCard(m_Select4ChangeStatTarget);
            }
            else
            {
                if (m_Select4ChangeStatTarget == nInputCard)
                {
                    m_Select4ChangeStatTarget = null;
                    m_CommanderInven.SetState(nInputCard, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADE);
                    m_TargetCardDisplay.SetActive(false);
                }
                else
                {
                    if (m_CommanderInven.IsThisState(nInputCard, INVENCARDSTATE.DISABLE))
                        return;

                    m_CommanderInven.SetState(m_Select4ChangeStatTarget, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADE);
                    m_Select4ChangeStatTarget = nInputCard;
                    m_CommanderInven.SetState(m_Select4ChangeStatTarget, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.UPGRADE);
                    m_TargetCardDisplay.SettingStaffCard(m_Select4ChangeStatTarget);
                }
            }
        }
        else//시도중 상태
        {
            // The handler returns here without redrawing, so only the material display is hidden.
            if (m_Select4ChangeStatTarget == null)
            {
                Debug.LogError("대상카드가 없음");
                m_MatCardDisplay.SetActive(false);
                return;
            }

            if (nInputCard.GetUniqueID() == m_Select4ChangeStatTarget.GetUniqueID())
            {
                Debug.LogError("같은 카드");
                return;
            }

            // 스타피스로 대체했을 경우..
            if (IsFill2Star)
                return;

            if (m_CommanderInven.IsThisState(nInputCard, INVENCARDSTATE.DISABLE))
                return;

            if (m_Select4ChangeStatMat == null)
            {
                m_Select4ChangeStatMat = nInputCard;
                m_CommanderInven.SetState(m_Select4ChangeStatMat, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.UPGRADEMAT, true);
                m_MatCardDisplay.SettingStaffCard(m_Select4ChangeStatMat);
            }
            else
            {
                if (m_Select4ChangeStatMat == nInputCard)
                {
                    m_Select4ChangeStatMat = null;
                    m_CommanderInven.SetState(nInputCard, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADEMAT, true);
                    m_MatCardDisplay.SetActive(false);
                }
                else
                {
                    m_CommanderInven.SetState(m_Select4ChangeStatMat, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADEMAT, true);
                    m_Select4ChangeStatMat = nInputCard;
                    m_CommanderInven.SetState(m_Select4ChangeStatMat, INVENCARDSTATE.SELECT, SELECTCARDFUNCTION.UPGRADEMAT, true);
                    m_MatCardDisplay.SettingStaffCard(m_Select4ChangeStatMat);
                }
            }
        }
        UpdateChageStatPage();
    }

    /// <summary>
    /// Both cards go back to NORMAL under UPGRADE mode, including a material that was marked under
    /// UPGRADEMAT. Both flags are cleared and the page is redrawn in the no-target state. Unlike
    /// ApointPage, this always redraws and refreshes.
    /// </summary>
    public void SelectCardClear()
    {
        if (m_Select4ChangeStatTarget != null)
        {
            m_CommanderInven.SetState(m_Select4ChangeStatTarget, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADE);
            m_Select4ChangeStatTarget = null;
        }

        if (m_Select4ChangeStatMat != null)
        {
            m_CommanderInven.SetState(m_Select4ChangeStatMat, INVENCARDSTATE.NORMAL, SELECTCARDFUNCTION.UPGRADE);
            m_Select4ChangeStatMat = null;
        }

        IsTryChangeEffect = false;
        IsFill2Star = false;

        UpdateChageStatPage();


        m_CommanderInven.SettingPageFuntion(SELECTCARDFUNCTION.UPGRADE);
        m_CommanderInven.RefreshInven();

    }

    /// <summary>
    /// Runs the card through the click handler. With no target and not trying it becomes the
    /// target; if it already is the target, it is deselected.
    /// </summary>
    public void ResultChageStat(StaffCard nStaffCard)
    {
        OnInvenClickChangeEffect(nStaffCard);
    }
    /// <summary>
    /// True exactly when Start is visible, meaning trying with a material card or a fill chosen.
    /// </summary>
    public bool IsMixup()
    {
        return m_StartButton.activeSelf;
    }
}

/// <summary>
/// Inventory card entry that carries a StaffCard in mCard.
/// </summary>
public class CommanderInvenCard : InvenCard
{
    public StaffCard mCard;
}
