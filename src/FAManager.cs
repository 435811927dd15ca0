/*
 * Singleton holding free-agent market state for eight fixed slots. Initialize_FA copies the INFO
 * and MYINFO arrays into the working arrays and turns each numeric state into an eFABID_STATE. The
 * check methods count negotiating or failed slots into m_FirstBidCountMax or m_BidFailCountMax,
 * and the matching index methods rely on that stored count, so each check must run before its
 * index lookup. ChangeMainPhotoTime, called once per frame, rotates the main photo start index.
 */
using UnityEngine;

public class FAManager : Singlton<FAManager>
{
    //0. Free Agnet (FA)을 보유하고 있나?
    public bool m_SingleLive;
    public bool m_FALive = false;

    //일단 8개로 정하자.
    public int m_INFO_UID;
    public int m_MYINFO_UID;

    public bool m_Result;               //주간보상이 현재 있나?

    //FreeAgent
    public int[] m_SINGLE_PlayerID = new int[8];
    public int[] m_INFO_PlayerID = new int[8];
    public int[] m_INFO_Price = new int[8];

    //FreeAgent User Information
    public int[] m_MYINFO_State = new int[8];
    public int[] m_MYINFO_Price = new int[8];

    //선수 카드 ID
    public int[] m_PlayerCardID = new int[8];
    public int[] m_NowPrice = new int[8];
    public int[] m_Price = new int[8];
    public eFABID_STATE[] m_BidState = new eFABID_STATE[8];

    // 최초 개인 입찰제시 처리
    public int m_FirstBidCountMax;
    public int m_FirstBidIdx;
    public int m_FirstBidPlayerCardID;
    public int m_FirstBidPrice;
    public int m_FirstBidTableStep;
    public int m_FirstBidReCount;
    public bool m_FirstIn = true;

    // 입찰 실패 처리
    public int m_BidFailCountMax;

    //결과
    public int[] m_ResultPlayerCardID = new int[8];
    public int[] m_ResultPrice = new int[8];
    public string[] m_ResultUser = new string[8];
    public int[] m_ResultTeamLogo = new int[8];

    //매입가
    public int m_BuyPrice;

    //갱신용
    public int m_SeletcCard = -1;
    public bool m_CalcFresh = true;

    //메인 포토용
    public float m_MainPhotoTime;
    public bool m_MainPhoto;
    public int m_MainPhotoStartIdx;

    //대기
    public bool m_NetNegotiate;
    public bool m_NetBidPrep;
    public bool m_NetInfo;

    //입찰 관련
    public bool m_FAStance;

    //초기화
    public void Initialize_FA()
    {        
        m_FirstBidCountMax = 0;
        m_BidFailCountMax = 0;

        for (int i = 0; i < 8; ++i)
        {
            m_PlayerCardID[i] = m_INFO_PlayerID[i];
            m_NowPrice[i] = m_INFO_Price[i];
            m_Price[i] = m_MYINFO_Price[i];

            // Codes 1 to 4 map straight to success, negotiation, withdraw and contract, and any
            // other code leaves the slot's previous state untouched.
            switch (m_MYINFO_State[i])
            {
                case 0:
                    m_BidState[i] = eFABID_STATE.eFB_BID;

                    // Code 0 with a positive own price becomes a failed bid: state 0 with price
                    // 500 gives eFB_FAIL, while state 0 with price 0 stays eFB_BID.
                    if (m_MYINFO_Price[i] > 0)
                    {
                        m_BidState[i] = eFABID_STATE.eFB_FAIL;
                    }
                    break;
                case 1:
                    m_BidState[i] = eFABID_STATE.eFB_SUCCESS;
                    break;
                case 2:
                    m_BidState[i] = eFABID_STATE.eFB_NEGOTITATION;
                    break;
                case 3:
                    m_BidState[i] = eFABID_STATE.eFB_WITHDRAW;
                    break;
                case 4:
                    m_BidState[i] = eFABID_STATE.eFB_CONTRACT;
                    break;
            }
        }

        m_Result = false;

        //현재
        m_NetNegotiate = false;
        m_NetBidPrep = false;
        m_NetInfo = false;

        // Only the first slot decides liveness, and nothing here sets m_FALive back to false.
        if (m_PlayerCardID[0] > 0)
        {
            m_FALive = true;
        }
    }

    public bool ChangeMainPhotoTime()
    {
        bool bChange = false;
        m_MainPhotoTime = m_MainPhotoTime + Time.deltaTime;
        // Resetting to zero drops any overshoot past three seconds, so at 60 frames per second the
        // photo changes about every 180 calls.
        if (m_MainPhotoTime >= 3.0f)
        {
            m_MainPhotoTime = 0;
                        
            bChange = true;
            MainPhotoStartIdx();
        }

        return bChange;
    }

    public void MainPhotoStartIdx()
    {
        ++m_MainPhotoStartIdx;
        // Wraps the start index over the eight slots, so 7 goes back to 0.
        if (m_MainPhotoStartIdx >= 8)
        {
            m_MainPhotoStartIdx = 0;
        }
    }

    public bool CheckBidResult()
    {
        bool bResult = false;

        // The result simply mirrors m_FirstIn.
        if (m_FirstIn)
        {
            bResult = true;
        }

        return bResult;
    }

    public bool CheckFirstBid()
    {
        bool bCheck = false;

        m_FirstBidCountMax = 0;
        for (int i = 0; i < 8; ++i)
        {
            if (m_BidState[i] == eFABID_STATE.eFB_NEGOTITATION)
            {
                ++m_FirstBidCountMax;
            }
        }

        if (m_FirstBidCountMax > 0)
        {
            bCheck = true;
        }

        return bCheck;
    }

    public int FirstBidFACardIdx()
    {
        int iResult = 0;
        int iCount = 0;

        for (int i = 0; i < 8; ++i)
        {
            if (m_BidState[i] == eFABID_STATE.eFB_NEGOTITATION)
            {
                ++iCount;

                // Matching the full count picks the last negotiating slot. With slots 1 and 5
                // negotiating, the count is 2 and the result is 5. With none, 0 comes back, which
                // looks the same as slot 0.
                if (iCount == m_FirstBidCountMax)
                {                
                    iResult = i;
                    // Setting i to 8 ends the loop after the match.
                    i = 8;
                }
            }
        }

        return iResult;
    }

    public bool CheckBidFail()
    {
        bool bFail = false;

        // When m_FirstIn is false, the stored fail count is left as it was and the method returns
        // false.
        if (m_FirstIn)
        {
            m_BidFailCountMax = 0;
            for (int i = 0; i < 8; ++i)
            {
                if (m_BidState[i] == eFABID_STATE.eFB_FAIL)
                {
                    ++m_BidFailCountMax;
                }
            }

            if (m_BidFailCountMax > 0)
            {
                bFail = true;
            }

        }


        return bFail;
    }

    public int BidFailFACardIdx()
    {
        int iResult = 0;
        int iCount = 0;

        for (int i = 0; i < 8; ++i)
        {
            if (m_BidState[i] == eFABID_STATE.eFB_FAIL)
            {
                ++iCount;

                // As with negotiations, this returns the last failed slot, so CheckBidFail must
                // have counted with m_FirstIn true for the count to be current.
                if (iCount == m_BidFailCountMax)
                {
                    iResult = i;
                    i = 8;
                }
            }
        }

        return iResult;
    }

}
