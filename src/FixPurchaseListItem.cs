/*
 * Shows one owned monthly gift entry: remaining and total days, checked days as a slider, the item
 * name, and the attendance and paid extra-attendance buttons. OnEnter looks up the entry's row in
 * BFixPurchaseTBL and switches to the not-bought layout when the entry or the row is missing. The
 * button handlers re-read the stored entry. Attendance sends a check request through the scene
 * manager, and extra attendance passes the cost and remaining uses to AddAttendanceCall.
 */
using System;
using UnityEngine;

public class FixPurchaseListItem : MonoBehaviour
{
	public GameObject m_BuyGroup;
	public GameObject m_noBuyGroup;
	public UILabel m_RemainDay;
	public UILabel m_MaxDay;
	public UILabel m_CurrentDay;
	public UISlider m_PointSlider;
	public UILabel m_ItemName;
	public UISprite RemainDaySprite;

	public UIButton m_AttendanceBtn;
	public UIButton m_AddAttendanceBtn;
	public UILabel m_AddAttendanceInfo;
	public UILabel m_AddAttendancevalue;

	public GameObject Deletedesc;
	private FixPurchaseData m_FixPurchaseData;

	/// <summary>
	/// Both callbacks are invoked without a null check, so the owner must assign them before the
	/// buttons can be pressed.
	/// </summary>
	public Action<uint> DetailCall;
	public Action<FixPurchaseData, int, int> AddAttendanceCall;
	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void OnEnter(FixPurchaseData data, int count)
	{
		if (data != null)
		{
			m_FixPurchaseData = data;

			BFixPurchase fixdata = BFixPurchaseTBL.GetBFixPurchase(m_FixPurchaseData.m_UID);
			if (fixdata == null)
			{
				m_BuyGroup.SetActive(false);
				m_noBuyGroup.SetActive(true);
				return;
			}
			else
			{
				m_BuyGroup.SetActive(true);
				m_noBuyGroup.SetActive(false);
			}

			if (m_FixPurchaseData.m_RemainDay == 0)
			{
				Deletedesc.SetActive(true);
			}
			else
			{
				Deletedesc.SetActive(false);
			}

			// When m_Check is nonzero, the remaining days shown are one more than stored; a stored
			// 4 shows 5.
			if (m_FixPurchaseData.m_Check == 0)
			{
				m_RemainDay.text = m_FixPurchaseData.m_RemainDay.ToString();
			}
			else
			{
				m_RemainDay.text = (m_FixPurchaseData.m_RemainDay + 1).ToString();
			}
			m_MaxDay.text = fixdata.m_Day.ToString();
			m_CurrentDay.text = m_FixPurchaseData.m_CheckCount.ToString();

			// Fraction of days checked; 12 of 30 gives 0.4.
			m_PointSlider.value = (float)m_FixPurchaseData.m_CheckCount / (float)fixdata.m_Day;

			// main_bm03_2 is used when 1 to 3 days remain, or when none remain and not every day
			// was checked. main_bm03_3 is used otherwise, including 0 days left with every day
			// checked.
			if (m_FixPurchaseData.m_RemainDay <= 3)
			{
				if (m_FixPurchaseData.m_RemainDay == 0)
				{
					if (fixdata.m_Day == m_FixPurchaseData.m_CheckCount)
					{
						RemainDaySprite.spriteName = "main_bm03_3";
					}
					else
					{
						RemainDaySprite.spriteName = "main_bm03_2";
					}
				}
				else
				{
					RemainDaySprite.spriteName = "main_bm03_2";
				}

			}
			else
			{
				RemainDaySprite.spriteName = "main_bm03_3";
			}
			// When m_Check is 0, the attendance button is disabled and greyed, and extra
			// attendance can be bought while m_AddCheckCount is below the table's
			// AddAttendanceCount. A nonzero m_Check enables attendance and disables the extra
			// button.
			if (m_FixPurchaseData.m_Check == 0)
			{
				m_AttendanceBtn.isEnabled = false;
				m_AttendanceBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				if (m_FixPurchaseData.m_AddCheckCount >= fixdata.AddAttendanceCount)
				{
					SetAddAttendanceBtn(false);
				}
				else
				{
					SetAddAttendanceBtn(true);
				}
			}
			else
			{
				m_AttendanceBtn.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.1803922f, 0.8588236f, 0.1294118f, 1);
				m_AttendanceBtn.isEnabled = true;
				SetAddAttendanceBtn(false);
			}
			m_AddAttendanceInfo.text = string.Format(BCommonStringTBL.GetStringG(7001569), m_FixPurchaseData.m_AddCheckCount, fixdata.AddAttendanceCount);
			// Each extra attendance costs more: the base plus the uses so far times the increase,
			// e.g. 100 + 2 * 50 = 200.
			m_AddAttendancevalue.text = (fixdata.AddAttendanceCost + (m_FixPurchaseData.m_AddCheckCount * fixdata.AddAttendanceCostIncrease)).ToString();

			ItemInfo iteminfo = BItemTBL.GetItem((uint)fixdata.m_UID);
			m_ItemName.text = BCommonStringTBL.GetStringG((uint)iteminfo.ItemNameIndexSub);
		}
		else
		{
			m_BuyGroup.SetActive(false);
			m_noBuyGroup.SetActive(true);
		}

		if (count % 2 == 0)
		{
			gameObject.transform.GetComponent<UISprite>().spriteName = "com_list01";
		}
		else
		{
			gameObject.transform.GetComponent<UISprite>().spriteName = "com_list02";
		}
	}
	/// <summary>
	/// Children named Label, value and Background2 must exist under the button; the disabled state
	/// is shown by halving their alpha.
	/// </summary>
	private void SetAddAttendanceBtn(bool bEnabled)
	{
		m_AddAttendanceBtn.isEnabled = bEnabled;
		if (bEnabled)
		{
			m_AddAttendanceBtn.transform.FindChild("Label").GetComponent<UILabel>().alpha=1.0f;
			m_AddAttendanceBtn.transform.FindChild("value").GetComponent<UILabel>().alpha = 1.0f;
			m_AddAttendanceBtn.transform.FindChild("Background2").GetComponent<UISprite>().alpha = 1.0f;
			
		}
		else
		{
			m_AddAttendanceBtn.transform.FindChild("Label").GetComponent<UILabel>().alpha = 0.5f;
			m_AddAttendanceBtn.transform.FindChild("value").GetComponent<UILabel>().alpha = 0.5f;
			m_AddAttendanceBtn.transform.FindChild("Background2").GetComponent<UISprite>().alpha = 0.5f;
		}
	}
	public void OnClickDetailBtn()
	{
		DetailCall.Invoke(m_FixPurchaseData.m_UID);
	}

	public void OnClickAddAttendance()
	{
		if (m_FixPurchaseData != null)
		{
			if(m_FixPurchaseData.m_Check == 0)
			{
				BFixPurchase fixdata = BFixPurchaseTBL.GetBFixPurchase(m_FixPurchaseData.m_UID);
				// Recomputes the same cost shown in OnEnter and re-checks cash and the use cap
				// before the callback. The last argument is how many extra attendances are still
				// allowed.
				int cost = (fixdata.AddAttendanceCost + (m_FixPurchaseData.m_AddCheckCount * fixdata.AddAttendanceCostIncrease));
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(cost)==false)
				{
					return;
				}
				if (m_FixPurchaseData.m_AddCheckCount>= fixdata.AddAttendanceCount)
				{
					return;
				}
				AddAttendanceCall.Invoke(m_FixPurchaseData, cost, (fixdata.AddAttendanceCount - m_FixPurchaseData.m_AddCheckCount));
			}
		}			
	}
	public void OnClickAttendance()
	{
		if (m_FixPurchaseData != null)
		{
			// Only an entry with m_Check equal to 1 sends the check request.
			if (m_FixPurchaseData.m_Check == 1)
			{
				SinglePlayMenuSceneManager manage = GlobalData.GetGameManager() as SinglePlayMenuSceneManager;
				manage._REQ_FIXLIST_CHECK(m_FixPurchaseData);
			}
		}
	}
}
