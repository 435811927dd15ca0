/*
 * Fills one star package slot. Control_SetData looks up the package's charge data, item and common
 * charge entry from tables, styles the slot by package type, then fills account, purchase state,
 * icon, contents, price and sale badge in that order. For slots with a visible timer, Update
 * counts down each frame until the end flag is set. The buy button passes the charge data and that
 * flag to the delegate supplied by the list, and does nothing for packages already bought.
 */
using System;
using UnityEngine;

public class StarPackageListItem : MonoBehaviour
{
	// Member Variables
	private StarPackageData m_StarPackageData;
	private BStarpackageChargeData m_StarpackageChargeData;
	private ItemInfo m_ItemData;
	private BCommonCharge m_CommonChargeData;

	// Linkers
	public GameObject m_Account;
	public UISprite m_BackGround;
	public GameObject m_PurchaseComplete;
	public UITexture m_ItemTexture;
	public UILabel m_Title;
	/// <summary>
	/// Six labels, one for each of the six fixed items read in Control_ItemName.
	/// </summary>
	public UILabel[] m_PackageItemName = new UILabel[6];
	public UILabel m_MileageBonus;
	public GameObject m_PriceInfo;
	public GameObject m_SalePercent;

	public GameObject TimeGroup;
	public UILabel TimeLabel;
	public GameObject EffectGameObject;

	// Delegate
	private delegatePurchase delegate_OnBtnPurchase;
	
	// Delegate
	public delegate void delegatePurchase(BCommonCharge nCommonChargeData, BStarpackageChargeData nStarpackageChargeData, bool time);

	/// <summary>
	/// Set once the countdown finishes; it stops Update and is passed as the timeover flag when
	/// buying.
	/// </summary>
	public bool end;

	// Methods
	private void Awake()
	{
	}

	/// <summary>
	/// 슬롯 구성 요소 내용 처리.
	/// </summary>
	/// <param name="nStarPackageData"></param>
	public void Control_SetData(StarPackageData nStarPackageData, delegatePurchase ndelegate_OnBtnPurchase)
	{
		// 멤버 변수
		m_StarPackageData = nStarPackageData;
		// Charge data is keyed by the package UID, and the item and common charge lookups use
		// fields of that charge data, so this order is required.
		m_StarpackageChargeData = BStarpackageChargeTBL.GetStarPackageData(m_StarPackageData.m_UID);
		m_ItemData = BItemTBL.GetItem(m_StarpackageChargeData.m_ItemID);
		m_CommonChargeData = BCommonChargeTBL.GetData(m_StarpackageChargeData.m_PurchasAND);

		// 딜리게이트
		delegate_OnBtnPurchase = ndelegate_OnBtnPurchase;

        // NEWFACE and AGAIN packages get the effect, the timer and the green account sprite; other
        // packages hide the timer, so Update never counts down for them.
        if (m_StarpackageChargeData.m_PackageType == PACKAGE_TYPE.NEWFACE || m_StarpackageChargeData.m_PackageType == PACKAGE_TYPE.AGAIN)
        {
            EffectGameObject.SetActive(true);
            m_BackGround.spriteName = "main_bm08";
            m_Title.gradientBottom = new Color(0.6666667f, 0.6666667f, 0.6666667f);
            m_Title.gradientTop = Color.white;

            TimeGroup.SetActive(true);
            m_Account.GetComponent<UISprite>().spriteName = "main_bm07_green";

            m_ItemTexture.transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        else
        {
            EffectGameObject.SetActive(false);
            m_BackGround.spriteName = "com_btnbox07_non";
            m_Title.gradientBottom = new Color(0.7176471f, 0.58431375f, 0.54901963f);
            m_Title.gradientTop = new Color(1f, 0.89411765f, 0.54901963f);

            TimeGroup.SetActive(false);
            m_Account.GetComponent<UISprite>().spriteName = "mainpop_05";

            m_ItemTexture.transform.FindChild("Sprite").gameObject.SetActive(true);
        }

		// These run after the styling above, because Control_PurchaseComplete turns the effect off
		// for a bought package and the styling would otherwise turn it back on.
		Control_Account();

		Control_PurchaseComplete();

		Control_ItemTexture();

		Control_ItemName();

		Control_Price();

		Control_SalePercent();
	}

	/// <summary>
	/// 계정 내용 처리.
	/// </summary>
	private void Control_Account()
	{
		if (m_StarpackageChargeData.m_Type > 0)
		{
			m_Account.SetActive(false);
		}
	}

	/// <summary>
	/// 구매 완료 처리.
	/// </summary>
	private void Control_PurchaseComplete()
	{
		if (m_StarPackageData.m_IsPurchase == true)
		{
			// A bought package keeps its completion marker, and every button state gets the
			// inactive sprite, so hovering or pressing does not change its look.
			m_PriceInfo.transform.Find("Background").GetComponent<UISprite>().spriteName = "com_btn01_inactive";

			m_PriceInfo.GetComponent<UIButton>().normalSprite = "com_btn01_inactive";
			m_PriceInfo.GetComponent<UIButton>().hoverSprite = "com_btn01_inactive";
			m_PriceInfo.GetComponent<UIButton>().pressedSprite = "com_btn01_inactive";
			m_PriceInfo.GetComponent<UIButton>().disabledSprite = "com_btn01_inactive";

			EffectGameObject.SetActive(false);
		}
		else
		{
			m_PurchaseComplete.SetActive(false);
		}
	}

	/// <summary>
	/// texture 이미지 처리.
	/// </summary>
	private void Control_ItemTexture()
	{
		// 대표 이미지
		m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture(m_StarpackageChargeData.m_ItemID);
	}

	/// <summary>
	/// 아이템 이름 출력.
	/// </summary>
	private void Control_ItemName()
	{
		// mCheck only selects the colours for the first content line.
		bool mCheck = false;

		if (m_StarpackageChargeData.m_PackageType == PACKAGE_TYPE.NEWFACE || m_StarpackageChargeData.m_PackageType == PACKAGE_TYPE.AGAIN)
		{
			// 신규, 재구독
			mCheck = true;
		}

		// 패키지 타이틀
		m_Title.text = BCommonStringTBL.GetStringG(m_ItemData.ItemNameIndex);

		// 패키지 구성 품목
		string tText = string.Empty;
		for (int i = 0; i < 6; ++ i)
		{
			tText = string.Empty;

			// Each of the six fixed items in the rule entry keyed by the item's EffectValue fills
			// one line; a UID of zero leaves that line empty.
			if (BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_ItemUID <= 0)
			{
				// 구성 품목 0 이면 빈 문자열
			}
			else if (BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_ItemUID == 7000001u)
			{
				// Two item UIDs use their own format strings with the count. Any other item shows
				// its name, " X " and the count, so a count of 1500 prints as 1,500 under an
				// English culture.
				tText = string.Format(BCommonStringTBL.GetStringG(1181348), BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_Count.ToString("N0"));
			}
			else if (BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_ItemUID == 7000002u)
			{
				tText = string.Format(BCommonStringTBL.GetStringG(1181349), BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_Count.ToString("N0"));
			}
			else
			{
				tText = BCommonStringTBL.GetStringG(BItemTBL.GetItem(BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_ItemUID).ItemNameIndex) + " X " + BRuleItemGetTBL.GetRuleData(m_ItemData.EffectValue).m_FixItem[i].m_Count.ToString("N0");
			}
			m_PackageItemName[i].text = tText;

            // Only the first line gets a gradient, and it depends on the package type.
            if (i == 0)
            {
                if (mCheck == true)
                {
					m_PackageItemName[i].gradientTop = new Color(0.03529412f, 0.85490197f, 0.26666668f);
                    m_PackageItemName[i].gradientBottom = new Color(1f, 0.9411765f, 0f);
                }
                else
                {
					m_PackageItemName[i].gradientTop = new Color(0.99215686f, 0.65882355f, 0f);
					m_PackageItemName[i].gradientBottom = new Color(0.7764706f, 0.40392157f, 0.105882354f);
                }
            }
		}

		// 보너스 마일리지
		m_MileageBonus.text = string.Format(BCommonStringTBL.GetStringG(1181350), m_CommonChargeData.m_MileageBonus.ToString("N0"));
	}

	/// <summary>
	/// 가격 표시.
	/// </summary>
	private void Control_Price()
	{
		// Sale Price
		m_PriceInfo.transform.Find("SalePrice").transform.Find("SaleIcon").GetComponent<UISprite>().spriteName = Utility.GetCurrencyImage(m_CommonChargeData.m_PID);
		// MakePixelPerfect resizes the sprite to the currency image just assigned.
		m_PriceInfo.transform.Find("SalePrice").transform.Find("SaleIcon").GetComponent<UISprite>().MakePixelPerfect();

		// UnitPrice
		m_PriceInfo.transform.Find("UnitPrice").transform.Find("Label").GetComponent<UILabel>().text = HiveManager.GetInAppString(m_CommonChargeData.m_PID);
	}

	/// <summary>
	/// 할인 요소.
	/// </summary>
	private void Control_SalePercent()
	{
		// 기본
		m_SalePercent.SetActive(false);

		//  할인 있으면
		if (m_StarpackageChargeData.m_SalePercent > 0)
		{
			// The percent is shown as a number with group separators.
			m_SalePercent.SetActive(true);
			m_SalePercent.transform.Find("Label").GetComponent<UILabel>().text = m_StarpackageChargeData.m_SalePercent.ToString("N0");
		}
	}

    private void Update()
    {
		if (end)
		{
			return;
		}

        // The timer runs only for slots whose TimeGroup was shown in Control_SetData.
        if (TimeGroup.activeSelf == true)
        {
            // Remaining seconds are m_Time minus the seconds part of the current time, which is 0
            // to 59. Example: m_Time 90000 at second 30 gives 89970 seconds, which is one day and
            // no whole hour, so the day format is used.
            TimeSpan spans = TimeSpan.FromSeconds(m_StarPackageData.m_Time - System.DateTime.Now.Second);

			if (spans.Days >= 1)
			{
				TimeLabel.text = string.Format(BCommonStringTBL.GetStringG(7000189), spans.Days.ToString(), spans.Hours.ToString());
			}
			else
			{
				TimeLabel.text = string.Format(BCommonStringTBL.GetStringG(1170011), spans.Hours.ToString(), spans.Minutes.ToString());
				// Once the minute part is 0 and the seconds are under 10, the label shows zeros
				// and end is set, which freezes the label and marks the slot as timed out.
				if (spans.Minutes == 0 && spans.Seconds < 10)
				{
					TimeLabel.text = string.Format(BCommonStringTBL.GetStringG(1170011), 0, 0);
					end = true;
				}
					
			}
        }
    }
	
	// Buttons
	/// <summary>
	/// 구매 딜리게이트 호출
	/// </summary>
	public void OnBtn_Purchase()
	{
		// 델리게이트 호출.
		if (delegate_OnBtnPurchase != null)
		{
            // 이미 구매한 경우는 사용불가
            if (m_StarPackageData.m_IsPurchase == false)
            {
                // end is passed as the timeover flag, so a timed-out slot still calls back, but
                // the list then shows a popup instead of starting payment.
                delegate_OnBtnPurchase(m_CommonChargeData, m_StarpackageChargeData, end);
            }
		}
	}
}
