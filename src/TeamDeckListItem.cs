/*
 * Represents one row in a draggable list of team decks and sets its look from two inputs: Able,
 * whether the deck can be chosen, and a state of NORMAL, ABLE or CLICK. Init stores the deck data
 * and index, writes the condition text, its color and the deck name, applies the sprite for the
 * current state, and shows the highlight when this deck is the applied one. OnClick resets every
 * sibling to ABLE or NORMAL according to that sibling's own Able flag, marks this row CLICK and
 * passes its index to onClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamDeckListItem : UIDragScrollView
{
    public int _Index; //팀 덱 인덱스

    public BTeamDeckData _info; // 관리할 팀덱정보.

    TeamDeckListItem_State _state; // State

    bool Able; //클릭가능상태

    public UISprite m_Bg_Selected; //선택된 배경 이미지.
    public UISprite m_BG;
    public UILabel m_DeckName;

    /// <summary>
    /// Sprite names set in Init. setSprite and SetState pick one by state and Able and apply it to
    /// all four button sprites and the background, so the row does not change its look on hover or
    /// press.
    /// </summary>
    string _nor;
    string _norHover;
    string _able;
    string _ableHover;

    /// <summary>
    /// The row's own button, cached in Init; SetState and setSprite write through it, so Init must
    /// run before either is called.
    /// </summary>
    UIButton _this;

    public ClickDelegate clickdelegate;

    /// <summary>
    /// Invoked from OnClick with _Index after every row's state has been updated; when it is null,
    /// a click only changes visuals.
    /// </summary>
    public Action<int> onClick;

    public void Init(BTeamDeckData info, int idx, bool _use = false, bool _click = false)
    {
        // A null info keeps the previously stored _info, which the label and name code below then
        // reads, so the first Init needs non-null data.
        if(info != null)
        {
            _info = info;
        }

        _Index = idx;
        Able = _use; //클릭가능상태 인가?

        if (_click)
        {
            _state = TeamDeckListItem_State.CLICK;
        }
        else
        {
            _state = TeamDeckListItem_State.NORMAL;
        }

        _this = GetComponent<UIButton>();

        m_DeckName.text = BCommonStringTBL.GetStringG(getString());  // 팀덱이름이 삭제됨. 컨디션으로 문자열 교체. 3108
        settingLabelColor(); // 컨디션에 따른 라벨 색 변경 

        // The deck name is written to a child object found by name; Init expects that child to
        // exist and to carry a UILabel.
        transform.Find("TeamDeckList_Item_Value").gameObject.GetComponent<UILabel>().text = _info.GetName();

        // The sprite names must be assigned before setSprite, which reads them.
        _nor = "com_btnbox01_non";
        _norHover = "com_select01";
        _able = "com_btnbox01_blue";		
        _ableHover = "com_select01";

        setSprite();

        m_Bg_Selected.gameObject.SetActive(false);

        // The highlight starts off and is turned on only if this row's index is the deck currently
        // applied.
        UpdateAppliedTeamDeck();
    }

    /// <summary>
    /// Able is stored before the state change so setSprite picks the matching sprite; because the
    /// state becomes ABLE or NORMAL, a clicked row loses its CLICK look.
    /// </summary>
    public void SetAble(bool bAble)
    {
        Able = bAble;
        UpdateAppliedTeamDeck();
        if(Able)
        {
            SetState(TeamDeckListItem_State.ABLE);
        }
        else
        {
            SetState(TeamDeckListItem_State.NORMAL);
        }
    }

    public void UpdateAppliedTeamDeck()
    {
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() == _Index)
        {
            m_Bg_Selected.gameObject.SetActive(true);
        }
        else
        {
            m_Bg_Selected.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        //부모의 자식 오브젝트들의 상태를 검사.
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            // Every child under the parent is expected to carry a TeamDeckListItem, this row
            // included; this row is reset along with the others and then set to CLICK below.
            Transform child = transform.parent.GetChild(i);
            if (child.transform.gameObject.GetComponent<TeamDeckListItem>().Able)
            {
                child.transform.gameObject.GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.ABLE);
            }
            else
            {
                child.transform.gameObject.GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.NORMAL);
            }
        }
        //선택된 선수.
        SetState(TeamDeckListItem_State.CLICK);

        if(onClick != null)
        {
            onClick(_Index);
        }
    }

    public BTeamDeckData GetData()
    {
        // Reads the shared team deck table by _Index instead of returning _info; a missing entry
        // logs a warning and returns null.
        BTeamDeckTBL _TBl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
        BTeamDeckData _data = _TBl.GetTeamDeckData(_Index);

        if (_data == null)
        {
            Debug.LogWarning("BTeamDeckTBL Error");
        }
        return _data;
    }

    public void SetState(TeamDeckListItem_State eState)
    {
        if (eState != _state)
        {
            _state = eState;
        }

        // The CLICK case matches setSprite's CLICK case; any other state is passed on to
        // setSprite.
        if (_state == TeamDeckListItem_State.CLICK) //선택됨.
        {
            if (!Able) //선택되었지만 불가능함.
            {
                _this.normalSprite = _norHover;
                _this.hoverSprite = _norHover;
                _this.pressedSprite = _norHover;
                _this.disabledSprite = _norHover;
				m_BG.spriteName = _norHover;
            }
            else //선택됨..
            {
                _this.normalSprite = _ableHover;
                _this.hoverSprite = _ableHover;
                _this.pressedSprite = _ableHover;
                _this.disabledSprite = _ableHover;
                m_BG.spriteName = _ableHover;
            }
        }
        else
        {
            setSprite();
        }
    }

    private void setSprite()
    {
        // There are four outcomes: CLICK without Able uses _norHover, CLICK with Able uses
        // _ableHover, and any other state uses _nor or _able according to Able.
        if (_state == TeamDeckListItem_State.CLICK) //선택됨.
        {
            if (!Able) //선택되었지만 불가능함.
            {
                _this.normalSprite = _norHover;
                _this.hoverSprite = _norHover;
                _this.pressedSprite = _norHover;
                _this.disabledSprite = _norHover;
                m_BG.spriteName = _norHover;
            }
            else //선택됨..
            {
                _this.normalSprite = _ableHover;
                _this.hoverSprite = _ableHover;
                _this.pressedSprite = _ableHover;
                _this.disabledSprite = _ableHover;
                m_BG.spriteName = _ableHover;
            }
        }
        else
        {
            if (!Able) //아직 획득하지 않은 상태.
            {
                _this.normalSprite = _nor;
                _this.hoverSprite = _nor;
                _this.pressedSprite = _nor;
                _this.disabledSprite = _nor;
                m_BG.spriteName = _nor;
            }
            else
            {
                _this.normalSprite = _able;
                _this.hoverSprite = _able;
                _this.pressedSprite = _able;
                _this.disabledSprite = _able;
                m_BG.spriteName = _able;
            }
        }
    }

    /// <summary>
    /// 사용 가능한 팀 덱 체크.
    /// </summary>
    /// <returns></returns>
    bool CanIUse()
    {
        List<int> _list;
        // During the tutorial, the tutorial manager's deck list is checked instead of the level
        // manager's; the resulting list is then searched linearly for _Index.
        if (Singlton<TutoManager>.I.GetActive())
        {
            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager, out _list);
        }
        else
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, out _list);
        }

        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i] == _Index)
            {
                return true;
            }
        }

        return false;
    }

    uint getString()
    {
        // A TeamNumber of 0 reads row 0 of Condition and any other value reads row 1. The value at
        // column 1 maps to a string ID, and values outside 1..6 fall back to the text used for 1.
        if (_info.TeamNumber == 0)
        {
            switch (_info.Condition[0, 1])
            {
                case 1:
                    return 1181004;

                case 2:
                    return 1181005;

                case 3:
                    return 1181006;

                case 4:
                    return 1181007;

                case 5:
                    return 1181008; // 팀덱 조건 추가. 

                case 6:
                    return 7001331; // 대표자 사인 추가 

                default:
                    return 1181004;
            }
        }
        else
        {
            switch (_info.Condition[1, 1])
            {
                case 1:
                    return 1181004;

                case 2:
                    return 1181005;

                case 3:
                    return 1181006;

                case 4:
                    return 1181007;

                case 5:
                    return 1181008; // 팀덱 조건 추가. 

                case 6:
                    return 7001331; // 대표자 사인 추가 

                default:
                    return 1181004;
            }
        }
    }

    // 1412 팀 덱 컨디션에 따른 라벨 색 변경 함수
    void settingLabelColor()
    {
        // The gradient is reset first so that a row which showed condition 6 earlier does not keep
        // the gradient under a new condition.
        m_DeckName.applyGradient = false;
        if (_info.TeamNumber == 0)
        {
            // Uses the same row choice as getString. Values 1, 2 and any unlisted value get gray,
            // 3 to 5 each get a solid color, and 6 gets a two-tone gradient with a separate bottom
            // color.
            switch (_info.Condition[0, 1])
            {
                case 3:
                    m_DeckName.color = new Color(0.99607843f, 0.84705883f, 0.007843138f);	// gold
                    break;
                case 4:
                    m_DeckName.color = new Color(0.03137255f, 0.6509804f, 1f);	// cian
                    break;
                case 5:
                    m_DeckName.color = new Color(1f, 0.07450981f, 0.11372549f);	// red
                    break;
				case 6:
                    m_DeckName.applyGradient = true;
					m_DeckName.color = new Color(1f, 0.89411765f,0.54901963f ); // gold
                    m_DeckName.gradientBottom = new Color(0.7176471f, 0.58431375f, 0.40784314f);
                    break;
                default:
                    m_DeckName.color = new Color(0.54901963f, 0.54901963f, 0.54901963f); // gray
                    break;
            }
        }
        else
        {
            switch (_info.Condition[1, 1])
            {
                case 3:
                    m_DeckName.color = new Color(0.99607843f, 0.84705883f, 0.007843138f);	// gold
                    break;
                case 4:
                    m_DeckName.color = new Color(0.03137255f, 0.6509804f, 1f);	// cian
                    break;
                case 5:
                    m_DeckName.color = new Color(1f, 0.07450981f, 0.11372549f);	// red
                    break;
				case 6:
                    m_DeckName.applyGradient = true;
					m_DeckName.color = new Color(1f, 0.89411765f,0.54901963f ); // gold
                    m_DeckName.gradientBottom = new Color(0.7176471f, 0.58431375f, 0.40784314f);
                    break;
                default:
                    m_DeckName.color = new Color(0.54901963f, 0.54901963f, 0.54901963f); // gray
                    break;
            }
        }
    }
}
