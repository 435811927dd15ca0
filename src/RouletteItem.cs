/*
 * Shows one roulette slot. SetInfo stores the reward entry, toggles the one-more badge from its
 * OneMore flag, and fills in the name, icon and count. RouletteBoard reads Infomation back to find
 * which slot holds a reward.
 */
using UnityEngine;

/// <summary>
/// 룰렛의 각각의 보여질 아이템
/// </summary>
public class RouletteItem : MonoBehaviour
{
	public GoldenBallItemInfo Infomation;
	private bool ItemDouble;
	
	public UILabel		ItemName;
	public UITexture 	ItemImage;
	public UILabel 		ItemCount;
	public UISprite		ItemDoubleImage;
	
	public void SetInfo( GoldenBallItemInfo item )
	{
		// A null entry is logged and ignored, keeping the previous entry and display.
		if( item == null )
		{
			Debug.LogError("RouletteItem INFO ERROR");
			return;
		}
		
		Infomation = item;
		
		if( Infomation.OneMore == false )
			ItemDoubleImage.gameObject.SetActive(false);
		else
			ItemDoubleImage.gameObject.SetActive(true);
		
		ItemName.text = BItemTBL.GetItemName( Infomation.ItemID );
		ItemImage.mainTexture = BItemTBL.GetItemIconTexture( Infomation.ItemID );
		ItemCount.text = "x " + item.ItemCount;
	}
}
