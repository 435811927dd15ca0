/*
 * Runs a four-slot card reveal popup for either a player trade or a coach trade, chosen by
 * m_EffectType. PlayEffect takes an array of card UIDs and fills a slot for each nonzero one with
 * a card display, team logo and team name. It also works out the re-trade cost and shows the
 * default buttons. Each OnLogo handler reveals one slot, and when no counted logo is left
 * CalcLogoOpenCount switches to the re-trade and select buttons. Card clicks go through
 * SelectCard. SelectBtn sends the chosen card and shows it in the END state. ReTradeBtn checks
 * currency, asks for confirmation and hands off to ReTradeOk, whose bReTrade flag makes the next
 * PlayEffect disable re-trading.
 */
using UnityEngine;

public class CardMixEffect : MonoBehaviour
{
	public UILabel m_Title;
	public GameObject m_EventGorup;
    public UISprite m_CostSprite;
    public UILabel ReTradeDesc;

    /// <summary>
    /// Picks the player or coach branch in nearly every method. Either PlayEffect overload sets it,
    /// and the logo, select and button methods read it.
    /// </summary>
    private EFFECT_TYPE m_EffectType;

    /// <summary>
    /// The slot arrays are all indexed 0 to 3 by slot. Awake and PlayEffect loop a fixed four
    /// times, so each inspector array needs four assigned entries.
    /// </summary>
    public Animation[] m_Effect = new Animation[4];
    public GameObject[] m_CriticalEffect = new GameObject[4];

    public GameObject[] m_Check = new GameObject[4];

    public GameObject[] m_CardPos = new GameObject[4];
    public Animation[] m_LogoEffect = new Animation[4];

    public UITexture[] m_Logo = new UITexture[4];
    public UILabel[] m_TeamName = new UILabel[4];

    /// <summary>
    /// Awake fills this from the child objects Group1 to Group4. Activating a group is what makes
    /// that slot visible.
    /// </summary>
    private GameObject[] m_Group = new GameObject[4];

    /// <summary>
    /// -1 means no card is chosen. PlayEffect resets it and SelectCard sets it; SelectBtn indexes
    /// the card lists with it.
    /// </summary>
    private int m_SelectCard = -1;

    private PlayerCardDisplay m_ResultPlayerCard = new PlayerCardDisplay();
    [HideInInspector]
    public PlayerCardDisplay[] m_PlayerCardList = new PlayerCardDisplay[4];

    private CoachCardDisplay m_ResultCoachCard = new CoachCardDisplay();
    [HideInInspector]
    public CoachCardDisplay[] m_CoachCardList = new CoachCardDisplay[4];

    private UIButton Allok;
    [HideInInspector]
    public UIButton ReTrade;
    [HideInInspector]
    public UIButton Ok;
    [HideInInspector]
    public UIButton Select;

    /// <summary>
    /// Counts the nonzero UIDs, including ones whose table lookup later fails. It drives the
    /// layout, the range CalcLogoOpenCount scans, the AllokBtn order and the count shown in the
    /// re-trade confirmation.
    /// </summary>
    int m_MaxLogoOpenCount = 0;

    /// <summary>
    /// Instantiates the resName prefab under the "Anchor" parent through ICreate and returns its
    /// CardMixEffect component.
    /// </summary>
    public static CardMixEffect CreateThis(string resName)
    {
        return ICreate.Create<CardMixEffect>("Anchor", resName);
    }

    // Use this for initialization
    public void Awake()
    {
        // Effects start hidden. Each card position then gets both a player and a coach display,
        // and PlayEffect turns on whichever set matches the effect type.
        for (int i = 0; i < 4; i++)
        {
            m_Effect[i].gameObject.SetActive(false);
            m_CriticalEffect[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 4; i++)
        {
            m_Group[i] = transform.Find("Group" + (i + 1).ToString()).gameObject;

            m_PlayerCardList[i] = ICreate.Create<PlayerCardDisplay>(m_CardPos[i], "UI/MLB/TeamManagement/PlayerCard_L");
            m_CoachCardList[i] = ICreate.Create<CoachCardDisplay>(m_CardPos[i], "UI/MLB/TeamManagement/CoachCard_L");
        }

        // The result cards sit under the popup root, outside the slot groups, so they stay visible
        // in the END state after every group is hidden.
        m_ResultPlayerCard = ICreate.Create<PlayerCardDisplay>(gameObject, "UI/MLB/TeamManagement/PlayerCard_L");
        m_ResultPlayerCard.SetActive(false);

        m_ResultCoachCard = ICreate.Create<CoachCardDisplay>(gameObject, "UI/MLB/TeamManagement/CoachCard_L");
        m_ResultCoachCard.SetActive(false);

        // Player and coach cards in the same slot share one handler, so either kind routes to the
        // same SelectCard index.
        m_PlayerCardList[0].clickdelegate = OnCardClick1;
        m_PlayerCardList[1].clickdelegate = OnCardClick2;
        m_PlayerCardList[2].clickdelegate = OnCardClick3;
        m_PlayerCardList[3].clickdelegate = OnCardClick4;

        m_CoachCardList[0].clickdelegate = OnCardClick1;
        m_CoachCardList[1].clickdelegate = OnCardClick2;
        m_CoachCardList[2].clickdelegate = OnCardClick3;
        m_CoachCardList[3].clickdelegate = OnCardClick4;

        // Buttons are found by child name, so renaming a child in the prefab breaks these lookups.
        Allok = transform.Find("AllOkButton").GetComponent<UIButton>();
        ReTrade = transform.Find("ReTradeButton").GetComponent<UIButton>();
        Ok = transform.Find("OkButton").GetComponent<UIButton>();
        Select = transform.Find("SelecButton").GetComponent<UIButton>();
    }

	public void Start () {

	}

    /// <summary>
    /// ReTradeOk sets this after sending a request, and the no-argument PlayEffect sets it from
    /// stored m_btReTrade. The array overload turns it into bReTradeHide and clears it.
    /// </summary>
    bool bReTrade = false;
    bool bReTradeHide = false;

    /// <summary>
    /// Cost of a re-trade. PlayEffect computes it and clamps it to at least 0, it is shown on the
    /// ReTrade button, and ReTradeBtn compares it with cash or points.
    /// </summary>
    int ReTryCash;
    /// <summary>
    /// Set when exactly one slot was revealed. OnLogo1 then also selects slot 0 and clears the
    /// flag.
    /// </summary>
    bool onlyOne = false;

    /// <summary>
    /// Only the non-tutorial player path assigns this, as an out value of GetReTradeValue. True
    /// means the cost is paid from m_nCash with the star icon; false means m_nPoint with the gold
    /// icon.
    /// </summary>
    bool IsRetryCostStar = false;

    /// <summary>
    /// Replays the effect from stored trade data. NONE keeps the current type, so a bare call
    /// reuses the last one. A stored m_btReTrade of 1 or more sets bReTrade before the overload
    /// below runs, so the re-trade button ends up disabled.
    /// </summary>
    public void PlayEffect(EFFECT_TYPE nInputType = EFFECT_TYPE.NONE)
    {
        if (nInputType != EFFECT_TYPE.NONE)
        {
            if (m_EffectType != nInputType)
            {
                m_EffectType = nInputType;
            }
        }

        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_btReTrade >= 1)
            {
                bReTrade = true;
            }
            else
            {
                bReTrade = false;
            }

            PlayEffect(GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_TradePlayer
                , GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_PAACondition
                , GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_SECondition);

            m_EventGorup.GetComponent<EventUI>().Set(EVENTUI_TYPE.PLAYER_TRADE_RETRY);
            ReTradeDesc.gameObject.SetActive(true);
        }
        else
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_btReTrade >= 1)
            {
                bReTrade = true;
            }
            else
            {
                bReTrade = false;
            }

            // Coach trades carry no PAA or SE counts, so both are passed as 0 with IsCoach true.
            PlayEffect(GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_TradePlayer,0,0,true);

            m_EventGorup.GetComponent<EventUI>().Set(EVENTUI_TYPE.COACH_TRADE_RETRY);
            ReTradeDesc.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// IsCoach alone decides the type. Selection, counts, groups, effects, check marks and both
    /// display sets are reset first, and then only the slots with a nonzero UID are filled.
    /// Example: UID {101, 205, 0, 0} gives m_MaxLogoOpenCount 2, slots 0 and 1 shown, and layout
    /// for 2.
    /// </summary>
    public void PlayEffect(int[] UID, int PAAcount, int SEcount, bool IsCoach = false)
    {
        if (IsCoach == true)
        {
            m_EffectType = EFFECT_TYPE.COACH;
        }
        else
        {
            m_EffectType = EFFECT_TYPE.PLAYER;
        }

        m_SelectCard = -1;
        m_MaxLogoOpenCount = 0;

        for (int i = 0; i < 4; i++)
        {
            m_Group[i].SetActive(false);
            m_Effect[i].gameObject.SetActive(false);
            // Each effect panel starts fully transparent as well as inactive.
            m_Effect[i].GetComponent<UIPanel>().alpha = 0;
            m_CriticalEffect[i].gameObject.SetActive(false);
            m_Check[i].SetActive(false);
        }

        // The bound is taken from the coach array but also indexes the player array, which works
        // because both hold four entries.
        for (int i = 0; i < m_CoachCardList.Length; i++)
        {
            m_CoachCardList[i].gameObject.SetActive(false);
            m_PlayerCardList[i].gameObject.SetActive(false);
        }

        int nOpenCount = 0;

        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            m_Title.text = BCommonStringTBL.GetStringG(1019348);
            ReTradeDesc.gameObject.SetActive(true);

            for (int i = 0; i < m_PlayerCardList.Length; i++)
            {
                m_PlayerCardList[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < UID.Length; i++)
            {
                if (UID[i] == 0)
                {
                    continue;
                }

                // The count goes up before the card lookup. A UID whose initialize fails still
                // counts but leaves its group hidden and its logo inactive.
                ++m_MaxLogoOpenCount;

                BPlayerCardBaseInfo DisplayInfo = new BPlayerCardBaseInfo();
                if (DisplayInfo.initialize(((uint)UID[i])) == false)
                {
                    Debug.LogError(string.Format("카드가없슴.. {0}", UID[i]));
                    continue;
                }

                m_Group[i].SetActive(true);

                m_PlayerCardList[i].DisplayPlayerCard(DisplayInfo, 0, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY);

                // For a PAA card, an icon or team name of "0" means no override, and the team
                // table entry for the card's team number is used instead.
                if (DisplayInfo.GetPAA() == true)
                {
                    if (DisplayInfo.GetPAAIcon() != "0")
                    {
                        m_Logo[i].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/PAA/" + DisplayInfo.GetPAAIcon()) as Texture;
                    }
                    else
                    {
                        m_Logo[i].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + TeamIDTBL.GetIconL((byte)DisplayInfo.GetTeamNo())) as Texture;
                    }


                    if (DisplayInfo.GetPAATeamName() != "0")
                    {
                        m_TeamName[i].text = DisplayInfo.GetPAATeamName();
                    }
                    else
                    {
                        m_TeamName[i].text = TeamIDTBL.GetFullName((byte)DisplayInfo.GetTeamNo());
                    }
                }
                else
                {
                    m_Logo[i].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + TeamIDTBL.GetIconL((byte)DisplayInfo.GetTeamNo())) as Texture;
                    m_TeamName[i].text = TeamIDTBL.GetFullName((byte)DisplayInfo.GetTeamNo());
                }
                // An active logo effect marks the slot as unopened. The OnLogo handlers and
                // CalcLogoOpenCount test exactly this.
                m_LogoEffect[i].gameObject.SetActive(true);
                ++nOpenCount;
            }

            m_EventGorup.GetComponent<EventUI>().Set(EVENTUI_TYPE.PLAYER_TRADE_RETRY);
        }
        else
        {
            m_Title.text = BCommonStringTBL.GetStringG(7001333);

            for (int i = 0; i < m_CoachCardList.Length; i++)
            {
                m_CoachCardList[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < UID.Length; i++)
            {
                if (UID[i] == 0)
                {
                    continue;
                }

                ++m_MaxLogoOpenCount;
                
                ItemInfo item = BItemTBL.GetItem((uint)UID[i]);
                // Each lookup is skipped when the previous one came back empty, so the null check
                // below covers a missing item, hidden stat or coach card entry.
                BHiddenStat DisplayStatInfo = item != null ? BHidden_StatTBL.GetHiddenStat((int)item.EffectValue) : null;
                BCoachCard DisplayInfo = DisplayStatInfo != null ? BHidden_CoachCardTBL.GetCoachCardInfo(DisplayStatInfo.CoachUID) : null;

                // All three lookups must succeed before the slot is shown; otherwise only an error
                // is logged.
                if (DisplayInfo != null && DisplayStatInfo != null && item != null)
                {
                    m_Group[i].SetActive(true);

                    m_CoachCardList[i].SettingCoachCard(UID[i]);

                    m_Logo[i].mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + TeamIDTBL.GetIconL((byte)DisplayInfo.TeamNumber)) as Texture;

                    m_TeamName[i].text = TeamIDTBL.GetFullName((byte)DisplayInfo.TeamNumber);
                    m_LogoEffect[i].gameObject.SetActive(true);
                    ++nOpenCount;
                }
                else
                {
                    Debug.LogError(string.Format("아이템 없음 {0}", UID[i]));
                }
            }

            m_EventGorup.GetComponent<EventUI>().Set(EVENTUI_TYPE.COACH_TRADE_RETRY);
            ReTradeDesc.gameObject.SetActive(false);
        }

        // Counts actual reveals, unlike m_MaxLogoOpenCount, so a failed lookup among two UIDs can
        // still arm auto-selection.
        if(nOpenCount == 1)
        {
            onlyOne = true;
        }

        // Layout follows the nonzero UID count, not the number of cards actually shown.
        TransCardGroup(m_MaxLogoOpenCount);

        gameObject.SetActive(true);

        SetBtnType(BTNTYPE.DEFAULT);

        // In the tutorial the cost is fixed at 10 and IsRetryCostStar keeps its previous value.
        if(Singlton<TutoManager>.I.GetActive())
        {
            ReTryCash = 10;
        }
        else
        {
            if (m_EffectType == EFFECT_TYPE.PLAYER)
            {
                // Base cost comes from the stored trade value and the PAA and SE counts, minus the
                // VIP discount for the player's VIP grade. Example: base 100 with discount 20
                // gives 80, and a discount of 120 clamps to 0 below.
                ReTryCash = BRuleMixTBL.GetReTradeValue(GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_nTradeValue, PAAcount, SEcount, out IsRetryCostStar);
                VipInfo VipData = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_TEAM_DISCOUNT_RETRADE);
                ReTryCash -= VipData.value[GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade];
                if (IsRetryCostStar)
                {
                    m_CostSprite.spriteName = "com_icon02star";
                }
                else
                {
                    m_CostSprite.spriteName = "com_icon01gold";
                }
            }
            else
            {
                // A coach trade value of 0 is replaced by 3 and written back into storage before
                // the cost lookup.
                if(GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_nTradeValue == 0)
                {
                    GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_nTradeValue = 3;
                }

                ReTryCash = BHidden_RuleMixTBL.GetCoachReTradeeCost((uint)GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_nTradeValue);
            }
        }

        if (ReTryCash < 0)
        {
            ReTryCash = 0;
        }

        // Thousands-separated with no decimals. For example, 12500 shows as "12,500" and 0 as "0".
        ReTrade.Text = string.Format("{0:#,##0}", ReTryCash);

        // Only the call that finds bReTrade set hides re-trading, and clearing it here keeps the
        // following call unaffected.
        if (bReTrade)
        {
            bReTrade = false;
            bReTradeHide = true;
        }
        else
        {
            bReTradeHide = false;
        }

        // Select stays disabled until a card is clicked, so SelectBtn never runs with m_SelectCard
        // at -1 from this popup.
        Select.isEnabled = false;
    }

    void OnCardClick1()
    {
        SelectCard(0);
    }

    void OnCardClick2()
    {
        SelectCard(1);
    }

    void OnCardClick3()
    {
        SelectCard(2);
    }

    void OnCardClick4()
    {
        SelectCard(3);
    }

    /// <summary>
    /// Clicking the already selected slot flips that card through ToggleTrun, unless bLockToggle is
    /// set. Any other click moves the selection and the single check mark. Example: clicking slot 2
    /// twice selects it first, then flips it. Either way Select becomes enabled.
    /// </summary>
    void SelectCard(int idx, bool bLockToggle = false)
    {
        if (m_SelectCard == idx && bLockToggle == false)
        {
            if (m_EffectType == EFFECT_TYPE.PLAYER)
            {
                m_PlayerCardList[idx].ToggleTrun();
            }
            else
            {
                m_CoachCardList[idx].ToggleTrun();
            }
        }
        else
        {
            m_SelectCard = idx;

            for (int i = 0; i < 4; i++)
            {
                if (i == idx)
                {
                    m_Check[i].SetActive(true);
                }
                else
                {
                    m_Check[i].SetActive(false);
                }
            }
        }

        Select.isEnabled = true;
    }

    /// <summary>
    /// Returns at once if the logo is inactive, which covers both an empty slot and a slot already
    /// opened. For player cards a kind value above 4 also shows the critical effect. The logo is
    /// hidden before CalcLogoOpenCount runs so this slot counts as opened.
    /// </summary>
    public void OnLogo1()
    {
        if (m_LogoEffect[0].gameObject.activeSelf == false)
        {
            return;
        }        
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if ((int)m_PlayerCardList[0].m_PlayerCard_BaseInfo.GetKind() > 4)
            {
                m_CriticalEffect[0].gameObject.SetActive(true);
            }
        }

        m_LogoEffect[0].gameObject.SetActive(false);
        m_Effect[0].gameObject.SetActive(true);

        m_Effect[0].Play();

        CalcLogoOpenCount();

        // Only slot 0 auto-selects. The flag is cleared after any open of logo 1, so a later open
        // does not select again.
        if (onlyOne == true)
        {
            OnCardClick1();
        }
        onlyOne = false;
    }

    /// <summary>
    /// Same reveal as OnLogo1 for slot 1, without auto-selection.
    /// </summary>
    public void OnLogo2()
    {
        if (m_LogoEffect[1].gameObject.activeSelf == false)
        {
            return;
        }        
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if ((int)m_PlayerCardList[1].m_PlayerCard_BaseInfo.GetKind() > 4)
            {
                m_CriticalEffect[1].gameObject.SetActive(true);
            }
        }

        m_LogoEffect[1].gameObject.SetActive(false);
        m_Effect[1].gameObject.SetActive(true);

        m_Effect[1].Play();

        CalcLogoOpenCount();
    }

    /// <summary>
    /// Same reveal as OnLogo1 for slot 2, without auto-selection.
    /// </summary>
    public void OnLogo3()
    {
        if (m_LogoEffect[2].gameObject.activeSelf == false)
        {
            return;
        }        
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if ((int)m_PlayerCardList[2].m_PlayerCard_BaseInfo.GetKind() > 4)
            {
                m_CriticalEffect[2].gameObject.SetActive(true);
            }
        }

        m_LogoEffect[2].gameObject.SetActive(false);
        m_Effect[2].gameObject.SetActive(true);

        m_Effect[2].Play();

        CalcLogoOpenCount();
    }

    /// <summary>
    /// Same reveal as OnLogo1 for slot 3, without auto-selection.
    /// </summary>
    public void OnLogo4()
    {
        if (m_LogoEffect[3].gameObject.activeSelf == false)
        {
            return;
        }
        
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if ((int)m_PlayerCardList[3].m_PlayerCard_BaseInfo.GetKind() > 4)
            {
                m_CriticalEffect[3].gameObject.SetActive(true);
            }
        }

        m_LogoEffect[3].gameObject.SetActive(false);
        m_Effect[3].gameObject.SetActive(true);

        m_Effect[3].Play();

        CalcLogoOpenCount();
    }

    /// <summary>
    /// Scans slots 0 to m_MaxLogoOpenCount-1 and returns while any logo there is still active.
    /// Example: with a count of 2 and logos 0 and 1 both hidden, the buttons switch to RETRADE.
    /// </summary>
    void CalcLogoOpenCount()
    {
        for(int i=0;i< m_MaxLogoOpenCount; i++)
        {
            if(m_LogoEffect[i].gameObject.activeSelf == true)
            {
                return;
            }
        }

        SetBtnType(BTNTYPE.RETRADE);
    }

    /// <summary>
    /// With three or more counted slots it opens slots 3, 1, 0, 2 in that order; otherwise it opens
    /// only slots 1 and 0. Handlers for inactive logos return early, so slots that were never
    /// filled are skipped.
    /// </summary>
    public void AllokBtn()
    {
        if(m_MaxLogoOpenCount >= 3)
        {
            OnLogo4();
            OnLogo2();
            OnLogo1();
            OnLogo3();
        }
        else
        {
            OnLogo2();
            OnLogo1();
        }
    }

    /// <summary>
    /// Places the groups along x. Three slots go to 0, 193 and -193; one slot is centred at 0. Any
    /// other count puts slots 0, 1 and 2 at -85, 85 and -262, and slot 3 keeps its prefab position.
    /// </summary>
    void TransCardGroup(int count)
    {
        if(count == 3)
        {
            m_Group[0].transform.localPosition = new Vector3(0, 3, 0);
            m_Group[1].transform.localPosition = new Vector3(193, 3, 0);
            m_Group[2].transform.localPosition = new Vector3(-193, 3, 0);
        }
        else if (count == 1)
        {
            m_Group[0].transform.localPosition = new Vector3(0f, 3f, 0);
        }
        else
        {
            m_Group[0].transform.localPosition = new Vector3(-85, 3, 0);
            m_Group[1].transform.localPosition = new Vector3(85, 3, 0);
            m_Group[2].transform.localPosition = new Vector3(-262, 3, 0);
        }
    }

    /// <summary>
    /// DEFAULT shows All-OK only, RETRADE shows re-trade and select, and every other value is
    /// treated as the END state.
    /// </summary>
    void SetBtnType(BTNTYPE eType)
    {
        if (eType == BTNTYPE.DEFAULT)
        {
            m_Title.text = BCommonStringTBL.GetStringG(1019347);
            Allok.gameObject.SetActive(true);
            ReTrade.gameObject.SetActive(false);
            ReTrade.isEnabled = true;
            Select.gameObject.SetActive(false);
            Ok.gameObject.SetActive(false);

            if (m_EffectType == EFFECT_TYPE.PLAYER)
            {
                m_ResultPlayerCard.SetActive(false);
            }
            else
            {
                m_ResultCoachCard.SetActive(false);
            }
        }
        else if (eType == BTNTYPE.RETRADE)
        {
            Allok.gameObject.SetActive(false);
            ReTrade.gameObject.SetActive(true);
            // The button is enabled unless bReTradeHide is set. When it is disabled it is hidden
            // too, and Select moves to position 1; OnClose moves it back to 0.
            ReTrade.isEnabled = !bReTradeHide;
            Select.gameObject.SetActive(true);

            if (m_EffectType == EFFECT_TYPE.PLAYER)
            {
                m_ResultPlayerCard.SetActive(false);
                m_Title.text = BCommonStringTBL.GetStringG(1019348);
            }
            else
            {
                m_ResultCoachCard.SetActive(false);
                m_Title.text = BCommonStringTBL.GetStringG(7001333);
            }

            if(!ReTrade.isEnabled)
            {
                ReTrade.gameObject.SetActive(false);
                Select.GetComponent<UIPosition>().SetChangePosition(1);
            }
        }
        else
        {
            // END hides every slot group and shows the result card and the Ok button.
            for (int i = 0; i < 4; i++)
            {
                m_Group[i].SetActive(false);
            }

            ReTrade.gameObject.SetActive(false);
            Select.gameObject.SetActive(false);
            Ok.gameObject.SetActive(true);

            if (m_EffectType == EFFECT_TYPE.PLAYER)
            {
                m_ResultPlayerCard.SetActive(true);
                m_Title.text = BCommonStringTBL.GetStringG(1019348);
            }
            else
            {
                m_ResultCoachCard.SetActive(true);
                m_Title.text = BCommonStringTBL.GetStringG(7001333);
            }
        }
    }

    /// <summary>
    /// Star costs are checked against m_nCash and gold costs against m_nPoint. If the balance is
    /// short, the star path offers a cash charge only when the in-app charge setting equals 1, and
    /// the gold path offers a gold charge. With enough currency a confirmation popup opens, and
    /// confirming calls ReTradeOk. Example: cost 300 with 4 counted slots fills the text with "300"
    /// and "3".
    /// </summary>
    public void ReTradeBtn()
    {
        if (IsRetryCostStar)
        {
            if (ReTryCash > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash)
            {
                // 프리미엄 재화 부족
                if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
				{
					GamePopupUI.OpenPopup_OkCancel (new CPopupInfo_OkCancel (BCommonStringTBL.GetStringG (220567), BCommonStringTBL.GetStringG (220510), false, OnCashCharge, null));
				}
                else
                {
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567)
                        , BCommonStringTBL.GetStringG(1006012), false, null, null));
				}
            }
            else
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567)
                    , string.Format(BCommonStringTBL.GetStringG(7001790), ReTryCash.ToString(),(m_MaxLogoOpenCount-1).ToString()), false, ReTradeOk, null));
            }
        }
        else
        {
            if (ReTryCash > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567)
                    , BCommonStringTBL.GetStringG(220509), false, OnGoldCharge, null));
            }
            else
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567)
                    , string.Format(BCommonStringTBL.GetStringG(7001789), ReTryCash.ToString(), (m_MaxLogoOpenCount - 1).ToString()), false, ReTradeOk, null));
            }
        }

    }

    void OnGoldCharge(GameObject go)
    {
        GlobalUIManager.Instance.OnChargeGold(false, true);
    }

    public void OnCashCharge(GameObject go)
    {
        GlobalUIManager.Instance.OnChargeCash(false, true);
    }

    /// <summary>
    /// Player re-trades stop with a popup when IsEmptyInvenSlot returns true, and coach re-trades
    /// stop when the coach count is 40 or more. Otherwise the request is sent and bReTrade is set,
    /// so the next PlayEffect disables re-trading.
    /// </summary>
    void ReTradeOk(GameObject go)
    {
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyInvenSlot())
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567)
                , BCommonStringTBL.GetStringG(220532), false, null, null));
                return;
            }

            // The cost goes in the second argument for star payment and in the third for gold.
            if (IsRetryCostStar)
            {
                (GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE(null, ReTryCash, 0, 0, 0, 1);
            }
            else{
                (GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE(null, 0, ReTryCash, 0, 0, 1);
            }

            bReTrade = true;
        }
        else
        {
            if (GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount() >= 40)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567)
                , BCommonStringTBL.GetStringG(7001329), false, null, null));
                return;
            }

            (GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAMITEM_MIX(null, ReTryCash, 0, 3, true);

            bReTrade = true;
        }
    }

    public void okBtn()
    {     
        OnClose();
    }

    /// <summary>
    /// Uses the slot chosen through SelectCard. In the tutorial no player request is sent, but the
    /// result is still shown. The title uses Substring(2) of the year, so 2017 becomes "17".
    /// </summary>
    public void SelectBtn()
    {
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {

            }
            else
            {
                (GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE_SELECT((int)m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetUID());
            }

            SetBtnType(BTNTYPE.END);

            m_ResultPlayerCard.DisplayPlayerCard(m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo, 0, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY);

            
            // PAA cards put their own team name in the title; other cards use the team table name.
            if (m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetPAA() == true)
            {
                m_Title.text = string.Format(BCommonStringTBL.GetStringG(1019349)
                    , m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetPAATeamName()
                    , m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2)
                    , m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetName());
            }
            else
            {
                m_Title.text = string.Format(BCommonStringTBL.GetStringG(1019349)
                    , TeamIDTBL.GetFullName((byte)m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetTeamNo())
                    , m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2)
                    , m_PlayerCardList[m_SelectCard].m_PlayerCard_BaseInfo.GetName());
            }
           
        }
        else
        {
            SetBtnType(BTNTYPE.END);

            m_ResultCoachCard.SettingCoachCard((int)m_CoachCardList[m_SelectCard].GetItemID());
            // Repeats the item, hidden stat and coach card lookup chain from PlayEffect, here with
            // no null checks.
            ItemInfo item = BItemTBL.GetItem((uint)m_CoachCardList[m_SelectCard].GetItemID());
            BHiddenStat DisplayStatInfo = BHidden_StatTBL.GetHiddenStat((int)item.EffectValue);
            BCoachCard DisplayInfo = BHidden_CoachCardTBL.GetCoachCardInfo(DisplayStatInfo.CoachUID);

            (GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAMITEM_MIX_AGREEMENT((int)m_CoachCardList[m_SelectCard].GetItemID());


            m_Title.text = string.Format(BCommonStringTBL.GetStringG(7001330)
                , TeamIDTBL.GetFullName((byte)DisplayInfo.TeamNumber)
                , DisplayInfo.Year.ToString().Substring(2)
                , BCommonStringTBL.GetStringG(DisplayInfo.NameString));
        }
    }

    public void MixResult()
    {

    }

    /// <summary>
    /// Resets Select to position 0, which undoes the shift RETRADE makes when re-trading is
    /// disabled.
    /// </summary>
    public void OnClose()
    {
        m_ResultPlayerCard.SetActive(false);
        m_ResultCoachCard.SetActive(false);
        Select.GetComponent<UIPosition>().SetChangePosition(0);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reports only whether the popup is showing; it does not close it.
    /// </summary>
    public bool OnBack()
    {
        if(gameObject.activeSelf)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Has the same name and empty parameter list as object.GetType, so calls through a
    /// CardMixEffect reference return the effect type instead.
    /// </summary>
    public EFFECT_TYPE GetType()
    {
        return m_EffectType;
    }
}
