/*
 * Shows one shop entry in a list and turns the player's clicks on it into callbacks. SetShopData
 * fills every widget from a product row, and for premium or VIP products it also works out the
 * remaining stock, the per-account limit and a buy state. SetLuckyPullData builds the lucky-pull
 * form of the slot instead, with up to two player cards. Update runs a countdown for either form,
 * once a frame, and marks the item unavailable when the time reaches zero. The two click handlers
 * pass the product and its buy state to the delegates the caller supplied, and which one fires
 * depends on whether the Free panel is showing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ShopListItem : MonoBehaviour
{
	/// <summary>
	/// Called when the item's select button is pressed. The int is the m_BuyCheck state cast from
	/// eShopListItem, so the receiver can tell a buyable item from one blocked by stock, account
	/// limit, expiry or daily-free.
	/// </summary>
	public delegate void BuyDelegate( ShopProductInfo nShopData, int nBuyCheck  );
	private BuyDelegate BuyDelegate_ClickSelectBtn;

	/// <summary>
	/// Called from the Free button. The flag is false for the lucky-pull slot and true for the free
	/// star slot built in SetShopData.
	/// </summary>
	public delegate void FreeDelegate( bool nFreeStar  );
	private FreeDelegate FreeDelegate_ClickFreeBtn;

	private ShopProductInfo m_ShopData;
	private ShopProductPremium m_ShopPremium;
	private List< ShopProductPremiumUser> m_ShopPremiumUserList;
	
	/// <summary>
	/// Message shown under the item in place of its price. CheckPremium fills it when the item
	/// cannot be bought, and SetPay shows it instead of the price whenever it is non-empty.
	/// </summary>
	private string m_DownMent = string.Empty;
	/// <summary>
	/// Last span written to the time label. Update uses it to rewrite the label only when the
	/// seconds part changes, not on every frame.
	/// </summary>
	private TimeSpan m_BeforeRemainTime;
	/// <summary>
	/// Set by CheckPremium for premium items that have no stock limit. Only then does Update count
	/// down m_ShopPremium.m_RemainTime.
	/// </summary>
	private bool m_TimeDisplay;
	private UILabel m_TimeLabel;
	/// <summary>
	/// Buy state handed to the select callback. CheckPremium and SetRemainTime change it from the
	/// value it starts with.
	/// </summary>
	[HideInInspector] public eShopListItem m_BuyCheck;

	private LuckyPullData m_LuckyPullData;

	private GameObject m_Top;
	private GameObject m_New;
	private GameObject m_Grade;
	private GameObject m_Band;
	private GameObject m_Tag;
	private GameObject m_Pay;
	private GameObject m_Free;
	private GameObject m_Vat;

	private UISprite m_BackGround;
	private GameObject m_IconBackGround;
	private GameObject m_IconSprite;
	private GameObject m_IconSprite2;
	private ItemInfo m_ItemInfo;
	
	public PlayerCardDisPlay_s m_LuckyCard1;
	public PlayerCardDisPlay_s m_LuckyCard2;

	/// <summary>
	/// Caches the fixed children of the prefab by name. Transform.Find returns null for a missing
	/// child, so a renamed child throws on the .gameObject or GetComponent access that follows.
	/// </summary>
	private void Awake()
	{
		m_Top = transform.Find( "Top" ).gameObject;
		m_TimeLabel = m_Top.transform.Find( "Label" ).GetComponent< UILabel >();
		m_New = transform.Find( "New" ).gameObject;
		m_Grade = transform.Find( "Grade" ).gameObject;
		m_Band = transform.Find( "Band" ).gameObject;
		m_Tag = transform.Find( "Tag" ).gameObject;
		m_Pay = transform.Find( "Pay" ).gameObject;
		m_Free = transform.Find( "Free" ).gameObject;
		m_Vat = transform.Find( "Vat" ).gameObject;

		m_BackGround = transform.Find( "Background" ).GetComponent< UISprite >();
		m_IconBackGround = transform.Find("LuckyBackground").gameObject;
		m_IconSprite = transform.Find( "IconSprite" ).gameObject;
		m_IconSprite2 = transform.Find( "IconSprite2" ).gameObject;
	}

	/// <summary>
	/// The lucky-pull countdown takes priority; a premium countdown runs only when no lucky-pull
	/// data is set. Each branch subtracts the real frame time from the data object's own
	/// m_RemainTime field.
	/// </summary>
	private void Update()
	{
		if( m_LuckyPullData != null )
		{
			if( m_LuckyPullData.m_RemainTime > 0 )
			{
				TimeSpan tTimeSpan = TimeSpan.FromSeconds( m_LuckyPullData.m_RemainTime );

				// Only the seconds component is compared. For example, 65.4 s and then 65.38 s
				// both have Seconds 5, so the label stays "1:05" until the value drops below 65.
				if( m_BeforeRemainTime.Seconds != tTimeSpan.Seconds )
				{
					SetRemainTime( tTimeSpan.Days, tTimeSpan.Hours, tTimeSpan.Minutes, tTimeSpan.Seconds );
					m_BeforeRemainTime = tTimeSpan;
				}

				m_LuckyPullData.m_RemainTime -= RealTime.deltaTime;
			}
			else
			{
				// Once the time is used up, the expired text is written again on every frame.
				SetRemainTime( 0, 0, 0, 0 );
			}
		}
		else
		{
			if( m_ShopPremium != null )
			{
				if( m_TimeDisplay )
				{
					if( m_ShopPremium.m_RemainTime > 0 )
					{
						TimeSpan tTimeSpan = TimeSpan.FromSeconds( m_ShopPremium.m_RemainTime );

						if( m_BeforeRemainTime.Seconds != tTimeSpan.Seconds )
						{
							SetRemainTime( tTimeSpan.Days, tTimeSpan.Hours, tTimeSpan.Minutes, tTimeSpan.Seconds );
							m_BeforeRemainTime = tTimeSpan;
						}

						m_ShopPremium.m_RemainTime -= RealTime.deltaTime;
					}
					else
					{
						SetRemainTime( 0, 0, 0, 0 );
					}
				}
			}
		}
	}

	/// <summary>
	/// With days left, the label shows days, hours and minutes; otherwise it shows hours, minutes
	/// and seconds. For example, 90061 s gives (1,1,1,1) and uses the day format, while 3725 s
	/// gives (0,1,2,5) and uses the hour format.
	/// </summary>
	private void SetRemainTime( int nDay, int nHour, int nMinnte, int nSeccond  )
	{
		// All parts are zero or less, so the time is up. A premium item also becomes SELL, which
		// is what the select callback then receives.
		if( nDay <= 0 && nHour <= 0 && nMinnte <= 0 && nSeccond <= 0 )
		{
			if( m_LuckyPullData != null )
			{
				m_TimeLabel.color = Color.red;
				m_TimeLabel.text = BCommonStringTBL.GetStringG( 7000694 );
			}
			else
			{
                m_TimeLabel.color = Color.red;
				m_TimeLabel.text = BCommonStringTBL.GetStringG( 1181351 );
				m_BuyCheck = eShopListItem.SELL;
			}
		}
		else
		{
			m_TimeLabel.color = Color.green;

			if( nDay <= 0 )
			{
				m_TimeLabel.text = string.Format( BCommonStringTBL.GetStringG( 220822 ), nHour, nMinnte, nSeccond );
			}
			else
			{
				m_TimeLabel.text = string.Format( BCommonStringTBL.GetStringG( 220821 ), nDay, nHour, nMinnte );
			}
		}
	}

	/// <summary>
	/// Entry point for a normal shop slot; the caller must run it after Awake. SetTop has to run
	/// before SetPay, because SetTop calls CheckPremium, which sets m_DownMent and the label colour
	/// that SetPay reads.
	/// </summary>
	public void SetShopData( ShopProductInfo nShopData, ShopProductPremium nShopPremium, List< ShopProductPremiumUser > nShopPremiumUserList, BuyDelegate nBuyDelegate_ClickSelectBtn, FreeDelegate nFreeDelegateDelegate_ClickFreeBtn )
	{
		BuyDelegate_ClickSelectBtn = nBuyDelegate_ClickSelectBtn;
		FreeDelegate_ClickFreeBtn = nFreeDelegateDelegate_ClickFreeBtn;

		m_ShopData = nShopData;
		m_ShopPremium = nShopPremium;
		m_ShopPremiumUserList = nShopPremiumUserList;

		m_ItemInfo = BItemTBL.GetItem( ( uint )m_ShopData.m_BuyItemUID );

		// Without an item row, the method logs the error and returns, so every widget keeps its
		// earlier state and only the data and delegates are stored.
		if( m_ItemInfo == null )
		{
			Debug.LogError( "item 없음" );
			return;
		}

		int tOfferWallState = 0;
		tOfferWallState = HiveManager.GetOfferwallState();

		// A star product in the slot named "ShopSlot_0" becomes the free layout when the offerwall
		// state is -14. This hides the price and the bonus widgets, and clicks then go to the Free
		// button.
		if( m_ShopData.m_Category == eShopTBL_Category.STAR && tOfferWallState == -14 && transform.name.Equals( "ShopSlot_0" ) )
		{
			m_Top.SetActive( false );
			transform.Find( "Title" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( 220752 );
			transform.Find( "Icon" ).GetComponent< UITexture >().mainTexture = BItemTBL.GetItemIconTexture( m_ItemInfo );
			m_New.SetActive( false );
			m_Grade.SetActive( false );
			m_Band.SetActive( false );
			m_Tag.SetActive( false );
			m_Pay.SetActive( false );
			m_Free.SetActive( true );
			m_Free.transform.Find( "Explain" ).GetComponent< UILabel >().text = string.Empty;
			m_Free.transform.Find( "Explain" ).gameObject.SetActive( false );
			m_Free.transform.Find( "OkBtn" ).transform.Find( "Label" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( 1181369 );
			m_Vat.SetActive( false );
		}
		else
		{
            SetTop();
			transform.Find( "Title" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( m_ItemInfo.ItemNameIndexSub );
			transform.Find( "Icon" ).GetComponent< UITexture >().mainTexture = BItemTBL.GetItemIconTexture( m_ItemInfo );
			SetNew();
			SetGrade();
			SetBand();
			SetTag();
			SetPay();
			m_Free.SetActive( false );
			m_Vat.SetActive( false );
		}

		// A string index of zero or less means there is no caption, so the label is hidden;
		// otherwise it holds the text for that index.
		if( m_ItemInfo.ItemInfoYear <= 0 )
		{
			transform.Find( "IconTopLabel" ).gameObject.SetActive( false );
		}
		else
		{
			transform.Find( "IconTopLabel" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( m_ItemInfo.ItemInfoYear );
		}

		if( m_ItemInfo.ItemDescIndex2 <= 0 )
		{
			transform.Find( "IconDownLabel" ).gameObject.SetActive( false );
		}
		else
		{
			transform.Find( "IconDownLabel" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( m_ItemInfo.ItemDescIndex2 );
		}

		// The lucky-pull icons are used only by SetLuckyPullData, so a normal product hides them.
		m_IconBackGround.SetActive( false );
		m_IconSprite.SetActive( false );
		m_IconSprite2.SetActive( false );
	}
	
	/// <summary>
	/// Sets the top label, the buy state and the down message for premium and VIP products. A
	/// SellCount of zero or less means no total stock limit, and a BuyCount of zero or less means
	/// no per-account limit. When there is a stock limit, the label shows the remaining stock in
	/// place of a timer.
	/// </summary>
	private void CheckPremium()
	{
		// Index of this product in the player's purchase list, or -1 if the player has no entry
		// for it yet.
		int tBuyCount = -1;
		int tSellCount = 0;

		for( int i = 0; i < m_ShopPremiumUserList.Count; ++i )
		{
			if( m_ShopData.m_UID == m_ShopPremiumUserList[ i ].m_ShopUID )
			{
				tBuyCount = i;
				// Setting the index to Count ends the loop at the first matching entry.
				i = m_ShopPremiumUserList.Count;
			}
		}

		if( m_ShopData.m_SellCount <= 0 )
		{
			if( m_ShopData.m_BuyCount <= 0 )
			{
				// With neither limit set, the time label is shown and the countdown in Update
				// takes over.
				m_TimeDisplay = true;
				m_TimeLabel.color = Color.green;
			}
			else
			{
				if( tBuyCount == -1 )
				{
					m_TimeDisplay = true;
						m_TimeLabel.color = Color.green;
				}
				else
				{
					if( m_ShopPremiumUserList[ tBuyCount ].m_BuyCount < m_ShopData.m_BuyCount )
					{
						m_TimeDisplay = true;
						m_TimeLabel.color = Color.green;
					}
					else
					{
                        // The player has reached the per-account limit, so the item is marked
                        // ACCOUNT, yet the timer still runs.
                        m_TimeLabel.color = Color.red;
						m_BuyCheck = eShopListItem.ACCOUNT;
						m_TimeDisplay = true;
						m_DownMent = BCommonStringTBL.GetStringG( 1181352 );
					}
				}
			}
		}
		else
		{
			// The stock-limited branches read m_ShopPremium.m_SellCount here, so a null premium
			// row for such a product would throw. Remaining stock is the product's SellCount minus
			// the SellCount in the premium row, clamped at zero. For example, 1500 and 200 give
			// 1300, which "N0" formats with a group separator, followed by the unit text.
			if( m_ShopData.m_BuyCount <= 0 )
			{
				if( m_ShopData.m_SellCount > m_ShopPremium.m_SellCount )
				{
					tSellCount = m_ShopData.m_SellCount - m_ShopPremium.m_SellCount;

					if( tSellCount <= 0)
					{
						tSellCount = 0;
					}

					m_TimeLabel.text = tSellCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220224 );
					m_TimeLabel.color = new Color(0.0f, 1.0f, 1.0f, 1.0f);
				}
				else
				{
					// No stock is left, so the item is marked COUNT. The subtraction is clamped so
					// the label never shows a negative number.
					tSellCount = m_ShopData.m_SellCount - m_ShopPremium.m_SellCount;
					
					if( tSellCount <= 0 )
					{
						tSellCount = 0;
					}
					
					m_TimeLabel.text = tSellCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220224 );
					m_TimeLabel.color = Color.red;
					m_BuyCheck = eShopListItem.COUNT;
					m_DownMent = BCommonStringTBL.GetStringG( 1181351 );
				}
			}
			else
			{
				// Both limits apply. Below the account limit, the remaining stock decides the
				// state.
				if( m_ShopData.m_SellCount > m_ShopPremium.m_SellCount )
				{
					if( tBuyCount == -1 )
					{
						tSellCount = m_ShopData.m_SellCount - m_ShopPremium.m_SellCount;

						if( tSellCount <= 0)
						{
							tSellCount = 0;
						}

						m_TimeLabel.text = tSellCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220224 );
						m_TimeLabel.color = new Color(0.0f, 1.0f, 1.0f, 1.0f);
					}
					else
					{
						if( m_ShopPremiumUserList[ tBuyCount ].m_BuyCount < m_ShopData.m_BuyCount )
						{
							tSellCount = m_ShopData.m_SellCount - m_ShopPremium.m_SellCount;
							
							if( tSellCount <= 0 )
							{
								tSellCount = 0;
							}
							
							m_TimeLabel.text = tSellCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220224 );
							m_TimeLabel.color = new Color(0.0f, 1.0f, 1.0f, 1.0f);
						}
						else
						{
							tSellCount = m_ShopData.m_SellCount - m_ShopPremium.m_SellCount;
							
							if( tSellCount <= 0 )
							{
								tSellCount = 0;
							}
							
							m_TimeLabel.text = tSellCount.ToString( "N0" ) + BCommonStringTBL.GetStringG( 220224 );
							m_TimeLabel.color = Color.red;
							m_BuyCheck = eShopListItem.ACCOUNT;
							m_DownMent = BCommonStringTBL.GetStringG( 1181352 );
						}
					}
				}
				else
				{
					// When stock has run out, COUNT is used unless the player has also reached the
					// account limit, in which case ACCOUNT is used.
					if( tBuyCount == -1 )
					{
						m_TimeLabel.text = "0" + BCommonStringTBL.GetStringG( 220224 );
						m_TimeLabel.color = Color.red;
						m_BuyCheck = eShopListItem.COUNT;
						m_DownMent = BCommonStringTBL.GetStringG( 1181351 );
					}
					else
					{
						if( m_ShopPremiumUserList[ tBuyCount ].m_BuyCount < m_ShopData.m_BuyCount )
						{
							m_TimeLabel.text = "0" + BCommonStringTBL.GetStringG( 220224 );
							m_TimeLabel.color = Color.red;
							m_BuyCheck = eShopListItem.COUNT;
							m_DownMent = BCommonStringTBL.GetStringG( 1181351 );
						}
						else
						{
							m_TimeLabel.text = "0" + BCommonStringTBL.GetStringG( 220224 );
							m_TimeLabel.color = Color.red;
							m_BuyCheck = eShopListItem.ACCOUNT;
							m_DownMent = BCommonStringTBL.GetStringG( 1181352 );
						}
					}
				}
			}
		}

		// Any state other than BUY is replaced by DAILY for a product that carries the daily-free
		// bonus icon.
		if( m_BuyCheck != eShopListItem.BUY )
		{
			if( m_ShopData.m_BonusIcon == eShopTBL_BonusIcon.DAILY_FREE )
			{
				m_BuyCheck = eShopListItem.DAILY;
			}
		}
	}
	
	private void SetTop()
	{
		// Only premium and VIP products get the top label, and their state is worked out here.
		// Every other category hides it.
		if( m_ShopData.m_Category == eShopTBL_Category.PREMIUM || m_ShopData.m_Category == eShopTBL_Category.VIP )
		{
			CheckPremium();
		}
		else
		{
			m_Top.SetActive( false );
		}
	}
	
	/// <summary>
	/// Only hides the marker; when the flag is set, the marker keeps its current active state.
	/// </summary>
	private void SetNew()
	{
		if( m_ShopData.m_NewIcon == false )
		{
			m_New.SetActive( false );
		}
	}
	
	/// <summary>
	/// Hides the grade strip if either bound is zero or less. Otherwise, for InvenCheckType values
	/// below 3, it turns on each grade child whose number lies within [MinGrade, MaxGrade]. For
	/// example, Min 2 and Max 4 turn on S, G and P, and the method never turns a child off.
	/// </summary>
	private void SetGrade()
	{
		if( m_ItemInfo.MinGrade <= 0 || m_ItemInfo.MaxGrade <= 0 )
		{
			m_Grade.SetActive( false );
		}
		else
		{
			if( (int)m_ItemInfo.InvenCheckType < 3 )
			{
				if( m_ItemInfo.MinGrade <= 1 && 1 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "B" ).transform.Find( "B_Grade" ).gameObject.SetActive( true );
				}
				if( m_ItemInfo.MinGrade <= 2 && 2 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "S" ).transform.Find( "S_Grade" ).gameObject.SetActive( true );
				}
				if( m_ItemInfo.MinGrade <= 3 && 3 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "G" ).transform.Find( "G_Grade" ).gameObject.SetActive( true );
				}
				if( m_ItemInfo.MinGrade <= 4 && 4 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "P" ).transform.Find( "P_Grade" ).gameObject.SetActive( true );
				}
				if( m_ItemInfo.MinGrade <= 5 && 5 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "SE" ).transform.Find( "SE_Grade" ).gameObject.SetActive( true );
				}
				if( m_ItemInfo.MinGrade <= 6 && 6 <= m_ItemInfo.MaxGrade )
				{
					m_Grade.transform.Find( "BE" ).transform.Find( "BE_Grade" ).gameObject.SetActive( true );
				}
			}
		}
	}
	
	/// <summary>
	/// Shows at most one bonus band: it hides the others and fills the label of the one shown. A
	/// bonus value that is not among these cases leaves the bands as they are.
	/// </summary>
	private void SetBand()
	{
		switch( m_ShopData.m_BonusIcon )
		{
		case eShopTBL_BonusIcon.NONE :
			{
				m_Band.transform.Find( "BonusGold" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusStar" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusEvent" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusFree" ).gameObject.SetActive( false );
			}
			break;
		case eShopTBL_BonusIcon.DAILY_FREE :
			{
				m_Band.transform.Find( "BonusGold" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusStar" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusEvent" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusFree" ).transform.Find( "Label" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( ( uint )m_ShopData.m_BonusIconString );
			}
			break;
		case eShopTBL_BonusIcon.BONUS_EVENT :
			{
				m_Band.transform.Find( "BonusGold" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusStar" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusEvent" ).transform.Find( "Label" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( ( uint )m_ShopData.m_BonusIconString );
				m_Band.transform.Find( "BonusFree" ).gameObject.SetActive( false );
			}
			break;
		case eShopTBL_BonusIcon.BONUS_GOLDSTAR :
			{
				// The charge row is read before either category branch uses its bonus amounts.
				// "#,##0" formats 12345 as "12,345" with the current culture's separator.
				BCommonCharge tCharge = BCommonChargeTBL.GetData( ( uint )m_ShopData.m_AndroidID );

				if( m_ShopData.m_Category == eShopTBL_Category.GOLD )
				{
					m_Band.transform.Find( "BonusGold" ).transform.Find( "Percent" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG(  ( uint )m_ShopData.m_BonusIconString );
                    m_Band.transform.Find("BonusGold").transform.Find("Price").GetComponent<UILabel>().text = tCharge.m_GoldBonus.ToString( "#,##0" );
					m_Band.transform.Find( "BonusStar" ).gameObject.SetActive( false );
				}
				else
				{
					m_Band.transform.Find( "BonusGold" ).gameObject.SetActive( false );

					// A string index of zero or less leaves the percent label empty.
					if( m_ShopData.m_BonusIconString > 0 )
					{
						m_Band.transform.Find( "BonusStar" ).transform.Find( "Percent" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( ( uint )m_ShopData.m_BonusIconString ); 
					}
					else
					{
						m_Band.transform.Find( "BonusStar" ).transform.Find( "Percent" ).GetComponent< UILabel >().text = string.Empty;
					}

                    m_Band.transform.Find("BonusStar").transform.Find("StarPrice").GetComponent<UILabel>().text = tCharge.m_StarBonus.ToString( "#,##0" );
                    m_Band.transform.Find("BonusStar").transform.Find("Price").GetComponent<UILabel>().text = tCharge.m_MileageBonus.ToString( "#,##0" );
				}

				m_Band.transform.Find( "BonusEvent" ).gameObject.SetActive( false );
				m_Band.transform.Find( "BonusFree" ).gameObject.SetActive( false );
			}
			break;
		}
	}
	
	/// <summary>
	/// The tag shows only the first sale percent, so m_ProductSalePercent must have at least one
	/// element when SaleIcon is set.
	/// </summary>
	private void SetTag()
	{
		if( m_ShopData.m_SaleIcon == true )
		{
			m_Tag.transform.Find("Label").GetComponent<UILabel>().text = m_ShopData.m_ProductSalePercent[0].ToString();
		}
		else
		{
			m_Tag.SetActive( false );
		}
	}
	
	/// <summary>
	/// Chooses among three price layouts: the down message, the sale (Event) price or the normal
	/// price.
	/// </summary>
	private void SetPay()
	{
		if( m_ShopData.m_Category == eShopTBL_Category.PREMIUM || m_ShopData.m_Category == eShopTBL_Category.VIP )
		{
			// A premium or VIP item that cannot be bought shows its down message in the colour
			// CheckPremium gave the time label, and nothing else.
			if( m_DownMent != string.Empty )
			{
				m_Pay.transform.Find( "Normal" ).gameObject.SetActive( false );
				m_Pay.transform.Find( "Event" ).gameObject.SetActive( false );

				m_Pay.transform.Find( "DownMent" ).transform.Find( "Ment" ).GetComponent< UILabel >().text = m_DownMent;
				m_Pay.transform.Find( "DownMent" ).transform.Find( "Ment" ).GetComponent< UILabel >().color = m_TimeLabel.color;

				return;
			}
		}

		m_Pay.transform.Find( "DownMent" ).gameObject.SetActive( false );

		if( m_ShopData.m_SaleIcon == true )
		{
			m_Pay.transform.Find( "Normal" ).gameObject.SetActive( false );
            m_Pay.transform.Find("Event").transform.Find("Icon").gameObject.SetActive(true);
			
			// The currency icon follows the buy method. For cash, the charge row found by
			// m_AndroidID supplies the product ID that selects the icon.
			if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD )
			{
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon01gold";
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR )
			{
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon02star";
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.MILEAGE )
			{
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon03";
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
			{
				BCommonCharge tCharge = BCommonChargeTBL.GetData( ( uint )m_ShopData.m_AndroidID );
				
				// A missing charge row logs the error and returns, and the Event panel is left
				// only partly filled.
				if( tCharge == null )
				{
					Debug.LogError( "charge null" );
					return;
				}

                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = Utility.GetCurrencyImage(tCharge.m_PID);
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
            else if (m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.FRIENDPOINT)
            {
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon05f1";
                m_Pay.transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }


			// For cash sales, the crossed-out price is the store's price string for the product
			// ID, and the sale price is text from the string table. Here m_ProductPrice[0] is used
			// as a string index, not as an amount.
			if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
			{
				BCommonCharge tCharge = BCommonChargeTBL.GetData( ( uint )m_ShopData.m_AndroidID );

				if( tCharge == null )
				{
					Debug.LogError( "charge null" );
					return;
				}

                m_Pay.transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text = HiveManager.GetInAppString(tCharge.m_PID);
                m_Pay.transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)m_ShopData.m_ProductPrice[0]);
			}
			else
			{
                // For other currencies, the unit price is the original amount and
                // m_ProductPrice[0] is the discounted amount. Both are formatted with "#,##0".
                m_Pay.transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text = m_ShopData.m_ProductUnitPrice[0].ToString( "#,##0" );
                m_Pay.transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text = m_ShopData.m_ProductPrice[0].ToString( "#,##0" );
			}
		}
		else
		{
            m_Pay.transform.Find("Normal").transform.Find("Icon").gameObject.SetActive(true);
            // The number written here is replaced by the store's price string further down when
            // the item is paid for in cash.
            m_Pay.transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text = m_ShopData.m_ProductPrice[0].ToString( "#,##0" );
			
			if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD )
			{
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon01gold";
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR )
			{
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon02star";
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.MILEAGE )
			{
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon03";
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
			else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
			{
				BCommonCharge tCharge = BCommonChargeTBL.GetData( ( uint )m_ShopData.m_AndroidID );
				
				if( tCharge == null )
				{
					Debug.LogError( "charge null" );
					return;
				}
				
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName = Utility.GetCurrencyImage(tCharge.m_PID);
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
			}
            else if (m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.FRIENDPOINT)
            {
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon05f1";
                m_Pay.transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
				
			if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
			{
				BCommonCharge tCharge = BCommonChargeTBL.GetData( ( uint )m_ShopData.m_AndroidID );
				
				if( tCharge == null )
				{
					Debug.LogError( "charge null" );
					return;
				}
				
                m_Pay.transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text = HiveManager.GetInAppString(tCharge.m_PID);
			}
			
            m_Pay.transform.Find("Event").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the lucky-pull form of the slot. m_LuckyPullData is set here, so Update runs its
	/// countdown instead of the premium one. Only the Free delegate is replaced, and the Free panel
	/// is shown, so the select button stays inert.
	/// </summary>
	public void SetLuckyPullData( LuckyPullData nLuckyPullData, FreeDelegate nFreeDelegateDelegate_ClickFreeBtn, uint nLuckPlayer1, uint nLuckPlayer2 )
	{
		FreeDelegate_ClickFreeBtn = nFreeDelegateDelegate_ClickFreeBtn;
		m_LuckyPullData = nLuckyPullData;

		m_Top.SetActive( true );
		transform.Find( "Title" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( 7000703 );

		transform.Find( "Icon" ).gameObject.SetActive( false );
		transform.Find( "IconBack" ).gameObject.SetActive( false );

		m_New.SetActive( false );
		m_Grade.SetActive( false );
		m_Band.SetActive( false );
		m_Tag.SetActive( false );
		m_Pay.SetActive( false );
		m_Free.SetActive( true );
		m_Free.transform.Find( "Explain" ).GetComponent< UILabel >().text = string.Empty;
		m_Free.transform.Find( "Explain" ).gameObject.SetActive( false );
		m_Free.transform.Find( "OkBtn" ).transform.Find( "Label" ).GetComponent< UILabel >().text = BCommonStringTBL.GetStringG( 7000756 );
		m_Vat.SetActive( false );

		transform.Find( "IconTopLabel" ).gameObject.SetActive( false );
		transform.Find( "IconDownLabel" ).gameObject.SetActive( false );

		// The cards are created once under the icon objects and reused by later calls.
		if( m_LuckyCard1 == null )
		{
			m_LuckyCard1 = ICreate.Create< PlayerCardDisPlay_s >( m_IconSprite.gameObject, "UI/MLB/TeamManagement/PlayerCard_s" );
			m_LuckyCard1.Initialize();
		}

		if( m_LuckyCard2 == null )
		{
			m_LuckyCard2 = ICreate.Create< PlayerCardDisPlay_s >( m_IconSprite2.gameObject, "UI/MLB/TeamManagement/PlayerCard_s" );
			m_LuckyCard2.Initialize();
		}
		
		// A player ID of zero shows the placeholder texture instead of a card. Any other ID builds
		// the card info from that ID and shows the card.
		if (nLuckPlayer1 > 0)
		{		
			BPlayerCardBaseInfo tPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			tPlayerCardBaseInfo.initialize(nLuckPlayer1);
			m_LuckyCard1.DisplayPlayerCard(tPlayerCardBaseInfo, false);
			m_LuckyCard1.gameObject.SetActive(true);
			m_IconSprite.transform.Find("Texture").gameObject.SetActive(false);
		}
		else
		{
			m_LuckyCard1.gameObject.SetActive(false);
			m_IconSprite.transform.Find("Texture").gameObject.SetActive(true);
		}
		
		if (nLuckPlayer2 > 0)
		{		
			BPlayerCardBaseInfo tPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			tPlayerCardBaseInfo.initialize(nLuckPlayer2);
			m_LuckyCard2.DisplayPlayerCard(tPlayerCardBaseInfo, false);
			m_LuckyCard2.gameObject.SetActive(true);
			m_IconSprite2.transform.Find("Texture").gameObject.SetActive(false);
		}
		else
		{
			m_LuckyCard2.gameObject.SetActive(false);
			m_IconSprite2.transform.Find("Texture").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Fires only while the Free panel is hidden, so free slots cannot trigger a purchase. The
	/// state passed is the buy state at the moment of the click.
	/// </summary>
	public void OnClick_SelectBtn()
	{
		if( BuyDelegate_ClickSelectBtn != null && m_Free.activeSelf == false )
		{
			BuyDelegate_ClickSelectBtn( m_ShopData, ( int )m_BuyCheck );
		}
	}
	
	/// <summary>
	/// Fires only while the Free panel is shown, with the flag telling the receiver which kind of
	/// free slot was pressed.
	/// </summary>
	public void OnClick_FreeBtn()
	{
		if( FreeDelegate_ClickFreeBtn != null && m_Free.activeSelf == true )
		{
			if( m_LuckyPullData != null )
			{
				FreeDelegate_ClickFreeBtn( false );
			}
			else
			{
				FreeDelegate_ClickFreeBtn( true );
			}
		}
	}
}
