/*
 * Lets the player choose league and division filters for a player trade. A league costs points,
 * and a division costs cash after a VIP discount. Awake finds the toggles by their child names and
 * hides the popup. OnEnter stores the trade type, the base points and the delegate, recomputes the
 * costs and applies the saved league and region to the toggles. Each handler sets league or region
 * and then calls UpdateMoney. Choosing no league locks the division toggles and forces the
 * division to none. Choices persist between openings until cancel resets them.
 */
using UnityEngine;

public class TM_MixOptionPopUp : Mono_UI
{
    public int league;
    public int region;
    public int cashcost;
    public int pointcost;
    /// <summary>
    /// Holds the base point amount given to OnEnter. UpdateMoney adds the league point cost to it
    /// for TotalMoney.
    /// </summary>
    public int pointcost2;

    public UILabel TotalMoney;
    public UILabel TotalCash;
    public UILabel LeaguePrice;
    public UILabel RegionPrice;

    private MixOptionOkDelegate del;
    private PLAYER_TRADE_TYPE tradeType;
    /// <summary>
    /// The league and region values index these arrays directly, so the enum values must follow the
    /// order in which Awake fills them.
    /// </summary>
    private UIToggle[] DivisonToggle = new UIToggle[(int)Region.Max];
    private UIToggle[] LeagleToggle = new UIToggle[(int)League.Max];

    public void Awake()
    {
        // The popup starts hidden and is shown by OnEnter.
        this.gameObject.SetActive(false);

        Transform LeagureGourp = transform.Find("LeagueGroup");

        LeagleToggle[0] = LeagureGourp.Find("LeagueNoneBtn").GetComponent<UIToggle>();
        LeagleToggle[1] = LeagureGourp.Find("ALBtn").GetComponent<UIToggle>();
        LeagleToggle[2] = LeagureGourp.Find("NLBtn").GetComponent<UIToggle>();

        Transform DivisionGroup = transform.Find("DivisionGroup");

        DivisonToggle[0] = DivisionGroup.Find("DivisionNoneBtn").GetComponent<UIToggle>();
        DivisonToggle[1] = DivisionGroup.Find("EastBtn").GetComponent<UIToggle>();
        DivisonToggle[2] = DivisionGroup.Find("CentralBtn").GetComponent<UIToggle>();
        DivisonToggle[3] = DivisionGroup.Find("WestBtn").GetComponent<UIToggle>();
    }
    public void InitData()
    {
        // pointcost2 and tradeType are left unchanged here.
        cashcost = 0;
        league = 0;
        region = 0;
        pointcost = 0;
    }

    public override void Init()
    {

    }

    public void OnEnter(MixOptionOkDelegate d, int point,PLAYER_TRADE_TYPE type)
    {
        tradeType = type;
        TotalMoney.text = point.ToString();
        del = d;
        pointcost2 = point;

        // These labels show the undiscounted table prices. The VIP discount is applied only to
        // cashcost in UpdateMoney.
        RegionPrice.text = string.Format("{0:#,##0}",BGameCommonTBL.MixDivision(tradeType));
        LeaguePrice.text = string.Format("{0:#,##0}",BGameCommonTBL.MixLeague(tradeType));
        UpdateMoney();
        this.gameObject.SetActive(true);

        // Locking is applied before the saved toggles are set, so the division toggles' enabled
        // state matches the stored league.
        if (league == (int)League.Non)
        {
            DeivisonLock(true);
        }
        else
        {
            DeivisonLock(false);
        }

        DivisonToggle[region].value = true;
        LeagleToggle[league].value = true;
    }

    public void OnOk()
    {
        if (del != null)
        {
            // Only the cash cost is passed to the delegate. pointcost is not passed.
            del( cashcost );
        }

        OnExit();
    }
    public void OnCancle()
    {
        // Cancel resets to no league and no division, then pushes that state back onto the toggles
        // before hiding.
        InitData();
        if( league == (int)League.Non)
        {
            DeivisonLock(true);
        }
        else
        {
            DeivisonLock(false);
        }

        DivisonToggle[region].value = true;
        LeagleToggle[league].value = true;

        OnExit();
    }

    public void OnLeagueNone()
    {
        league = (int)League.Non;
        DeivisonLock(true);
        UpdateMoney();
    }
    public void OnAL()
    {
        league = (int)League.AL;
        DeivisonLock(false);
        UpdateMoney();

        // While the tutorial is active, the AL toggle is also switched on directly here.
        if (Singlton<TutoManager>.I.GetActive())
        {
            LeagleToggle[league].value = true;
        }
    }
    public void OnNL()
    {
        league = (int)League.NL;
        DeivisonLock(false);
        UpdateMoney();
    }

    void DeivisonLock(bool bLock)
    {
        // Locking first selects the None division and calls OnDivisionNone, so region and cost
        // reset before the toggles are disabled. Unlocking only re-enables the toggles and keeps
        // the current region.
        if (bLock)
        {
            DivisonToggle[(int)Region.Non].value = true;
            OnDivisionNone();
        }

        // Every division toggle, including None, is disabled while locked.
        for (int i = 0; i < (int)Region.Max; i ++)
        {
            DivisonToggle[i].isEnabled = !bLock;
        }
    }
    public void OnDivisionNone()
    {
        region = (int)Region.Non;
        UpdateMoney();
    }

    public void OnEast()
    {
        region = (int)Region.East;
        UpdateMoney();
    }
    public void OnCentral()
    {
        region = (int)Region.Center;
        UpdateMoney();

        if (Singlton<TutoManager>.I.GetActive())
        {
            DivisonToggle[region].value = true;
        }
    }
    public void OnWest()
    {
        region = (int)Region.West;
        UpdateMoney();
    }

    public string GetOptionString()
    {
        string legue = string.Empty;
        string divition = string.Empty;

        if( league == (int)League.AL )
        {
            legue = BCommonStringTBL.GetStringG((uint)BCommonStringType.TradeOption_Of_ALListTitle);
        }
        else if( league == (int)League.NL )
        {
            legue = BCommonStringTBL.GetStringG((uint)BCommonStringType.TradeOption_Of_NLListTitle);
        }
        else
        {
            legue = BCommonStringTBL.GetStringG((uint)BCommonStringType.None);
        }

        if (region == (int)Region.East)
        {
            divition = BCommonStringTBL.GetStringG((uint)BCommonStringType.Trade_Of_Down_East);
        }
        else if (region == (int)Region.Center)
        {
            divition = BCommonStringTBL.GetStringG((uint)BCommonStringType.Trade_Of_Down_Central);
        }
        else if (region == (int)Region.West)
        {
            divition = BCommonStringTBL.GetStringG((uint)BCommonStringType.Trade_Of_Down_West);
        }
        else
        {
            divition = BCommonStringTBL.GetStringG((uint)BCommonStringType.None);
        }

        // The result label's format takes the league text as {0} and the division text as {1}.
        string returnString = string.Format( BCommonStringTBL.GetStringG((uint)BCommonStringType.TradeRuleResult_Of_Label),legue,divition);

        return returnString;
    }

    void UpdateMoney()
    {
        // Both costs are rebuilt from zero on every call, so switching options never adds up costs
        // twice.
        cashcost = 0;
        pointcost = 0;

        // Any league other than none costs the same MixLeague point price.
        if (league == (int)League.Non)
        {
        }
        else if ( league == (int)League.AL )
        {
            pointcost = BGameCommonTBL.MixLeague(tradeType);
        }
        else
        {
            pointcost = BGameCommonTBL.MixLeague(tradeType);
        }

        int cost = BGameCommonTBL.MixDivision(tradeType);
        // Any division other than none adds one MixDivision price to the cash cost.
        if(region == (int)Region.Non)
        {
        }
        else if (region == (int)Region.East)
        {
            cashcost += cost;
        }
        else if (region == (int)Region.Center)
        {
            cashcost += cost;
        }
        else
        {
            cashcost += cost;
        }
        // The VIP discount table is picked by trade type; any type other than NORMAL and SE uses
        // the PAA entry.
        VipInfo vipdata = null;
        if (tradeType == PLAYER_TRADE_TYPE.NORMAL)
        {
            vipdata = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_TEAM_DISCOUNT_TRADE);
        }
        else if(tradeType == PLAYER_TRADE_TYPE.SE)
        {
            vipdata = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_TEAM_DISCOUNT_TRADE_SE);
        }
        else
        {
            vipdata = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_TEAM_DISCOUNT_TRADE_PAA);
        }


        // As in the coach popup, the discount applies only to a positive cash cost and is clamped
        // at 0. For example, 200 minus a discount of 50 gives 150.
        if( cashcost > 0)
        cashcost -= vipdata.value[GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade];

        if (cashcost < 0)
        {
            cashcost = 0;
        }

        if (cashcost == 0)
        {
            TotalCash.text = "0";
        }
        else
        {
            TotalCash.text = string.Format("{0:#,##0}", cashcost);
        }

        // The point total is not discounted. For example, base 1000 plus league 300 shows "1,300".
        if (pointcost + pointcost2 == 0)
        {
            TotalMoney.text = "0";
        }
        else
        {
            TotalMoney.text = string.Format("{0:#,##0}", pointcost + pointcost2);
        }
    }
}
