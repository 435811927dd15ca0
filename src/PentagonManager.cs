/*
 * Draws two overlapping five-point stat graphs, one for each compared player card: the left graph
 * is red and the right graph is blue. SetCard stores a card on one side. SetLeftCard or
 * SetRightCard then runs the matching point calculation, which maps five stats onto five point
 * positions, and lays five line sprites between consecutive points, with the fifth line closing
 * back to the first. Both sides use the same layout constants but keep their own card, point and
 * line fields. ShowGraph hides whichever side is empty, and CardClear and Exit empty one or both
 * sides before calling it.
 */
using UnityEngine;

public class PentagonManager : MonoBehaviour {

    /// <summary>
    /// Five stat captions; setLabel fills all five with text chosen by whether the left card is a
    /// pitcher.
    /// </summary>
    public UILabel[] m_Label = new UILabel[5];
    /// <summary>
    /// Line sprites for the left graph; line i is placed between point i and point i+1, and the
    /// last line between the last point and point 0, so m_Point1 must be at least as long as this
    /// array.
    /// </summary>
    public GameObject[] m_Line1 = new GameObject[5];
    /// <summary>
    /// Right-graph counterparts of m_Line1, laid out the same way and tinted blue by SetRightCard.
    /// </summary>
    public GameObject[] m_Line2 = new GameObject[5];
    /// <summary>
    /// Left-graph vertex markers: calLeftPoint writes their positions from the card's stats,
    /// SetLeftCard reads those positions back to lay out the lines and then hides the markers, so
    /// they serve as position anchors.
    /// </summary>
    public GameObject[] m_Point1 = new GameObject[5];
    /// <summary>
    /// Right-graph vertex markers, used by calRightPoint and SetRightCard in the same way as
    /// m_Point1.
    /// </summary>
    public GameObject[] m_Point2 = new GameObject[5];

    /// <summary>
    /// Cards currently shown on each side; a null side has its lines and points hidden by
    /// ShowGraph.
    /// </summary>
    PlayerCard  m_LeftInfo;
    PlayerCard  m_RightInfo;

    /// <summary>
    /// Stays false until the first SetCard call, which runs ShowGraph once so that sides with no
    /// card start hidden.
    /// </summary>
    bool _init;

    /// <summary>
    /// 카드 셋팅.
    /// </summary>
    /// <param name="_card"></param>
    /// <param name="IsLeft">왼쪽 카드 여부</param>
    public void SetCard(PlayerCard _card, bool IsLeft = true)
    {
        if (!_init)
        {
            ShowGraph();
            _init = true;
        }

        // While both sides hold the same card object, a call passing that same card again returns
        // here and changes neither side.
        if (m_LeftInfo != null && m_LeftInfo == m_RightInfo && _card == m_LeftInfo)
            return;

        // Replacing an existing left card goes through CardClear, which nulls the side and runs
        // ShowGraph, hiding its lines and points until SetLeftCard turns them on again and redraws
        // them.
        if (IsLeft)
        {
            if (m_LeftInfo == null)
            {
                m_LeftInfo = _card;
            }
            else
            {
                CardClear();
                m_LeftInfo = _card;
            }
            SetLeftCard();
        }
        else
        {
            if (m_RightInfo == null)
            {
                m_RightInfo = _card;
            }
            else
            {
                // IsLeft is false here, so only the right side is emptied before the new card is
                // stored.
                CardClear(IsLeft);
                m_RightInfo = _card;
            }
            SetRightCard();
        }
    }

    /// <summary>
    /// 왼쪽 카드에 대해 바인딩.
    /// </summary>
    public void SetLeftCard()
    {
        // Point positions must be computed before the loops below, because every line's position,
        // length and angle is read back from the point transforms.
        calLeftPoint();

        if (m_LeftInfo == null)
        {
            for (int i = 0; i < m_Line1.Length; i++)
            {
                m_Line1[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_Line1.Length; i++)
            {
                if(!m_Line1[i].activeSelf)
                    m_Line1[i].SetActive(true);
            }
        }

        // Each line sprite is centred between two adjacent points, stretched to their distance and
        // turned to lie along the edge.
        for (int i = 0; i < m_Line1.Length; i++)
        {
            if (i + 1 < m_Line1.Length)
            {
                // Subtracting half the difference from point i gives the edge midpoint; points at
                // x 0 and x 20 give _calx -10 and a line x of 10.
                float _calx = m_Point1[i].transform.localPosition.x - m_Point1[i + 1].transform.localPosition.x;
                _calx /= 2;

                float _caly = m_Point1[i].transform.localPosition.y - m_Point1[i + 1].transform.localPosition.y;
                _caly /= 2;

                m_Line1[i].transform.localPosition = new Vector3(m_Point1[i].transform.localPosition.x - _calx, m_Point1[i].transform.localPosition.y - _caly);
                // The y scale is the distance times 0.225 plus 1.5, and the width stays fixed at
                // 0.5; a 20-unit edge gives 20 * 0.225 + 1.5 = 6.0.
                float _scale = Vector3.Distance(m_Point1[i].transform.localPosition, m_Point1[i + 1].transform.localPosition)*0.225f;

                _scale += 1.5f;
                m_Line1[i].transform.localScale = new Vector3(0.5f, _scale);

                // 각도를 구한다.
                Vector3 _vecTest = m_Point1[i].transform.localPosition - m_Point1[i + 1].transform.localPosition;
                float _temp = _vecTest.y;
                // Atan2 takes x before y, so the angle is measured from the +y axis; a vector (0,
                // 10) gives 0 degrees and a rotation of 180, while (10, 0) gives 90 and a rotation
                // of 90.
                float _degree = Mathf.Atan2(_vecTest.x, _vecTest.y) * Mathf.Rad2Deg;
                
                m_Line1[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -_degree + 180));
            }
            else
            {
                // The last line wraps around to point 0, which closes the five-sided outline.
                float _calx = m_Point1[i].transform.localPosition.x - m_Point1[0].transform.localPosition.x;
                _calx /= 2;

                float _caly = m_Point1[i].transform.localPosition.y - m_Point1[0].transform.localPosition.y;
                _caly /= 2;

                m_Line1[i].transform.localPosition = new Vector3(m_Point1[i].transform.localPosition.x - _calx, m_Point1[i].transform.localPosition.y - _caly);
                float _scale = Vector3.Distance(m_Point1[i].transform.localPosition, m_Point1[0].transform.localPosition)*0.225f;
                _scale += 1.5f;
                m_Line1[i].transform.localScale = new Vector3(0.5f, _scale);

                // 각도를 구한다.
                Vector3 _vecTest = m_Point1[i].transform.localPosition - m_Point1[0].transform.localPosition;
                float _temp = _vecTest.y;
                float _degree = Mathf.Atan2(_vecTest.x, _vecTest.y) * Mathf.Rad2Deg;

                m_Line1[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -_degree + 180));
            } 
        }

        // Markers are hidden once the lines are placed, so only the outline stays visible.
        for (int i = 0; i < m_Point1.Length; i++)
        {
            m_Point1[i].SetActive(false);
        }

        for (int i = 0; i < m_Line1.Length; i++)
        {
            // The left graph is tinted red to tell it apart from the blue right graph.
            m_Line1[i].GetComponent<UISprite>().color = Color.red;
        }
    }

    /// <summary>
    /// 포인트 값 계산.
    /// </summary>
    void calLeftPoint()
    {
        // Lines and points are switched on first, so anything hidden by ShowGraph or an earlier
        // pass reappears before it is repositioned.
        for (int i = 0; i < m_Line1.Length; i++)
        {
            m_Line1[i].SetActive(true);
            m_Point1[i].SetActive(true);
        }

        // Each stat is shifted down by 40 and scaled against a 60-point span. A stat of 40 lands
        // on each axis's base offset, and a stat of 100 lands on the base offset plus the full
        // coefficient; values outside 40..100 extend along the same line.
        float _basepos = 40f;
        float _standard = 100f - _basepos;

        float _a, _b, _c, _d, _e = 0;
        // Pitchers and batters plot different stat sets on the same five axes; IsPitcher(0) reads
        // the left card's main position.
        bool ispitcher = IsPitcher(0);

        if (ispitcher)
        {
            _a = m_LeftInfo.GetTotalPitcherControl(PLAYERCARD_ADD_STAT.P_CONTROL) - _basepos;
            _b = m_LeftInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_STAMINA, BPLAYER_STATCOMMON.eBPS_STRENGTH) - _basepos;
            _c = m_LeftInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_SPIRITS, BPLAYER_STATCOMMON.eBPS_SPRITS) - _basepos;
            _d = m_LeftInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_RECOVERY, BPLAYER_STATCOMMON.eBPS_RECOVERY) - _basepos;
            _e = m_LeftInfo.GetTotalPitcherSpeed(PLAYERCARD_ADD_STAT.P_SPEED) - _basepos;
        }
        else
        {
            _a = m_LeftInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_POWER, BPLAYER_STATBATTER.eBPSB_BATTER_POWER) - _basepos;
            _b = m_LeftInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_RCONTACT, BPLAYER_STATBATTER.eBPSB_VSR_CONTACT) - _basepos;
            _c = m_LeftInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_THROW, BPLAYER_STATCOMMON.eBPS_THROW) - _basepos;
            _d = m_LeftInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_SPEED, BPLAYER_STATCOMMON.eBPS_SPEED) - _basepos;
            _e = m_LeftInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_LCONTACT, BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) - _basepos;
        }

        float _test = m_Point1[0].transform.localPosition.x;
        // Point 0 keeps its current x and moves only in y. For a stat of 100, _a is 60 and y
        // becomes 60 * 35.57 / 60 - 19.1 = 16.47; a stat of 40 gives -19.1.
        float _temp = _a * (35.57f / _standard);
        _temp -= 19.1f;
        m_Point1[0].transform.localPosition = new Vector3(_test, _temp);
        // Each remaining point moves along its own fixed direction away from a base offset; for
        // point 1, a stat of 100 gives (37.67 - 108.77, 8.5 - 33.1) = (-71.1, -24.6).
        m_Point1[1].transform.localPosition = new Vector3((37.67f / _standard) * _b - 108.77f, (8.5f / _standard) * _b - 33.1f);
        m_Point1[2].transform.localPosition = new Vector3((23.5f / _standard) * _c - 115.9f, (-36.2f / _standard) * _c - 55.2f);
        m_Point1[3].transform.localPosition = new Vector3((-23.5f / _standard) * _d - 139.3f, (-36.2f / _standard) * _d - 55.2f);
        m_Point1[4].transform.localPosition = new Vector3((-38.6f / _standard) * _e - 146.4f, (8.5f / _standard) * _e - 33.1f);

        // Captions are refreshed only here, from the left card.
        setLabel();
    }

    /// <summary>
    /// 오른쪽 카드 셋팅.
    /// </summary>
    public void SetRightCard()
    {
        // Follows the same layout steps as SetLeftCard on the right-side arrays and ends with a
        // blue tint.
        calRightPoint();

        if (m_RightInfo == null)
        {
            for (int i = 0; i < m_Line2.Length; i++)
            {
                m_Line2[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_Line2.Length; i++)
            {
                if (!m_Line2[i].activeSelf)
                    m_Line2[i].SetActive(true);
            }
        }

        for (int i = 0; i < m_Line2.Length; i++)
        {
            if (i + 1 < m_Line2.Length)
            {
                float _calx = m_Point2[i].transform.localPosition.x - m_Point2[i + 1].transform.localPosition.x;
                _calx /= 2;

                float _caly = m_Point2[i].transform.localPosition.y - m_Point2[i + 1].transform.localPosition.y;
                _caly /= 2;

                m_Line2[i].transform.localPosition = new Vector3(m_Point2[i].transform.localPosition.x - _calx, m_Point2[i].transform.localPosition.y - _caly);
                float _scale = Vector3.Distance(m_Point2[i].transform.localPosition, m_Point2[i + 1].transform.localPosition)*0.225f;

                _scale += 1.5f;
                m_Line2[i].transform.localScale = new Vector3(0.5f, _scale);

                // 각도를 구한다.
                Vector3 _vecTest = m_Point2[i].transform.localPosition - m_Point2[i + 1].transform.localPosition;
                float _temp = _vecTest.y;
                float _degree = Mathf.Atan2(_vecTest.x, _vecTest.y) * Mathf.Rad2Deg;

                m_Line2[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -_degree + 180));
            }
            else
            {
                float _calx = m_Point2[i].transform.localPosition.x - m_Point2[0].transform.localPosition.x;
                _calx /= 2;

                float _caly = m_Point2[i].transform.localPosition.y - m_Point2[0].transform.localPosition.y;
                _caly /= 2;

                m_Line2[i].transform.localPosition = new Vector3(m_Point2[i].transform.localPosition.x - _calx, m_Point2[i].transform.localPosition.y - _caly);
                float _scale = Vector3.Distance(m_Point2[i].transform.localPosition, m_Point2[0].transform.localPosition)*0.225f;
                _scale += 1.5f;
                m_Line2[i].transform.localScale = new Vector3(0.5f, _scale);

                // 각도를 구한다.
                Vector3 _vecTest = m_Point2[i].transform.localPosition - m_Point2[0].transform.localPosition;
                float _temp = _vecTest.y;
                float _degree = Mathf.Atan2(_vecTest.x, _vecTest.y) * Mathf.Rad2Deg;


                m_Line2[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -_degree + 180));
            }
        }

        for (int i = 0; i < m_Point2.Length; i++)
        {
            m_Point2[i].SetActive(false);
        }

        for (int i = 0; i < m_Line2.Length; i++)
        {
            m_Line2[i].GetComponent<UISprite>().color = Color.blue;
        }
    }

    /// <summary>
    /// 오른쪽 카드 포인트 계산.
    /// </summary>
    void calRightPoint()
    {
        // Uses the same stat mapping and constants as calLeftPoint, so both cards share the same
        // axes and can be compared directly; captions are not changed here.
        for (int i = 0; i < m_Point2.Length; i++)
        {
            m_Line2[i].SetActive(true);
            m_Point2[i].SetActive(true);
        }

        float _basepos = 40f;
        float _standard = 100f - _basepos;

        float _a, _b, _c, _d, _e = 0;
        // IsPitcher(1) reads the right card; any index other than 0 selects it.
        bool ispitcher = IsPitcher(1);

        if (ispitcher)
        {
            _a = m_RightInfo.GetTotalPitcherControl(PLAYERCARD_ADD_STAT.P_CONTROL) - _basepos;
            _b = m_RightInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_STAMINA, BPLAYER_STATCOMMON.eBPS_STRENGTH) - _basepos;
            _c = m_RightInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_SPIRITS, BPLAYER_STATCOMMON.eBPS_SPRITS) - _basepos;
            _d = m_RightInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_RECOVERY, BPLAYER_STATCOMMON.eBPS_RECOVERY) - _basepos;
            _e = m_RightInfo.GetTotalPitcherSpeed(PLAYERCARD_ADD_STAT.P_SPEED) - _basepos;
        }
        else
        {
            _a = m_RightInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_POWER, BPLAYER_STATBATTER.eBPSB_BATTER_POWER) - _basepos;
            _b = m_RightInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_RCONTACT, BPLAYER_STATBATTER.eBPSB_VSR_CONTACT) - _basepos;
            _c = m_RightInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_THROW, BPLAYER_STATCOMMON.eBPS_THROW) - _basepos;
            _d = m_RightInfo.GetTotalCommonStatus(PLAYERCARD_ADD_STAT.C_SPEED, BPLAYER_STATCOMMON.eBPS_SPEED) - _basepos;
            _e = m_RightInfo.GetTotalBatterStatus(PLAYERCARD_ADD_STAT.B_LCONTACT, BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) - _basepos;
        }

        float _test = m_Point2[0].transform.localPosition.x;
        float _temp = _a * (35.57f / _standard);
        _temp -= 19.1f;
        m_Point2[0].transform.localPosition = new Vector3(_test, _temp);
        m_Point2[1].transform.localPosition = new Vector3((37.67f / _standard) * _b - 108.77f, (8.5f / _standard) * _b - 33.1f);
        m_Point2[2].transform.localPosition = new Vector3((23.5f / _standard) * _c - 115.9f, (-36.2f / _standard) * _c - 55.2f);
        m_Point2[3].transform.localPosition = new Vector3((-23.5f / _standard) * _d - 139.3f, (-36.2f / _standard) * _d - 55.2f);
        m_Point2[4].transform.localPosition = new Vector3((-38.6f / _standard) * _e - 146.4f, (8.5f / _standard) * _e - 33.1f);

    }

    /// <summary>
    /// 저장된 카드 삭제
    /// </summary>
    /// <param name="IsLeft">true가 왼쪽, false가 오른쪽 카드</param>
    public void CardClear(bool IsLeft = true)
    {
        // Only the card reference is dropped. ShowGraph then hides that side's lines and points,
        // while a side that still holds a card keeps its lines on.
        if (IsLeft)
        {
            m_LeftInfo = null;
        }
        else
        {
            m_RightInfo = null;
        }

        ShowGraph();
    }

    /// <summary>
    /// 그래프 비활성화
    /// </summary>
    public void Exit()
    {
        // Drops both cards, so ShowGraph hides every line and point and IsEmpty returns true
        // afterwards.
        m_LeftInfo = null;
        m_RightInfo = null;

        ShowGraph();
    }

    /// <summary>
    /// 왼쪽, 오른쪽 데이터가 다 널이면 트루 반환, 아니면 폴스 반환
    /// </summary>
    /// <returns> bool </returns>
    public bool IsEmpty()
    {
        if (m_LeftInfo == null && m_RightInfo == null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 선수가 타자인지, 투수인지 판별한다.
    /// </summary>
    /// <param name="index">0이면 왼쪽카드, 그 외는 오른쪽 카드</param>
    /// <returns>true or false</returns>
    public bool IsPitcher(int index)
    {
        // A fresh base-info object is initialized from the card ID on each call, and the card
        // counts as a pitcher only when its main position equals the pitcher value; the chosen
        // side must hold a card.
        BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();

        if (index==0)
        {
            bPlayerCardBaseInfo.initialize(m_LeftInfo.GetCardID());

            if (bPlayerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                return true;
            }

            return false;
        }
        else
        {
            bPlayerCardBaseInfo.initialize(m_RightInfo.GetCardID());

            if (bPlayerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 그래프 활성화 및 비활성화
    /// </summary>
    public void ShowGraph()
    {
        // For an empty side both lines and points are hidden; for a filled side only the lines are
        // turned back on, because the points stay hidden after layout.
        if (m_RightInfo == null)
        {
            for (int i = 0; i < m_Line2.Length; i++)
            {
                m_Line2[i].SetActive(false);
                m_Point2[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_Line2.Length; i++)
            {
                if (!m_Line2[i].activeSelf)
                    m_Line2[i].SetActive(true);
            }
        }

        if (m_LeftInfo == null)
        {
            for (int i = 0; i < m_Line1.Length; i++)
            {
                m_Line1[i].SetActive(false);
                m_Point1[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_Line1.Length; i++)
            {
                if (!m_Line1[i].activeSelf)
                    m_Line1[i].SetActive(true);
            }
        }
    }

    void setLabel()
    {
        //Set Label 
        bool ispitcher = IsPitcher(0);

        // Batter and pitcher captions come from different string IDs chosen by the left card's
        // role; the right card's role does not change them.
        if (!ispitcher)
        {
            m_Label[0].text = BCommonStringTBL.GetStringG(220005);
            m_Label[1].text = BCommonStringTBL.GetStringG(220004);
            m_Label[2].text = BCommonStringTBL.GetStringG(220007);
            m_Label[3].text = BCommonStringTBL.GetStringG(220006);
            m_Label[4].text = BCommonStringTBL.GetStringG(220003);
        }
        else
        {
            m_Label[0].text = BCommonStringTBL.GetStringG(220008);
            m_Label[1].text = BCommonStringTBL.GetStringG(220010);
            m_Label[2].text = BCommonStringTBL.GetStringG(220012);
            m_Label[3].text = BCommonStringTBL.GetStringG(220011);
            m_Label[4].text = BCommonStringTBL.GetStringG(220009);
        }
    }
}
