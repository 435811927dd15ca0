/*
 * Lets the player pick a coach mix type (pitching, batting or both), shows that choice's cost
 * after a VIP discount, and reports the choice through a delegate. OnEnter stores the callback and
 * shows the popup. The click handlers update SelectType and the cost label. OnclickOK passes
 * SelectType on and hides the popup, while cancel restores the default through InitData. The
 * default is Both with a cost of zero, which is also the state that OnclickNone and InitData
 * restore.
 */
using UnityEngine;

public class CoachMixOptionPopup : MonoBehaviour
{
	public UILabel FixStarCost;	// star
	public UILabel SelectCost;
	public int SelectCostValue;
	public CoachOptionDelegate OptionDelegate;
	public UIToggle[] Options = new UIToggle[3];

	uint SelectType = BDefinePowerMixType.PowerMixType_Both;
	// Use this for initialization
	void Awake()
	{
		// The fixed star cost label is filled once, when the component wakes, from the rule
		// table's cost for trade type 2.
		FixStarCost.text = BHidden_RuleMixTBL.GetCoachTradeTypeCost(2u).ToString();
	}

	public void OnEnter(CoachOptionDelegate nInputDelgate)
	{
		OptionDelegate = nInputDelgate;
		gameObject.SetActive(true);
	}

	public void OnclickPitching()
	{
		// Clicking the option that is already selected returns early, so the cost is not
		// recomputed or reformatted.
		if (SelectType == BDefinePowerMixType.PowerMixType_Pitching)
			return;

		SelectType = BDefinePowerMixType.PowerMixType_Pitching;

		SelectCostValue = BHidden_RuleMixTBL.GetCoachTradeTypeCost(SelectType);
		VipInfo vipdata = null;
		vipdata = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_DISCOUNT_TRADE_COACH);
		// The VIP discount for the player's grade is subtracted only from a positive cost, and the
		// result is then clamped. For example, a cost of 100 with a discount of 30 gives 70, and a
		// discount of 120 gives -20, which becomes 0.
		if( SelectCostValue > 0 )
		SelectCostValue -= vipdata.value[GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade];
		
		if( SelectCostValue < 0 )
			SelectCostValue = 0;
		// The "#,##0" format adds group separators, so 1500 shows as "1,500".
		SelectCost.text = string.Format("{0:#,##0}",SelectCostValue);
	}

	public void OnclickBatting()
	{
		if (SelectType == BDefinePowerMixType.PowerMixType_Batting)
			return;

		SelectType = BDefinePowerMixType.PowerMixType_Batting;
		SelectCostValue = BHidden_RuleMixTBL.GetCoachTradeTypeCost(SelectType);
		VipInfo vipdata = null;
		vipdata = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_DISCOUNT_TRADE_COACH);
		if( SelectCostValue > 0 )
		SelectCostValue -= vipdata.value[GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade];
		
		if( SelectCostValue < 0 )
			SelectCostValue = 0;
		SelectCost.text = string.Format("{0:#,##0}",SelectCostValue);
	}

	public void OnclickNone()
	{
		// Unlike the other handlers, this one has no early return and always resets the cost label
		// to 0.
		SelectType = BDefinePowerMixType.PowerMixType_Both;
		SelectCostValue = 0;
		
		SelectCost.text = string.Format("{0:#,##0}",SelectCostValue);

	}

	public void OnclickOK()
	{
		// The delegate receives SelectType cast to int. The popup hides even when no delegate was
		// set.
		if (OptionDelegate != null)
			OptionDelegate((int)SelectType);

		gameObject.SetActive(false);
	}

	public void OnclickCancle()
	{
		// Cancel throws away the current choice, so the next opening starts from the default.
		InitData();
		gameObject.SetActive(false);
	}

	public void InitData()
	{
		/// active false일 때는 토글이 세팅되지 않음. 강제로 활성화 처리 해줌
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			// Index 0 is the default toggle. The loop refreshes only the others, and then index 0
			// is switched on.
			for (int i = 1; i < Options.Length; ++i)
				Options[i].Refresh();
			Options[0].value = true;
			gameObject.SetActive(false);
		}
		else
		{
			for (int i = 1; i < Options.Length; ++i)
				Options[i].Refresh();
			Options[0].value = true;
		}
		
		// The fields and the label are reset after the toggles, so they end up matching the
		// default toggle.
		SelectType = BDefinePowerMixType.PowerMixType_Both;
		SelectCostValue = 0;
		SelectCost.text = string.Format("{0:#,##0}", SelectCostValue);
	}

	public uint GetType()
	{
		// A zero type is replaced by Both and stored, so later reads also see Both.
		if (SelectType == 0)
			SelectType = BDefinePowerMixType.PowerMixType_Both;

		return SelectType;
	}

	public string GetOptionString()
	{
		// Any type other than batting or pitching, including Both, gets the None string.
		if (SelectType == BDefinePowerMixType.PowerMixType_Batting)
			return BCommonStringTBL.GetStringG((uint)BCommonStringType.Coach_PowerMix_Batting_Notice);
		else if (SelectType == BDefinePowerMixType.PowerMixType_Pitching)
			return BCommonStringTBL.GetStringG((uint)BCommonStringType.Coach_PowerMix_Pitching_Notice);

		return BCommonStringTBL.GetStringG((uint)BCommonStringType.None);
	}

}
