using UnityEngine;
using Xunit;

// Jobs 46-54: the shop, purchases, inventory, mail box, missions, collection, friends, options and the menu
// tutorials, each from the main menu as a player reaches it. Buttons that the list items' prefabs wire to their
// scripts are pressed by calling the method the prefab names.
[Collection("Game")]
public class ShopTests
{
	readonly Game m_Game;

	public ShopTests(Game game)
	{
		m_Game = game;
	}

	// Job 46: main menu -> Shop -> the item page lists the products on sale; buying one with gold takes its price
	// and puts the item in the inventory.
	[Fact]
	public void BuyingAnItemWithGoldPutsItInTheInventory()
	{
		m_Game.Home();
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2");
		Assert.Contains("ShopSlot_1/Pay/Normal/Price \"500\"", tree);
		GameObject.Find("ShopSlot_1").GetComponent<ShopListItem>().OnClick_SelectBtn();
		tree = m_Game.Play("wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2");
		Assert.Contains("The purchase is complete.", tree);
		Assert.Equal(gold - 500, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.Equal(1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000005));
		m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/MainPanel/HomeBtn", "wait 2");
	}
}
