/*
 * Builds the rotating list of shop notification messages and decides when to ask the server for
 * fresh shop data. Control_ShopInAlarmReFresh stores the product, per-product data and per-user
 * purchase lists, then calls Control_AlarmStringMake. That method turns each product the user can
 * still get into either a timed message or a stock-count message, using the two string builders.
 * The UI takes a random first message with Control_StartAlarmString and steps through the rest
 * with Control_ContinueAlarmString; both share the index in m_RandStart. Control_ServerRequest is
 * polled separately and compares clock minutes with m_SaveMinute so that requests go out at most
 * once per configured interval.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/* 알림팝업 */
public class AlarmShopData : Singlton<AlarmShopData>
{
    #region Variable

    //알림창 시작 순서
    private int m_RandStart;
    public int m_StringEndWidth;

    //경매장 UI 열린시점의 시간 (분 단위)
    int m_SaveMinute;

    /// <summary>
    /// m_ShopList and m_ShopListData are read with the same index i, so both must hold matching
    /// products in the same order. m_ShopListUser is searched by shop UID instead.
    /// </summary>
    public List<ShopProductInfo> m_ShopList = new List<ShopProductInfo>();       //샵 리스트 전체
    public List<ShopProductPremium> m_ShopListData = new List<ShopProductPremium>();    //샵 항목 데이터
    public List<ShopProductPremiumUser> m_ShopListUser = new List<ShopProductPremiumUser>();    //샵 항목 데이터
    private List<string> m_AlarmString = new List<string>();   //알림 메시지

    //시작후 1회 체크
    bool m_First = true;

    public float m_AlphaValue = 1.0f;       //팝업의 알파값
    public eAlarmShopData m_AlphaState;      //팝업의 상태
    public float m_AlphaTime;                                      //팝업이 유지되는 시간
    #endregion Variable

    public AlarmShopData()
    {
    }

    /* 데이터 초기화 */
    public void Initialize()
    {
        // 상품 비우기
        m_ShopList.Clear();
        m_ShopListData.Clear();
        m_ShopListUser.Clear();
        m_AlarmString.Clear();
        // Only the lists and the message index are reset here. m_First and m_SaveMinute keep their
        // values, so the server-request timer is not restarted by this call.
        m_RandStart = 0;

    }

    /* 시작 메시지 순서 정하기 */
    public int Control_RandStart()
    {
        // 메시지가 있다면 
        if (m_AlarmString.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so the result is always a
            // valid index; with 4 messages it is 0 to 3.
            m_RandStart = UnityEngine.Random.Range(0, m_AlarmString.Count);
        }
        else
        {
            // An empty list gets the default table message, so the caller can always index the
            // list at 0.
            m_AlarmString.Add(BCommonStringTBL.GetStringG(7000137));
            m_RandStart = 0;
        }
        return m_RandStart;
    }

    /* 시작 첫펑 문자 출력 */
    public string Control_StartAlarmString()
    {
        string LocTemp = string.Empty;
        // Control_RandStart picks the start index and also stores it in m_RandStart, which
        // Control_ContinueAlarmString then advances.
        LocTemp = m_AlarmString[Control_RandStart()];
        return LocTemp;
    }

    /* 시작 첫펑 다음 문자 출력 */
    public string Control_ContinueAlarmString()
    {
        string LocTemp = string.Empty;
        // Advances the stored index and wraps to 0 at the end; with 3 messages, starting from 1
        // gives 2, 0, 1. The list must not be empty, which holds once Control_StartAlarmString has
        // run.
        m_RandStart++;
        if (m_RandStart >= m_AlarmString.Count)
            m_RandStart = 0;

        LocTemp = m_AlarmString[m_RandStart];
        return LocTemp;
    }

    /* 데이타 비교해서 문자열 만들기. */
    public void Control_AlarmStringMake()
    {
        // 상품이 없다면 알람 안내 메세지만
        if (m_ShopList.Count <= 0)
        {
            // With no products, only the default message is added. The message list is not cleared
            // in this method, so results are appended to whatever is already there.
            m_AlarmString.Add(BCommonStringTBL.GetStringG(7000137));
            return;
        }


        string l_Text = null;

        int locNowBuyCount = 0; // 구매 가능 횟수
        int locMaxCount = 0; // 전체 카운트 / 판매갯수
        bool locCheck = false; // 알림 표시 여부

        int locId = -1;


        // Each product is tested on two pairs of values. Its m_SellCount is compared with the sold
        // count in the data entry at the same index, and its m_BuyCount limit is compared with the
        // matching user record's m_BuyCount. A product that passes produces one message.
        for (int i = 0; i < m_ShopList.Count; i++)
        {
            // 초기화
            l_Text = null;
            locNowBuyCount = 0;
            locMaxCount = 0;
            locCheck = false;
            locId = -1;

            // 상점정보에 맞게 
            for (int j = 0; j < m_ShopListUser.Count; j++)
            {
                // Finds the user record for this product's UID. Setting j to Count ends the loop
                // at the first match; locId stays -1 when the user has no record.
                if (m_ShopList[i].m_UID == m_ShopListUser[j].m_ShopUID)
                {
                    // 유저 정보 적혀있는 인덱스로
                    locId = j;
                    j = m_ShopListUser.Count;
                }
            }

            // 판매갯수 0 이면
            if (m_ShopList[i].m_SellCount <= 0)
            {
                // 구매갯수 0 이면
                if (m_ShopList[i].m_BuyCount <= 0)
                {
                    // With no sell count and no buy limit, the product always gets a time-based
                    // message.
                    locCheck = true;
                }
                else
                {
                    if (locId == -1)
                    {
                        // Without a user record, the buy limit is treated as not reached.
                        locCheck = true;
                    }
                    else
                    {
                        // 횟수초과
                        if (m_ShopListUser[locId].m_BuyCount < m_ShopList[i].m_BuyCount)
                            locCheck = true;
                        else
                            locCheck = false;
                    }
                }

                // 남은 시간
                if (locCheck)
                {
                    // Time-based text is built only in this branch, where there is no sell count
                    // to report.
                    l_Text = Control_TimeStringMake(m_ShopList[i], m_ShopListData[i]);
                }
            }

            // 판매갯수 0 이상이면
            else
            {
                // 구매갯수 0 이면
                if (m_ShopList[i].m_BuyCount <= 0)
                {
                    // 재고가 남아 있으면
                    if (m_ShopList[i].m_SellCount > m_ShopListData[i].m_SellCount)
                    {
                        locCheck = true;
                        // Remaining count is the product's sell count minus the data entry's sell
                        // count, e.g. 10 - 7 = 3. The enclosing condition already makes it
                        // positive. With no buy limit, the maximum used for the percentage is the
                        // total sell count.
                        locNowBuyCount = m_ShopList[i].m_SellCount - m_ShopListData[i].m_SellCount;
                        if (locNowBuyCount <= 0)
                            locNowBuyCount = 0;
                        locMaxCount = m_ShopList[i].m_SellCount;

                    }
                    else
                        locCheck = false;
                }
                else
                {
                    // 구매횟수
                    if (m_ShopList[i].m_SellCount > m_ShopListData[i].m_SellCount)
                    {
                        if (locId == -1)
                        {
                            locCheck = true;
                            locNowBuyCount = m_ShopList[i].m_SellCount - m_ShopListData[i].m_SellCount;
                            if (locNowBuyCount <= 0)
                                locNowBuyCount = 0;
                            // With a buy limit set, the percentage base is m_BuyCount instead of
                            // the sell count; for example, 3 left against a limit of 5 gives
                            // 3*100/5 = 60.
                            locMaxCount = m_ShopList[i].m_BuyCount;
                        }
                        else
                        {
                            // 횟수초과
                            if (m_ShopListUser[locId].m_BuyCount < m_ShopList[i].m_BuyCount)
                            {
                                locCheck = true;
                                locNowBuyCount = m_ShopList[i].m_SellCount - m_ShopListData[i].m_SellCount;
                                if (locNowBuyCount <= 0)
                                    locNowBuyCount = 0;

                                locMaxCount = m_ShopList[i].m_BuyCount;
                            }
                            else
                                locCheck = false;
                        }
                    }
                    else
                    {
                        // 품절이니까 
                        if (locId == -1)
                        {
                            // Sold out: every inner outcome sets locCheck to false, so the product
                            // gets no message whatever the user's count is.
                            locCheck = false;
                        }
                        else
                        {
                            // 횟수초과
                            if (m_ShopListUser[locId].m_BuyCount < m_ShopList[i].m_BuyCount)
                                locCheck = false;
                            else
                                locCheck = false;

                        }
                    }
                }

                // 내가 구입 할 수 있는지..?
                if (locCheck)
                {
                    // Count text is built only here, for products that still have stock and are
                    // within the user's limit.
                    l_Text = Control_CountStringMake(m_ShopList[i], locMaxCount, locNowBuyCount);
                }
            }

            // A product adds an entry only when a builder ran. An empty string returned by a
            // builder is not null, so it is still added.
            if (l_Text != null)
                m_AlarmString.Add(l_Text);
        }
    }

    /// <summary>
    /// Returns true when any of the day, hour, minute or second components is positive. A zero or
    /// negative span, or one shorter than a second, returns false.
    /// </summary>
    private bool Control_CheckTime(TimeSpan nRemainTime)
    {
        bool LocReturn = false;
        if (nRemainTime.Days <= 0 && nRemainTime.Hours <= 0 && nRemainTime.Minutes <= 0 && nRemainTime.Seconds <= 0)
        {
            LocReturn = false;
        }
        else
        {
            LocReturn = true;
        }
        return LocReturn;
    }

    /* 시간 기준, 문자열 조합  */
    private string Control_TimeStringMake(ShopProductInfo nShopList, ShopProductPremium nShopListData)
    {
        string l_Text = string.Empty;

        // m_RemainTime is read as seconds; for example, 90061 becomes 1 day, 1 hour, 1 minute and
        // 1 second, which takes the day branch.
        TimeSpan l_RemainTimeSpan = TimeSpan.FromSeconds(nShopListData.m_RemainTime - 0);
        ItemInfo LocItemData = BItemTBL.GetItem((uint)nShopList.m_BuyItemUID);
        // An unknown item yields an empty string, not null.
        if (LocItemData == null)
        {
            return l_Text;
        }

        try
        {
            // An expired span produces no text and leaves the result empty.
            if (Control_CheckTime(l_RemainTimeSpan))
            {
                // The largest non-zero unit picks the format. Days show days, hours and minutes;
                // hours show hours and minutes; under an hour, only the item name is shown. Sale
                // products also get the first sale percent.
                if (l_RemainTimeSpan.Days > 0)
                {
                    if (nShopList.m_SaleIcon == true)
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000350), l_RemainTimeSpan.Days, l_RemainTimeSpan.Hours, l_RemainTimeSpan.Minutes, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex), nShopList.m_ProductSalePercent[0]);
                    else
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000353), l_RemainTimeSpan.Days, l_RemainTimeSpan.Hours, l_RemainTimeSpan.Minutes, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }
                else if (l_RemainTimeSpan.Hours > 0)
                {
                    if (nShopList.m_SaleIcon == true)
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000351), l_RemainTimeSpan.Hours, l_RemainTimeSpan.Minutes, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex), nShopList.m_ProductSalePercent[0]);
                    else
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000354), l_RemainTimeSpan.Hours, l_RemainTimeSpan.Minutes, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }
                else
                {
                    if (nShopList.m_SaleIcon == true)
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000352), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex), nShopList.m_ProductSalePercent[0]);
                    else
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000355), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }

                // The daily-free format replaces whatever text was chosen above.
                if (nShopList.m_BonusIcon == eShopTBL_BonusIcon.DAILY_FREE)
                {
                    l_Text = string.Format(BCommonStringTBL.GetStringG(7000356), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }
            }
        }
        catch (Exception)
        {
            // Any exception while formatting, for example from an empty sale-percent array,
            // becomes an empty result.
            l_Text = string.Empty;
        }

        return l_Text;
    }



    /* 잔여 횟수 확인 */
    private int Control_CheckCount(int nTotalSellCount, int nSellCount)
    {
        int l_Count = nTotalSellCount - nSellCount;
        return l_Count;
    }

    /* 남은 횟수 기준, 문자열 조합  */
    private string Control_CountStringMake(ShopProductInfo nShopList, int nMaxCount, int nUseCount)
    {
        string l_Text = string.Empty;

        float l_Percent = 0.0f;
        ItemInfo LocItemData = BItemTBL.GetItem((uint)nShopList.m_BuyItemUID);
        if (LocItemData == null)
        {
            return l_Text;
        }

        try
        {
            // A zero remaining count leaves the text empty.
            if (nUseCount > 0)
            {
                // Integer division happens before the float assignment, so the fraction is
                // dropped. 3 of 20 gives 300/20 = 15, which is at most 20 and selects the format
                // without the count; 7 of 20 gives 35 and selects the format that shows the count.
                // Every caller in Control_AlarmStringMake passes a positive nMaxCount.
                l_Percent = (((nUseCount * 100) / nMaxCount));
                if (l_Percent <= 20.0f)
                {
                    if (nShopList.m_SaleIcon == true)
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000347), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex), nShopList.m_ProductSalePercent[0]);
                    else
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000349), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));

                }
                else
                {
                    if (nShopList.m_SaleIcon == true)
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000346), nUseCount, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex), nShopList.m_ProductSalePercent[0]);
                    else
                        l_Text = string.Format(BCommonStringTBL.GetStringG(7000348), nUseCount, BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }

                if (nShopList.m_BonusIcon == eShopTBL_BonusIcon.DAILY_FREE)
                {
                    l_Text = string.Format(BCommonStringTBL.GetStringG(7000356), BCommonStringTBL.GetStringG((uint)LocItemData.ItemNameIndex));
                }
            }

        }
        catch (Exception)
        {
            l_Text = string.Empty;
        }

        return l_Text;
    }

    /* 서버요청 한번만 보내기 */
    public bool Control_ServerRequest()
    {
        bool ret = false;

        int locGetMinute = DateTime.Now.Minute;
        // The request interval in minutes, read from the common data table.
        int locNoticeMinute = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_ALARMSHOPTIME);
        // The first call after construction always requests and starts the timer.
        if (m_First == true)
        {
            m_First = false;
            ret = true;
            m_SaveMinute = locGetMinute;
        }
        else if (m_SaveMinute > locGetMinute || m_SaveMinute + locNoticeMinute < locGetMinute)
        {
            // Requests again when the clock minute has wrapped below the saved one, or when more
            // than the interval has passed. With a saved minute of 50 and an interval of 5, it
            // fires at 56 but not at 55, and fires at minute 2 after the hour turns.
            ret = true;
            m_SaveMinute = locGetMinute;
        }
        else
        {
            ret = false;
        }



        return ret;
    }

    /* 경매장 알림창 갱신 */
    public void Control_ShopInAlarmReFresh(List<ShopProductPremiumUser> nShopListUser, List<ShopProductInfo> nShopList, List<ShopProductPremium> nShopListData)
    {
        // Initialize clears the lists first, so each refresh replaces the previous products and
        // messages instead of adding to them.
        Initialize();
        // Saving the current minute restarts the Control_ServerRequest interval from this refresh.
        m_SaveMinute = DateTime.Now.Minute;

        // Elements are added to this object's own lists, so later changes to the caller's list
        // objects do not affect them.
        for (int i = 0; i < nShopListUser.Count; i++)
        {
            m_ShopListUser.Add(nShopListUser[i]);
        }

        for (int i = 0; i < nShopList.Count; i++)
        {
            m_ShopList.Add(nShopList[i]);
        }
        for (int i = 0; i < nShopListData.Count; i++)
        {
            m_ShopListData.Add(nShopListData[i]);
        }

        //표기될 문자열 만들기.
        Control_AlarmStringMake();
    }
}
