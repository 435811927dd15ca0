/*
 * Fills a reward popup with two columns of up to three item lines each, chosen by the Type code
 * passed to SetContents. Type -1 shows only the division reward in the first column and hides the
 * second column. Types 0 to 3 show the regular reward from ItemID and ItemCount first and the
 * division reward second, and differ only in their title strings. Each line reads as the item
 * name, " x ", then the count, and a slot whose item ID is 0 is hidden. SetActive shows or hides
 * the whole popup.
 */
using System;

using UnityEngine;


public class HomeRunDerby_RewardPopup : Mono_UI
{
	void Awake()
	{
		
	}
	public override void Init()
	{
		
	}

	/// <summary>
	/// Toggles the popup's own GameObject, so every child label is shown or hidden along with it.
	/// </summary>
	public void SetActive(bool bActive)
	{
		gameObject.SetActive(bActive);
	}

	public UILabel Title;
	public UILabel Reward1_Title;
	public UILabel Reward2_Title;

	/// <summary>
	/// Each column has exactly three slots, and SetContents reads indexes 0 to 2 of these arrays
	/// and of every array it is given, so each must hold at least three elements.
	/// </summary>
	public UILabel[] Reward1 = new UILabel[3];
	public UILabel[] Reward2 = new UILabel[3];

	/// <summary>
	/// Labels are only ever deactivated here, never reactivated, so a slot hidden by an earlier
	/// call stays hidden when the popup is reused. A Type outside -1 to 3 leaves every label
	/// unchanged.
	/// </summary>
	public void SetContents(int Type, int[] ItemID, int[] ItemCount, bool bDivisionWin, int[] DivisionItemID, int[] DivisionitemCount)
	{
		switch (Type)
		{
			case -1 :
				Title.text = BCommonStringTBL.GetStringG(7000195u);
				Reward1_Title.text = BCommonStringTBL.GetStringG(7000197u);

				// Without a division win, DivisionItemID and DivisionitemCount are not read. Slots
				// 1 and 2 are hidden, and slot 0 gets a fixed text.
				if (!bDivisionWin)
				{
					Reward1[0].text = "해당 없음 - 스트링필요";
					for (int i = 1; i < 3; i++)
					{
						Reward1[i].gameObject.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						if (DivisionItemID[i] == 0)
							Reward1[i].gameObject.SetActive(false);
						else
							Reward1[i].text = BItemTBL.GetItemName((uint)DivisionItemID[i]) + " x " + DivisionitemCount[i].ToString();
					}
				}

				Reward2_Title.gameObject.SetActive(false);
				for (int i = 0; i < 3; i++)
				{
					Reward2[i].gameObject.SetActive(false);
				}

				break;

			case 0 :
				Title.text = BCommonStringTBL.GetStringG(7000195u);
				Reward1_Title.text = BCommonStringTBL.GetStringG(220687u);
				for (int i = 0; i < 3; i++)
				{
					// Example: ItemID {5, 0, 7} with ItemCount {2, 9, 1} shows slot 0 as item 5's
					// name with " x 2", hides slot 1 whatever its count, and shows slot 2 with " x
					// 1".
					if (ItemID[i] == 0)
						Reward1[i].gameObject.SetActive(false);
					else
						Reward1[i].text = BItemTBL.GetItemName((uint)ItemID[i]) + " x " + ItemCount[i].ToString();
				}

				Reward2_Title.text = BCommonStringTBL.GetStringG(7000197u);
				if (!bDivisionWin)
				{
					Reward2[0].text = "해당 없음 - 스트링필요";
					for (int i = 1; i < 3; i++)
					{
						Reward2[i].gameObject.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						if (DivisionItemID[i] == 0)
							Reward2[i].gameObject.SetActive(false);
						else
							Reward2[i].text = BItemTBL.GetItemName((uint)DivisionItemID[i]) + " x " + DivisionitemCount[i].ToString();
					}
				}

				break;

			// Produces the same layout and strings as Type 0.
			case 1 :
				Title.text = BCommonStringTBL.GetStringG(7000195u);
				Reward1_Title.text = BCommonStringTBL.GetStringG(220687u);
				for (int i = 0; i < 3; i++)
				{
					if (ItemID[i] == 0)
						Reward1[i].gameObject.SetActive(false);
					else
						Reward1[i].text = BItemTBL.GetItemName((uint)ItemID[i]) + " x " + ItemCount[i].ToString();
				}

				Reward2_Title.text = BCommonStringTBL.GetStringG(7000197u);
				if (!bDivisionWin)
				{
					Reward2[0].text = "해당 없음 - 스트링필요";
					for (int i = 1; i < 3; i++)
					{
						Reward2[i].gameObject.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						if (DivisionItemID[i] == 0)
							Reward2[i].gameObject.SetActive(false);
						else
							Reward2[i].text = BItemTBL.GetItemName((uint)DivisionItemID[i]) + " x " + DivisionitemCount[i].ToString();
					}
				}

				break;

			case 2 :
				Title.text = BCommonStringTBL.GetStringG(7000196u);
				Reward1_Title.text = BCommonStringTBL.GetStringG(7000198u);
				for (int i = 0; i < 3; i++)
				{
					if (ItemID[i] == 0)
						Reward1[i].gameObject.SetActive(false);
					else
						Reward1[i].text = BItemTBL.GetItemName((uint)ItemID[i]) + " x " + ItemCount[i].ToString();
				}

				Reward2_Title.text = BCommonStringTBL.GetStringG(7000197u);
				if (!bDivisionWin)
				{
					Reward2[0].text = "해당 없음 - 스트링필요";
					for (int i = 1; i < 3; i++)
					{
						Reward2[i].gameObject.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						if (DivisionItemID[i] == 0)
							Reward2[i].gameObject.SetActive(false);
						else
							Reward2[i].text = BItemTBL.GetItemName((uint)DivisionItemID[i]) + " x " + DivisionitemCount[i].ToString();
					}
				}

				break;

			case 3 :
				Title.text = BCommonStringTBL.GetStringG(1190049u);
				Reward1_Title.text = BCommonStringTBL.GetStringG(7000201u);
				for (int i = 0; i < 3; i++)
				{
					if (ItemID[i] == 0)
						Reward1[i].gameObject.SetActive(false);
					else
						Reward1[i].text = BItemTBL.GetItemName((uint)ItemID[i]) + " x " + ItemCount[i].ToString();
				}

				Reward2_Title.text = BCommonStringTBL.GetStringG(7000197u);
				if (!bDivisionWin)
				{
					Reward2[0].text = "해당 없음 - 스트링필요";
					for (int i = 1; i < 3; i++)
					{
						Reward2[i].gameObject.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						if (DivisionItemID[i] == 0)
							Reward2[i].gameObject.SetActive(false);
						else
							Reward2[i].text = BItemTBL.GetItemName((uint)DivisionItemID[i]) + " x " + DivisionitemCount[i].ToString();
					}
				}

				break;
		}
		
	}

}
