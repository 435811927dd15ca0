/*
 * Draws the golden-ball roulette board and gauge and forwards player actions to
 * GoldenBallSceneManager. Awake creates three board prefabs with 2, 4 and 10 balls. After that,
 * only the board matching the table entry's DisplayBallCount is active. Server replies reach this
 * class through Initialize, SetResult and GoldenBallStart. Clicks reach it through ClickStart and
 * OnClickUpdateList, which send a request only when the held point count covers the table cost.
 * The gauge lights _tryCount % 6 pips and plays the full effect at remainder 5. The last 10 result
 * strings are kept as history and saved through the history DB.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldenBallSceneUI : MonoBehaviour
{
    private GoldenBallSceneManager m_manager;

    public GameObject m_HomeButton;

    /// <summary>
    /// Indexed with (int)m_Type, so the enum values must match the slots makeBoard fills: 0 for two
    /// balls, 1 for four, 2 for ten.
    /// </summary>
    private GameObject[] _myBoard = new GameObject[3];

    private BGoldenBallTBL _TBL;

    private GoldenBallInfo _BoardInfo;

    private int _InfoIndex;

    private uint m_RoulettePoint;

    public UILabel JackPotLabel;

    public UILabel RoulettePoint;

    public GameObject Eff_Gauge_Full;

    public UISprite[] RouletteTryCount = new UISprite[5];

    public UILabel[] RouletteTryList = new UILabel[10];

    public UILabel ListUpBall;

    public UILabel TryBall;

    public UIButton m_SpinButton;

    public UIButton m_ListUpButton;

    public UISprite m_ModeSprite;

    public UILabel m_ModeLabel;

    /// <summary>
    /// Starts as ROULETTE_END, so the first real type passed to UpdateInfo always differs and
    /// switches on one board.
    /// </summary>
    private BoardType m_Type = BoardType.ROULETTE_END;

    /// <summary>
    /// Local try count; it only grows, because Initialize keeps the larger value and SetResult adds
    /// one per real spin.
    /// </summary>
    private uint _tryCount;

    private bool Init;

    /// <summary>
    /// Set by ClickStart and cleared by SetHistoryString; it makes the newest history line animate
    /// once.
    /// </summary>
    public bool _StringUp;

    public int _NowList;

    public int _NextList;

    private List<string> historyString = new List<string>();

    /// <summary>
    /// Set when the last result grants a free extra spin; ClickStart then sends the one-more
    /// trigger.
    /// </summary>
    public bool OneMore;

    public void Awake()
    {
        // The loading overlay stays up until Initialize finishes.
        GameUI.ActiveLoadingUI(true, string.Empty);
        makeBoard();
    }

    /// <summary>
    /// Called from the info reply with all four arguments and from the list-change reply with two.
    /// In the second case the defaults 0 and 0 apply, so the one-more branch needs board index 0
    /// and slot 0 flagged OneMore.
    /// </summary>
    public void Initialize(int _index, uint tryCount, int _befordindex = 0, byte _Resultindex = 0)
    {
        if (m_manager == null)
        {
            m_manager = (GoldenBallSceneManager)GlobalData.GetGameManager();
        }
        if (_TBL == null)
        {
            _TBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GOLDENBALL_TBL) as BGoldenBallTBL);
        }
        SetInfoUI((uint)_index);
        // A smaller count from the server never lowers the local count.
        if (_tryCount < tryCount)
        {
            _tryCount = tryCount;
        }
        // A free spin is pending when spins have happened, the item at _Resultindex is flagged
        // OneMore and the previous board index equals the current one.
        if (tryCount > 0u && _BoardInfo.ItemInfoList[_Resultindex].OneMore && _befordindex == _index)
        {
            OneMore = true;
            // The pending spin is not counted. With _tryCount 6 the remainder is 5 and the gauge
            // shows full; with 8 it is 1 and one pip lights. Because _tryCount is at least
            // tryCount, which is over 0 here, the subtraction cannot wrap.
            uint num = _tryCount - 1u;
            uint num2 = num % 6u;
            // The board stays the same for the free spin.
            _NextList = _index;
            Debug.LogError("_spritecount : " + num2.ToString());
            int i = 0;
            while (i < RouletteTryCount.Length)
            {
                RouletteTryCount[i].gameObject.SetActive(false);
                i++;
            }
            if (num2 == 5u)
            {
                Eff_Gauge_Full.SetActive(true);
                Eff_Gauge_Full.GetComponent<Animation>().Play();
                // Shows the stored result on the board without spinning.
                _myBoard[(int)m_Type].GetComponent<RouletteBoard>().ShowOnlyResult(_BoardInfo, _Resultindex, true);
            }
            else
            {
                Eff_Gauge_Full.SetActive(false);
                Eff_Gauge_Full.GetComponent<Animation>().Stop();
                for (int j = 0; j < num2; j++)
                {
                    // Pips light only when the remainder fits the pip array; in this branch it is
                    // 0 to 4.
                    if (num2 <= RouletteTryCount.Length)
                    {
                        RouletteTryCount[j].gameObject.SetActive(true);
                    }
                }
                _myBoard[(int)m_Type].GetComponent<RouletteBoard>().ShowOnlyResult(_BoardInfo, _Resultindex, false);
            }
        }
        else
        {
            uint num3 = _tryCount % 6u;
            for (int k = 0; k < RouletteTryCount.Length; k++)
            {
                RouletteTryCount[k].gameObject.SetActive(false);
            }
            if (num3 == 5u)
            {
                Eff_Gauge_Full.SetActive(true);
                Eff_Gauge_Full.GetComponent<Animation>().Play();
            }
            else
            {
                Eff_Gauge_Full.SetActive(false);
                Eff_Gauge_Full.GetComponent<Animation>().Stop();
                for (int l = 0; l < num3; l++)
                {
                    if (num3 <= RouletteTryCount.Length)
                    {
                        RouletteTryCount[l].gameObject.SetActive(true);
                    }
                }
            }
        }
        Init = true;
        // UpdateInfoLate redraws the gauge from _tryCount % 6, without the minus one used above.
        UpdateInfoLate();
        if (GameUI.s_IsActive_LoadingUI)
        {
            GameUI.ActiveLoadingUI(false, string.Empty);
        }
    }

    public void SetInfoUI(uint _index = 999999u)
    {
        // The sentinel 999999 means "use _NextList"; this is how UpdateUI moves to the next board
        // after a spin.
        if (_index == 999999u)
        {
            _index = (uint)_NextList;
        }
        if (_BoardInfo != null)
        {
            _BoardInfo = null;
        }
        _BoardInfo = _TBL.tryGetValue(_index);
        BoardType type = BoardType.ROULETTE_END;
        m_ModeSprite.color = Color.white;
        // Sets the mode color and label by ball count. Any other count is logged and returns
        // before UpdateInfo, leaving the old board showing.
        switch (_BoardInfo.DisplayBallCount)
        {
            case 2:
                type = BoardType.ROULETTE_TWO;
                m_ModeSprite.color = new Color(1f, 0.7254902f, 0f);
                m_ModeLabel.text = BCommonStringTBL.GetStringG(7000443u);
                break;
            case 4:
                type = BoardType.ROULETTE_FOUR;
                m_ModeSprite.color = new Color(0f, 0.54509807f, 1f);
                m_ModeLabel.text = BCommonStringTBL.GetStringG(7000442u);
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_CHANCE);
                break;
            case 10:
                type = BoardType.ROULETTE_TEN;
                m_ModeLabel.text = BCommonStringTBL.GetStringG(7000441u);
                break;
            default:
                Debug.LogError("GOLDENBALL TBL ERROR COUNT : " + _BoardInfo.DisplayBallCount.ToString());
                return;
        }
        UpdateInfo(type);
    }

    public void UpdateInfo(BoardType _type = BoardType.ROULETTE_END)
    {
        // ROULETTE_END means keep the current board type.
        if (_type == BoardType.ROULETTE_END)
        {
            _type = m_Type;
        }
        // The board is only switched when the type changes, and m_Type is then taken again from
        // DisplayBallCount.
        if (_type != m_Type)
        {
            switch (_BoardInfo.DisplayBallCount)
            {
                case 2:
                    m_Type = BoardType.ROULETTE_TWO;
                    break;
                case 4:
                    m_Type = BoardType.ROULETTE_FOUR;
                    break;
                case 10:
                    m_Type = BoardType.ROULETTE_TEN;
                    break;
                default:
                    Debug.LogError("GOLDENBALL TBL ERROR COUNT : " + _BoardInfo.DisplayBallCount.ToString());
                    return;
            }
            for (int i = 0; i < _myBoard.Length; i++)
            {
                _myBoard[i].SetActive(false);
            }
            _myBoard[(int)m_Type].SetActive(true);
        }
        // The item list is reloaded on every call, even when the board type is unchanged.
        _myBoard[(int)m_Type].GetComponent<RouletteBoard>().SetItemList(_BoardInfo);
        InfoUpdate();
    }

    public void InfoUpdate()
    {
        RoulettePoint.text = "0";
        // The held count of item 3000012 is the point balance that ClickStart and
        // OnClickUpdateList compare costs against.
        m_RoulettePoint = (uint)GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000012u);
        RoulettePoint.text = m_RoulettePoint.ToString();
    }

    public void UpdateInfoLate()
    {
        JackPotLabel.text = string.Format(BCommonStringTBL.GetStringG(7000363u), _BoardInfo.JackPot);
        // With _tryCount 11 the remainder is 5, which starts the full effect and its sound. With 7
        // the remainder is 1, which lights one pip and plays the charge sound.
        uint num = _tryCount % 6u;
        for (int i = 0; i < RouletteTryCount.Length; i++)
        {
            RouletteTryCount[i].gameObject.SetActive(false);
        }
        if (num == 5u)
        {
            Eff_Gauge_Full.SetActive(true);
            Eff_Gauge_Full.GetComponent<Animation>().Play();
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_GAUGEFULL);
        }
        else
        {
            Eff_Gauge_Full.SetActive(false);
            Eff_Gauge_Full.GetComponent<Animation>().Stop();
            for (int j = 0; j < num; j++)
            {
                if (num <= RouletteTryCount.Length)
                {
                    RouletteTryCount[j].gameObject.SetActive(true);
                }
            }
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_GAUGECHARGE);
        }
        // Shows the point cost of a list change and of a spin for the current board.
        ListUpBall.text = " x" + _BoardInfo.UserGoldenBallCount4ListUP;
        TryBall.text = " x" + _BoardInfo.UseGoldenBallCount;
        SetHistoryString();
    }

    public void SetHistoryString()
    {
        for (int i = 0; i < RouletteTryList.Length; i++)
        {
            RouletteTryList[i].gameObject.SetActive(false);
        }
        // If there are more entries than labels, nothing is shown and an error is logged;
        // AddHistory and SetHistory keep the list at 10 or fewer.
        if (historyString.Count > RouletteTryList.Length)
        {
            Debug.LogError("ERRORRRRRRR");
            Debug.LogError(string.Concat(new object[]
            {
                "historyString.Count",
                historyString.Count,
                " RouletteTryList.Length   :",
                RouletteTryList.Length
            }));
        }
        else
        {
            for (int j = 0; j < historyString.Count; j++)
            {
                RouletteTryList[j].gameObject.SetActive(true);
                RouletteTryList[j].text = historyString[j];
            }
            // Init is false until the first Initialize, so the history shown on scene load does
            // not animate.
            if (Init && _StringUp)
            {
                RouletteTryList[historyString.Count - 1].GetComponent<Animation>().Play();
            }
            _StringUp = false;
        }
    }

    public void OnHome()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    public void ClickStart()
    {
        // Clicks are ignored while the board is spinning.
        if (_myBoard[(int)m_Type].GetComponent<RouletteBoard>().IsPlay())
        {
            return;
        }
        if (!OneMore)
        {
            // The spin is only requested when the balance covers UseGoldenBallCount; otherwise a
            // popup is shown and nothing is sent.
            if (_BoardInfo.UseGoldenBallCount <= m_RoulettePoint)
            {
                m_manager._R_GOLDENBALL_TRIGGER(false);
                m_SpinButton.isEnabled = false;
                m_ListUpButton.isEnabled = false;
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_SPIN);
                _StringUp = true;
            }
            else
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000370u), false, null, null, string.Empty));
            }
            // A paid attempt always clears the free-spin flag, whether or not the request went
            // out.
            OneMore = false;
        }
        else
        {
            // The free spin skips the cost check and sends the one-more trigger.
            m_manager._R_GOLDENBALL_TRIGGER(true);
            m_SpinButton.isEnabled = false;
            m_ListUpButton.isEnabled = false;
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_SPIN);
            _StringUp = true;
            OneMore = false;
        }
    }

    public void GoldenBallStart()
    {
        // Starts the spin animation toward the slot set by SetResult, then refreshes the balance
        // after the server reduced it.
        _myBoard[(int)m_Type].GetComponent<RouletteBoard>().RoulettePlay();
        InfoUpdate();
    }

    public void OnClickUpdateList()
    {
        if (_myBoard[(int)m_Type].GetComponent<RouletteBoard>().IsPlay())
        {
            return;
        }
        // Sends the list-change request only when the balance covers UserGoldenBallCount4ListUP.
        if (_BoardInfo.UserGoldenBallCount4ListUP <= m_RoulettePoint)
        {
            m_manager._R_GOLDENBALL_CHANGE();
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_GOLDENBALL_REFRESH);
        }
        else
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000370u), false, null, null, string.Empty));
        }
    }

    /// <summary>
    /// When _history is true the entry is only replayed into the list: the board result is not set
    /// and the try count is not raised.
    /// </summary>
    public void SetResult(int _index, bool isDouble, bool _history = false)
    {
        if (!_history)
        {
            _myBoard[(int)m_Type].GetComponent<RouletteBoard>().SetReult(_index, isDouble);
        }
        // A result whose item is missing from the item table adds no history entry but still
        // counts as a try.
        if (BItemTBL.GetItem(_BoardInfo.ItemInfoList[_index].ItemID) != null)
        {
            uint num = _BoardInfo.ItemInfoList[_index].ItemCount;
            string input = string.Empty;
            if (isDouble)
            {
                // For example, ItemCount 5 with JackPot 3 gives "x15"; the two bracketed prefixes
                // give double and normal results different colors.
                num *= _BoardInfo.JackPot;
                input = string.Format("[02d0f2]{0}", BCommonStringTBL.GetStringG(BItemTBL.GetItem(_BoardInfo.ItemInfoList[_index].ItemID).ItemNameIndex) + "  x" + num);
            }
            else
            {
                input = string.Format("[bbb9aa]{0}", BCommonStringTBL.GetStringG(BItemTBL.GetItem(_BoardInfo.ItemInfoList[_index].ItemID).ItemNameIndex) + "  x" + num);
            }
            AddHistory(input);
        }
        if (!_history)
        {
            _tryCount += 1u;
        }
    }

    private void makeBoard()
    {
        // Each slot is loaded only if it is empty, so a repeated call does not make duplicate
        // boards.
        if (_myBoard[0] == null)
        {
            _myBoard[0] = (UnityEngine.Object.Instantiate(Resources.Load("UI/GoldenBall/RouletteBoard_2")) as GameObject);
        }
        if (_myBoard[1] == null)
        {
            _myBoard[1] = (UnityEngine.Object.Instantiate(Resources.Load("UI/GoldenBall/RouletteBoard_4")) as GameObject);
        }
        if (_myBoard[2] == null)
        {
            _myBoard[2] = (UnityEngine.Object.Instantiate(Resources.Load("UI/GoldenBall/RouletteBoard_10")) as GameObject);
        }
        for (int i = 0; i < _myBoard.Length; i++)
        {
            if (_myBoard[i] != null)
            {
                GameObject gameObject = GameObject.Find("GoldenBall");
                if (gameObject != null)
                {
                    // All boards sit under "GoldenBall" at the same offset and start active;
                    // UpdateInfo later hides all but one.
                    _myBoard[i].transform.parent = gameObject.transform;
                    _myBoard[i].transform.localPosition = new Vector3(0f, -22.16f, 0f);
                    _myBoard[i].transform.localScale = Vector3.one;
                    _myBoard[i].SetActive(true);
                }
            }
        }
    }

    public void SetHistory(string[] _input)
    {
        for (int i = 0; i < _input.Length; i++)
        {
            historyString.Add(_input[i]);
        }
        // The list is trimmed to the newest 10 entries by dropping the oldest first; nothing is
        // saved here.
        while (historyString.Count > 10)
        {
            historyString.RemoveAt(0);
        }
    }

    public void AddHistory(string _input)
    {
        historyString.Add(_input);
        while (historyString.Count > 10)
        {
            historyString.RemoveAt(0);
        }
        // Saves after trimming, so at most 10 entries are written.
        GlobalData.GetLevelManager().m_GameDataStorage.m_MyGoldenballHistoryDB.WriteData();
    }

    public string[] GetHistory()
    {
        // Returns a copy, so callers cannot change the stored list.
        return historyString.ToArray();
    }

    public void RouletteHistorySetting(int _index)
    {
    }
}
