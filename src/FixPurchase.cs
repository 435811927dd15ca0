/*
 * Switches the monthly gift window between a purchase tab and an owned-items tab, filling each
 * group from the lists in FixPurchaseSingleton. Init opens the owned tab and shows the BuyCheck
 * marker when CheckMainMenuIcon reports CHECK_INERT; otherwise it opens the purchase tab. Refresh
 * recomputes the marker and reloads whichever tab is toggled on.
 */
using UnityEngine;

public class FixPurchase : Mono_UI
{
	public UIToggle buyToggle;
	public UIToggle myToggle;

	public MonthlyGiftBuyGroup BuyGroup;
	public MonthlyGiftMyItemGroup MyGroup;
	public GameObject BuyCheck;
	public override void Init()
	{
		
		if (Singlton<FixPurchaseSingleton>.I.CheckMainMenuIcon() == eFixPurchase.CHECK_INERT)
		{
			myToggle.value = true;
			buyToggle.value = false;
			ShowMyGroup();
			BuyCheck.SetActive(true);
		}
		else
		{
			buyToggle.value = true;
			myToggle.value = false;
			ShowBuyGroup();
			BuyCheck.SetActive(false);
		}
	}

	public void OnBuyToggleBtn()
	{
		ShowBuyGroup();
	}

	public void OnMyToggleBtn()
	{
		ShowMyGroup();
	}

	public void ShowBuyGroup()
	{
		BuyGroup.OnEnter(Singlton<FixPurchaseSingleton>.I.m_MonthlyGiftList);
		MyGroup.gameObject.SetActive(false);
	}

	public void ShowMyGroup()
	{
		BuyGroup.gameObject.SetActive(false);
		MyGroup.OnEnter(Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList);
	}

	public void Refresh()
	{
		if (Singlton<FixPurchaseSingleton>.I.CheckMainMenuIcon() == eFixPurchase.CHECK_INERT)
		{
			BuyCheck.SetActive(true);
		}
		else
		{
			BuyCheck.SetActive(false);
		}

		if (this.buyToggle.value == true)
		{
			ShowBuyGroup();
		}
		else
		{
			ShowMyGroup();
		}
	}
}
