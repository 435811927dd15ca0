/*
 * Lets the player choose how many units of a stack to use at once, with x1, x5 or the computed
 * cap, and x10 options. SetItem must run first: it stores the item, fills the labels, works out
 * the usable cap, then enables the buttons and the grade icons. The cap comes from the stack size,
 * the item's own limit and the free-space counts passed in. Each button handler sets _itemCount
 * and calls UseButton, which checks inventory room for item random boxes and then sends the open
 * request to the inventory scene manager.
 */
using UnityEngine;

public class InventoryUsePopup : MonoBehaviour
{
    public UISprite[] m_Grade = new UISprite[6];
    public UISprite[] m_StaffGrade = new UISprite[3];
	
	public UIButton m_Ok;
	public UIButton m_Cancle;
	public UIToggle m_OneButton;
	public UIToggle m_MaxButton;
	public UIToggle m_TenButton;
	public UILabel m_ItemName;
	public UILabel m_Title;
	public UILabel m_InfoTitle;
	public UILabel m_Infomation;
	public UITexture m_ItemIcon;
	public UILabel m_UseInfo;
	public GameObject m_GradeGroup;
	
	private ushort _itemCount; // 몇개를 썻는지..
	private ItemInfo m_CuritemInfo = null;
	private InvenData m_CuritemData = null;
	/// <summary>
	/// The most units usable at once; MaxCountCal sets it and setInfoString can only lower it.
	/// </summary>
	private int _maxUseCount;
	
	public void SetItem(ItemInfo CuritemInfo, InvenData CuritemData, int[] _useCount)
	{
		if (null != m_CuritemInfo)
			m_CuritemInfo = null;
		if (null != m_CuritemData)
			m_CuritemData = null;
		m_CuritemInfo = CuritemInfo;
		m_CuritemData = CuritemData;
		
		m_ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(CuritemInfo);
		string name = BCommonStringTBL.GetStringG(CuritemInfo.ItemNameIndex);
		m_Title.text = name;
		m_ItemName.text = name;
		m_Infomation.text = Utility.GetLinePeedText( BCommonStringTBL.GetStringG(CuritemInfo.ItemDescIndex));

		m_UseInfo.gameObject.SetActive(false);
		
		m_OneButton.Text = "X 1";
		m_MaxButton.Text = "X 5";
		m_TenButton.Text = "X 10";
		
		m_OneButton.value = true;
		
		// The order matters: MaxCountCal sets the first cap, setInfoString may lower it, and
		// SetButton reads the final value.
		MaxCountCal();
		setInfoString(_useCount);
		
		
		SetButton();
		
		// Only E_USE items show grade stars; other items hide the grade group and move the info
		// labels to the alternate position 1.
		if(CuritemInfo.ItemUsing == ItemInfo.E_ITEM_USING.E_USE)
		{
			setGrade();	
		}
		else
		{
			m_GradeGroup.SetActive(false);
			m_InfoTitle.GetComponent<UIPosition>().SetChangePosition(1);
			m_Infomation.GetComponent<UIPosition>().SetChangePosition(1);
		}
		
		_itemCount = 1;
	}
	
	private void MaxCountCal()
	{
		// The cap is the smaller of the stack count and MaxUseCount; for example a stack of 30
		// with a MaxUseCount of 10 gives 10.
		_maxUseCount = m_CuritemData.StackCount;
		if(_maxUseCount > m_CuritemInfo.MaxUseCount)
		{
			_maxUseCount = (int)m_CuritemInfo.MaxUseCount;
		}
	}
	
#region 스태프의 보유수/빈칸을 체크해서 사용가능 갯수를 맞춘다.
	/// <summary>
	/// 스태프의 보유수/빈칸을 체크해서 사용가능 갯수를 맞춘다.
	/// </summary>
	private void setInfoString(int[] _input)
	{
		// The batter, pitcher, staff and coach cases read _input at indices 0, 1, 2 and 3. Each
		// case lowers the cap to that count and shows a notice with the new cap only when the cap
		// was higher. Types not listed leave the cap unchanged.
		switch(m_CuritemInfo.InvenCheckType)
		{
		case ItemInfo.E_INVEN_CHECK_TYPE.eICT_ALL_INVEN_CHECK :
            int _playerKindCur = _input[0];
			int _playerKindMax = _input[1];
			// This case takes the smallest entry of the whole array; for example counts {4, 7, 2,
			// 9} lower a cap of 10 to 2.
			int aa = (int)Mathf.Min(_input);
			if(_maxUseCount > aa)
			{
				_maxUseCount = aa;
				m_UseInfo.gameObject.SetActive(true);
				m_UseInfo.text = string.Format(BCommonStringTBL.GetStringG(1181390), _maxUseCount);
			}	
			break;
		case ItemInfo.E_INVEN_CHECK_TYPE.eICT_BATTER_INVEN_CHECK :
			_playerKindCur = _input[0];
			if(_maxUseCount > _playerKindCur)
			{
				_maxUseCount = _playerKindCur;
				m_UseInfo.gameObject.SetActive(true);
				m_UseInfo.text = string.Format(BCommonStringTBL.GetStringG(1181389), _maxUseCount);
			}	
			break;
		case ItemInfo.E_INVEN_CHECK_TYPE.eICT_PITCHER_INVEN_CHECK :
			_playerKindCur = _input[1];
			if(_maxUseCount > _playerKindCur)
			{
				_maxUseCount = _playerKindCur;
				m_UseInfo.gameObject.SetActive(true);
				m_UseInfo.text = string.Format(BCommonStringTBL.GetStringG(1181388), _maxUseCount);
			}	
			break;
		case ItemInfo.E_INVEN_CHECK_TYPE.eICT_STAFF_INVEN_CHECK :
			_playerKindCur = _input[2];
			if(_maxUseCount > _playerKindCur)
			{
				_maxUseCount = _playerKindCur;
				m_UseInfo.gameObject.SetActive(true);
				m_UseInfo.text = string.Format(BCommonStringTBL.GetStringG(7000871), _maxUseCount);
			}	
			break;
		case ItemInfo.E_INVEN_CHECK_TYPE.eICT_COACH_INVEN_CHECK :
			_playerKindCur = _input[3];
			if(_maxUseCount > _playerKindCur)
			{
				_maxUseCount = _playerKindCur;
				m_UseInfo.gameObject.SetActive(true);
				m_UseInfo.text = string.Format(BCommonStringTBL.GetStringG(7000872), _maxUseCount);
			}	
			break;
		}
	}
#endregion
	
	private void SetButton()
	{
		// A cap of exactly 1 allows only x1, and exactly 10 allows all three buttons as labelled.
		// Any other cap relabels the middle button with the cap and disables x10, so a cap of 7
		// shows X 1, X 7 and a disabled X 10.
		if(_maxUseCount == 1)
		{
			m_MaxButton.Text = "X 5";
			m_TenButton.Text = "X 10";
			
			m_MaxButton.GetComponent<UIButton>().isEnabled = false;
			m_TenButton.GetComponent<UIButton>().isEnabled = false;
			m_OneButton.GetComponent<UIButton>().isEnabled = true;
		}
		else if(_maxUseCount == 10)
		{
			m_OneButton.Text = "X 1";
			m_MaxButton.Text = "X 5";
			m_TenButton.Text = "X 10";
			
			m_OneButton.GetComponent<UIButton>().isEnabled = true;
			m_MaxButton.GetComponent<UIButton>().isEnabled = true;
			m_TenButton.GetComponent<UIButton>().isEnabled = true;
		}
		else
		{
			m_MaxButton.Text = "X " + _maxUseCount.ToString("0");
			
			m_OneButton.GetComponent<UIButton>().isEnabled = true;
			m_MaxButton.GetComponent<UIButton>().isEnabled = true;
			m_TenButton.GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	private void setGrade()
	{
		m_InfoTitle.GetComponent<UIPosition>().SetChangePosition(0);
		m_Infomation.GetComponent<UIPosition>().SetChangePosition(0);
		if(!m_GradeGroup.activeSelf)
		{
			m_GradeGroup.SetActive(true);
		}
		// Stars appear only for check types whose enum value is below eICT_STAFF_INVEN_CHECK;
		// every other type hides the group and returns.
		if(m_CuritemInfo.InvenCheckType < ItemInfo.E_INVEN_CHECK_TYPE.eICT_STAFF_INVEN_CHECK)
		{
			for(int i = 0; i < m_Grade.Length; i++)
			{
				m_Grade[i].gameObject.SetActive(true);
			}
		}
		else
		{
			if(m_GradeGroup.activeSelf)
			{
				m_GradeGroup.SetActive(false);
			}
			
			return;
		}
		
		// All six sprites are active at this point. The first MaxGrade sprites are hidden, then
		// the first MinGrade-1 are shown again. For example, MaxGrade 5 and MinGrade 3 hide
		// sprites 0 to 4, re-show 0 and 1, and leave sprite 5 active.
		int _max = (int)m_CuritemInfo.MaxGrade;
		int _min = (int)m_CuritemInfo.MinGrade - 1;
		if(_min < 0)
		{
			_min = 0;
		}
		
		for(int j = 0; j < _max; j++)
		{
			m_Grade[j].gameObject.SetActive(false); 
		}
		
		for(int j = 0; j < _min; j++)
		{
			m_Grade[j].gameObject.SetActive(true); 
		}
	}
	
	public void OneButton()
	{
		_itemCount = 1;
		UseButton();
	}
	
	public void TenButton()
	{
		// The state set by SetButton is checked again here, so a disabled x10 sends no request.
		if(!m_TenButton.GetComponent<UIButton>().isEnabled)
		{
			return;
		}
		
		_itemCount = 10;
		UseButton();
	}
	
	public void MaxButton()
	{
		if(!m_MaxButton.GetComponent<UIButton>().isEnabled)
		{
			return;
		}
		
		// The label decides the count: "X 5" uses five, and any other label uses the cap. A cap of
		// exactly 5 or 10 also leaves "X 5" and gives five.
		if(m_MaxButton.Text != "X 5")
		{
			_itemCount = (ushort)_maxUseCount;
		}
		else
		{
			_itemCount = 5;
		}
		UseButton();
	}
	
	public void UseButton()
	{
        // When CheckInven4RandomBox returns false for an item random box, an OK popup is shown and
        // no request is sent.
        if (m_CuritemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX)
        {
            if (!GlobalData.GetLevelManager().m_MyItemManager.CheckInven4RandomBox())
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(
                        BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false, null, null)
                        );
                return;
            }
        }
		
		InventorySceneManager scene = (InventorySceneManager)GlobalData.GetGameManager();
		// The request carries the stack's unique ID and the chosen count; the popup is not closed
		// here.
		scene.REQ_RANDOMBOX_OPEN(3, (int)m_CuritemData.ItemUniqueID, _itemCount);
	}

}
