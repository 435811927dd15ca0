/*
 * Renders one row of a mailbox list with NGUI sprites and labels, and passes button presses to
 * handlers that the owning list assigns. Awake caches the child widgets by name and creates
 * placeholder data objects. Initialize must then run with a mail record and its row index: it
 * resolves the attachment (item, player card or coach card), then calls the Control_ methods to
 * fill the icon, message, attachment text, remaining time and button states. The public Key_
 * methods fire the use and keep callbacks only while the matching active button object is shown;
 * delete first asks for confirmation in a popup. Each callback receives the MailData the slot was
 * last initialized with.
 */
using UnityEngine;

public class MailBoxSlotUI : MonoBehaviour {
	/// <summary>
	/// Signature shared by all three callbacks; the argument is always the slot's current
	/// m_MailData.
	/// </summary>
	public delegate void dgClick(MailData nMailData);
	/// <summary>
	/// Assigned by the owner and may be left null, in which case the matching Key_ method does
	/// nothing.
	/// </summary>
	public dgClick			dg_UseBtn;
	public dgClick			dg_KeepBtn;
	public dgClick			dg_DeleteBtn;

	private UISprite		m_Icon;
	private UILabel			m_Message;
	private UILabel			m_ItemInfo;

	/// <summary>
	/// Each button has an Active and an InActive child. Control_KeepButton shows one of each pair,
	/// and the Key_ methods read activeSelf on the Active child to decide whether to fire.
	/// </summary>
	private GameObject		m_ActiveUseBtn;
	private GameObject		m_InActiveUseBtn;
	private GameObject		m_ActiveKeepBtn;
	/// <summary>
	/// Both RemainTime labels get the same text, so the countdown shows whichever keep-button state
	/// is visible.
	/// </summary>
	private UILabel			m_ActiveRemainTime;
	private GameObject		m_InActiveKeepBtn;
	private UILabel			m_InActiveRemainTime;

	/// <summary>
	/// Awake creates empty instances so these fields are not null before Initialize. Initialize
	/// replaces m_MailData, m_ItemData and m_StaffCard with lookup results, which may be null.
	/// m_PlayerCard is kept and re-initialized in place.
	/// </summary>
	private MailData		m_MailData;
	private ItemInfo		m_ItemData;
	private BPlayerCardBaseInfo m_PlayerCard;
	private BStaffCard		m_StaffCard;


	void Awake()
	{
		// Children are found by exact name. A missing or renamed child makes Find return null, and
		// the chained GetComponent or gameObject access then throws in Awake.
		m_Icon			= transform.Find( "Icon" ).GetComponent<UISprite>();
		m_Message		= transform.Find( "Message" ).GetComponent<UILabel>();
		m_ItemInfo		= transform.Find( "ItemInfo" ).GetComponent<UILabel>();
		// UseBtn/ActiveBtn and UseBtn/InActiveBtn are two children under one parent; KeepBtn has
		// the same layout.
		m_ActiveUseBtn	= transform.Find( "UseBtn" ).transform.Find( "ActiveBtn" ).gameObject;
		m_InActiveUseBtn = transform.Find( "UseBtn" ).transform.Find( "InActiveBtn" ).gameObject;
		m_ActiveKeepBtn = transform.Find( "KeepBtn" ).transform.Find( "ActiveBtn" ).gameObject;
		m_ActiveRemainTime = m_ActiveKeepBtn.transform.Find( "RemainTime" ).GetComponent<UILabel>();
		m_InActiveKeepBtn = transform.Find( "KeepBtn" ).transform.Find( "InActiveBtn" ).gameObject;
		m_InActiveRemainTime = m_InActiveKeepBtn.transform.Find( "RemainTime" ).GetComponent<UILabel>();
		m_MailData		= new MailData();
		m_ItemData		= new ItemInfo();
		m_PlayerCard	= new BPlayerCardBaseInfo();
		m_StaffCard		= new BStaffCard();
	}
	//==============================================================================
	//	Initializelize
	//==============================================================================
	public void Initialize( MailData nMailData, int nIdx )
	{
		// Kept so that the Control_ methods and the Key_ callbacks all use this record.
		m_MailData		= nMailData;
		// Only the data object for this mail's attachment type is refreshed; the other two keep
		// whatever an earlier call left. This is harmless because Control_ItemInfo and
		// Control_KeepButton switch on the same item type and read only the matching object.
		switch (( eMailBoxItemType )nMailData.m_ItemType )
		{
		case eMailBoxItemType.eMIT_Item:
			// The lookup may return null. Later steps check for that and then leave the label
			// empty and the buttons unchanged.
			m_ItemData = BItemTBL.GetItem( ( uint )m_MailData.m_ItemID );
			break;
		case eMailBoxItemType.eMIT_PlayerCard:
			// No null result is possible here; whether the card resolved is tested later through
			// PlayerGetData.
			m_PlayerCard.initialize( ( uint )nMailData.m_ItemID );
			break;
		case eMailBoxItemType.eMIT_CoachCard:
			m_StaffCard		= BStaffCardTBL.GetCard( ( uint )nMailData.m_ItemID );
			break;
		}
		// Alternates row backgrounds: indexes 0, 2, 4 get com_list01 and 1, 3, 5 get com_list02. A
		// negative odd index gives a remainder of -1, so it also gets com_list02.
		if( nIdx % 2 == 0 )
			this.GetComponent<UISprite>().spriteName = "com_list01";
		else
			this.GetComponent<UISprite>().spriteName = "com_list02";

		// These must run after the lookups above because they read m_ItemData, m_PlayerCard and
		// m_StaffCard. They do not depend on each other's results.
		Control_Icon();
		Control_Message();
		Control_ItemInfo();
		Control_RemainTime();
		Control_KeepButton();
	}

	//==============================================================================
	//	Control
	//==============================================================================
	private void Control_Icon()
	{
		string	lIcon			= string.Empty;
		// Groups of mail types share one icon sprite. Any type not listed falls back to
		// mail_icon01, the same icon that system mails use.
		switch(( eMailBoxType )m_MailData.m_Type )
		{
		case eMailBoxType.eMT_SYSTEM:
		case eMailBoxType.eMT_GMS_PAYMENT:
		case eMailBoxType.eMT_SYSTEM_EVENT:
		case eMailBoxType.eMT_HIVE_LINK_REWARD:
		case eMailBoxType.eMT_HIVE_FRIEND_REQUEST_REWARD:
		case eMailBoxType.eMT_FACEBOOK_LINK_REWARD:
		case eMailBoxType.eMT_FACEBOOK_RECOMMAND_REWARD:
		case eMailBoxType.eMT_FACEBOOK_INVITE_EVENT_REWARD:
		case eMailBoxType.eMT_2015_MAIL:
			lIcon	= "mail_icon01";
			break;
		case eMailBoxType.eMT_GOLDENBALL_PRODUCT:
			lIcon	= "mail_icon05";
			break;
		case eMailBoxType.eMT_SHOP_PRODUCT:
		case eMailBoxType.eMT_FIXED_MONTHLY_PRODUCT:
		case eMailBoxType.eMT_STARPACKAGE_PRODUCT:
		case eMailBoxType.eMT_ONETIME_POPUP_PRODUCT:
		case eMailBoxType.eMT_ATTENDANCE_REWARD:
		case eMailBoxType.eMT_NEW_ATTENDANCE_REWARD:
		case eMailBoxType.eMT_COLLECTION_REWARD:
		case eMailBoxType.eMT_TUTORIAL_REWARD:
		case eMailBoxType.eMT_VIP_GRADE_REWARD:
		case eMailBoxType.eMT_STARPACKAGE_CHECK_REWARD:
			lIcon	= "mail_icon07";
			break;
		case eMailBoxType.eMT_FA_WITHROW:
			lIcon	= "mail_icon08";
			break;
		case eMailBoxType.eMT_MISSION_REWARD:
			lIcon	= "mail_icon02";
			break;
		case eMailBoxType.eMT_LEAGUE_MATCH_RANDOM_REWARD:
		case eMailBoxType.eMT_LEAGUE_ACHIEVEMENT_REWARD:
		case eMailBoxType.eMT_LEAGUE_POINT_REWARD:
		case eMailBoxType.eMT_LEAGUE_HRDERBY_REWARD:
		case eMailBoxType.eMT_LEAGUE_ALLSTAR_REWARD:
		case eMailBoxType.eMT_LEAGUE_HOF_CYYOUNG:
		case eMailBoxType.eMT_LEAGUE_HOF_AARON:
		case eMailBoxType.eMT_LEAGUE_HOF_RELIEFMAN:
		case eMailBoxType.eMT_LEAGUE_HOF_SIVER_SLUGGER:
		case eMailBoxType.eMT_LEAGUE_HOF_LEAGUE_MVP:
		case eMailBoxType.eMT_LEAGUE_HOF_WS_MVP:
		case eMailBoxType.eMT_LEAGUE_HOF_WS_WIN:
		case eMailBoxType.eMT_LEAGUE_HOF_WS_ENTER:
		case eMailBoxType.eMT_LEAGUE_HOF_CS_ENTER:
		case eMailBoxType.eMT_LEAGUE_HOF_DS_ENTER:
		case eMailBoxType.eMT_LEAGUE_HRDERBY_RECORD_REWARD:
		case eMailBoxType.eMT_LEAGUE_MATCH_ERROR_COMPENSATION:
			lIcon	= "mail_icon06";
			break;
		case eMailBoxType.eMT_BATTLE_ACHIEVEMENT_REWARD:
		case eMailBoxType.eMT_BATTLE_DAILY_GRADE_REWARD:
		case eMailBoxType.eMT_BATTLE_DAILY_RANK_REWARD:
		case eMailBoxType.eMT_BATTLE_MATCH_ERROR_COMPENSATION:
			lIcon	= "mail_icon04";
			break;
		case eMailBoxType.eMT_MATCHDAY_REWARD:
			lIcon	= "mail_icon03";
			break;
		default:
			lIcon	= "mail_icon01";
			break;
		}
		m_Icon.spriteName = lIcon;
	}

	private void Control_Message()
	{
		string	lMessage		= string.Empty;
		// Looks up a server-chosen localized template by the mail's message UID.
		string	lMessageCheck	= BCommonStringTBL.GetStringG((uint)m_MailData.m_MessageUID);
		bool	lCheckValue		= false;
		string	lInfoString1	= string.Empty;
		string	lInfoString2	= string.Empty;
		ShopProductInfo lShopProductInfo = null;
		ItemInfo lItemInfo = null;

		// A missing key comes back either empty or as "None[uid]". For example, UID 123 with no
		// entry returns "None[123]" and counts as absent. When a template is found, lCheckValue is
		// true and that template replaces the per-type default in every case below except the two
		// fixed compensation types.
		if( lMessageCheck == string.Empty || lMessageCheck == "None[" + m_MailData.m_MessageUID.ToString() + "]" )
		{
			lMessageCheck = string.Empty;
			lCheckValue = false;
		}
		else
			lCheckValue = true;

		// Formatting with too few arguments for a template's placeholders, or a bad array index,
		// throws. Any exception from the lookups or formatting below replaces the whole message
		// with generic string 7000494.
		try
		{
			switch(( eMailBoxType )m_MailData.m_Type )
			{
			case eMailBoxType.eMT_SYSTEM:
				// With no template, system and system-event mails show the raw text carried in the
				// mail record rather than a table string.
				lMessage	= lCheckValue ? lMessageCheck : m_MailData.m_MessageString;
				break;
			case eMailBoxType.eMT_GMS_PAYMENT:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001388 );
				break;
			case eMailBoxType.eMT_SYSTEM_EVENT:
				lMessage	= lCheckValue ? lMessageCheck : m_MailData.m_MessageString;
				break;
			case eMailBoxType.eMT_HIVE_LINK_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001342 );
				break;
			case eMailBoxType.eMT_HIVE_FRIEND_REQUEST_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001343 );
				break;
			case eMailBoxType.eMT_FACEBOOK_LINK_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001344 );
				break;
			case eMailBoxType.eMT_FACEBOOK_RECOMMAND_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001345 );
				break;
			case eMailBoxType.eMT_FACEBOOK_INVITE_EVENT_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001346 );
				break;
			case eMailBoxType.eMT_GOLDENBALL_PRODUCT:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001347 );
				break;
			case eMailBoxType.eMT_ATTENDANCE_REWARD:
				// ContentData1 and ContentData2 fill placeholders {0} and {1} in either template.
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData1.ToString(), m_MailData.m_ContentData2.ToString() ) : string.Format( BCommonStringTBL.GetStringG( 7001348 ), m_MailData.m_ContentData1.ToString(), m_MailData.m_ContentData2.ToString() );
				break;
			case eMailBoxType.eMT_NEW_ATTENDANCE_REWARD:
				// ContentData1 selects the attendance kind. Any other value leaves lInfoString1
				// empty, but the message is still formatted.
				switch(( USER_ACCTENDANCE_TYPE )m_MailData.m_ContentData1 )
				{
				case USER_ACCTENDANCE_TYPE.eUAT_NEW:
					lInfoString1 = BCommonStringTBL.GetStringG( 7001362 );
					break;
				case USER_ACCTENDANCE_TYPE.eUAT_COMEBACK:
					lInfoString1 = BCommonStringTBL.GetStringG( 7001379 );
					break;
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1, m_MailData.m_ContentData2.ToString() ) : string.Format( BCommonStringTBL.GetStringG( 7001349 ), lInfoString1, m_MailData.m_ContentData2.ToString() );
				break;
			case eMailBoxType.eMT_COLLECTION_REWARD:
				// ContentData1 is used as the collection key. If it is not found, the name stays
				// empty.
				CollectionUIInfomation lCollectionUIInfomation = BCollectionTBL.BGetCollectionInfomation( ( uint )m_MailData.m_ContentData1 );
				if( lCollectionUIInfomation != null )
				{
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( lCollectionUIInfomation.TextIndex ) );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001350 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_TUTORIAL_REWARD:
				// Only the single values 1, 2, 4, 8, 16 and 32 map to names. A combined value such
				// as 3 matches no case and leaves the name empty.
				switch( m_MailData.m_ContentData1 )
				{
				case 1:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001130 ) ); break;
				case 2:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001131 ) ); break;
				case 4:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001132 ) ); break;
				case 8:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001133 ) ); break;
				case 16:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001134 ) ); break;
				case 32:
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( 7001135 ) ); break;
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001351 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_VIP_GRADE_REWARD:
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData1.ToString() ) : string.Format( BCommonStringTBL.GetStringG( 7001352 ), m_MailData.m_ContentData1.ToString() );
				break;
			case eMailBoxType.eMT_STARPACKAGE_CHECK_REWARD:
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData2.ToString() ) 
					: string.Format( BCommonStringTBL.GetStringG( 7001353 ), m_MailData.m_ContentData2.ToString() );
				break;
			case eMailBoxType.eMT_SHOP_PRODUCT:
				// Resolves the name in two steps, from shop product to bought item to localized
				// item name. A break at either step yields an empty name.
				lShopProductInfo = BShopTBL.GetData( ( uint )m_MailData.m_ContentData1 );
				if( lShopProductInfo != null )
				{
					lItemInfo = BItemTBL.GetItem( ( uint )lShopProductInfo.m_BuyItemUID );
					if( lItemInfo != null )
					{
						lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( lItemInfo.ItemNameIndex ) );
					}
				}
				
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001354 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_FIXED_MONTHLY_PRODUCT:
				// ContentData1 keys the fixed-purchase table, and ContentData2 is passed as the
				// second argument.
				lItemInfo = BFixPurchaseTBL.GetItem( ( uint )m_MailData.m_ContentData1 );
				if( lItemInfo != null )
				{
					lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( lItemInfo.ItemNameIndex ) );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1, m_MailData.m_ContentData2.ToString() ) : string.Format( BCommonStringTBL.GetStringG( 7001355 ), lInfoString1, m_MailData.m_ContentData2.ToString() );
				break;
			case eMailBoxType.eMT_STARPACKAGE_PRODUCT:
				BStarpackageChargeData lStarPackageInfo = BStarpackageChargeTBL.GetStarPackageData( ( uint )m_MailData.m_ContentData1 );
				if( lStarPackageInfo != null )
				{
					lItemInfo = BItemTBL.GetItem( lStarPackageInfo.m_ItemID );
					if( lItemInfo != null )
					{
						lInfoString1 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( lItemInfo.ItemNameIndex ) );
					}
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001356 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_ONETIME_POPUP_PRODUCT:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001386 );
				break;
			case eMailBoxType.eMT_FA_WITHROW:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001357 );
				break;
			case eMailBoxType.eMT_MISSION_REWARD:
				MissionInfo lMissionInfo = null;
				// A ContentData1 of 0 selects the daily mission table and label 1004004; any other
				// value selects the basic table and label 1004005. ContentData2 is the mission key
				// in both.
				if( m_MailData.m_ContentData1 == 0 )
				{
					lMissionInfo = BMissionTBL.GetMissionDaily( ( uint )m_MailData.m_ContentData2 );
					lInfoString1 = BCommonStringTBL.GetStringG( 1004004 );
				}
				else
				{
					lMissionInfo = BMissionTBL.GetMissionBasic( ( uint )m_MailData.m_ContentData2 );
					lInfoString1 = BCommonStringTBL.GetStringG( 1004005 );
				}
				if( lMissionInfo != null )
				{
					lInfoString2 = Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( lMissionInfo.m_Title ) );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1, lInfoString2 ) : string.Format( BCommonStringTBL.GetStringG( 7001358 ), lInfoString1, lInfoString2 );
				break;
			case eMailBoxType.eMT_LEAGUE_MATCH_RANDOM_REWARD:
				// "N0" adds group separators and drops decimals, so 12345 becomes "12,345" under a
				// culture that uses commas.
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData2.ToString( "N0" ) ) : string.Format( BCommonStringTBL.GetStringG( 7001359 ), m_MailData.m_ContentData2.ToString( "N0" ) );
				break;
			case eMailBoxType.eMT_LEAGUE_ACHIEVEMENT_REWARD:
				AchievementRewardInfo lAchievementRewardInfo = null;
				lAchievementRewardInfo	= BAchievement_RewardTBL.GetData( ( uint )m_MailData.m_ContentData2 );
				if( lAchievementRewardInfo != null )
				{
					lInfoString1 = lAchievementRewardInfo._limit.ToString( "N0" );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001360 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_LEAGUE_POINT_REWARD:
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData2.ToString( "N0" ) ) : string.Format( BCommonStringTBL.GetStringG( 7001361 ), m_MailData.m_ContentData2.ToString( "N0" ) );
				break;
			case eMailBoxType.eMT_LEAGUE_HRDERBY_REWARD:
				// ContentData2 values 0, 1 and 2 pick their own strings. Every other value,
				// including negatives, uses 7001507.
				if( m_MailData.m_ContentData2 == 0 )
				{
					lInfoString1 = BCommonStringTBL.GetStringG( 7001511 );
				}
				else if( m_MailData.m_ContentData2 == 1 )
				{
					lInfoString1 = BCommonStringTBL.GetStringG( 7001510 );
				}
				else if( m_MailData.m_ContentData2 == 2 )
				{
					lInfoString1 = BCommonStringTBL.GetStringG( 7001508 );
				}
				else
				{
					lInfoString1 = BCommonStringTBL.GetStringG( 7001507 );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1 ) : string.Format( BCommonStringTBL.GetStringG( 7001363 ), lInfoString1 );
				break;
			case eMailBoxType.eMT_LEAGUE_ALLSTAR_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001364 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_CYYOUNG:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001365 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_AARON:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001366 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_RELIEFMAN:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001367 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_SIVER_SLUGGER:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001368 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_LEAGUE_MVP:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001369 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_WS_MVP:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001370 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_WS_WIN:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001371 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_WS_ENTER:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001372 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_CS_ENTER:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001373 );
				break;
			case eMailBoxType.eMT_LEAGUE_HOF_DS_ENTER:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001374 );
				break;
			case eMailBoxType.eMT_BATTLE_ACHIEVEMENT_REWARD:
				// ContentData1 keys the record-reward table directly, without a cast.
				RecordRewardData lRecordRewardData = BBattleModeRecordRewardTBL.GetData( m_MailData.m_ContentData1 );
				if( lRecordRewardData != null )
				{
					lInfoString1	= Utility.StringNewLineRemoval( BCommonStringTBL.GetStringG( (uint)lRecordRewardData.m_TitleID ) );
					// ContentData2 is treated as a 1-based index, so a value of 1 reads element 0.
					// A value of 0 or one past the array length throws and falls to the generic
					// message through the catch below.
					lInfoString2	= lRecordRewardData.m_RecordCount[m_MailData.m_ContentData2-1].ToString( "N0" );
				}
				lMessage	= lCheckValue ? string.Format( lMessageCheck, lInfoString1, lInfoString2 ) : string.Format( BCommonStringTBL.GetStringG( 7001375 ), lInfoString1, lInfoString2 );
				break;
			case eMailBoxType.eMT_BATTLE_DAILY_GRADE_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001376 );
				break;
			case eMailBoxType.eMT_BATTLE_DAILY_RANK_REWARD:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001377 );
				break;
			case eMailBoxType.eMT_MATCHDAY_REWARD:
				lMessage	= lCheckValue ? string.Format( lMessageCheck, m_MailData.m_ContentData1.ToString( "N0" )  ) : string.Format( BCommonStringTBL.GetStringG( 7001378 ), m_MailData.m_ContentData1.ToString( "N0" ) );
				break;
			case eMailBoxType.eMT_2015_MAIL:
				lMessage	= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7001418 );
				break;

			case eMailBoxType.eMT_LEAGUE_HRDERBY_RECORD_REWARD:
				lMessage	= lCheckValue ? string.Format( lMessageCheck, string.Empty ) : string.Format( BCommonStringTBL.GetStringG( 7001524 ), m_MailData.m_ContentData2.ToString() );
				break;
			case eMailBoxType.eMT_LEAGUE_MATCH_ERROR_COMPENSATION:
				// These two compensation types ignore any server template and always show their
				// fixed string.
				lMessage	= BCommonStringTBL.GetStringG( 7001525 );
				break;
			case eMailBoxType.eMT_BATTLE_MATCH_ERROR_COMPENSATION:
				lMessage	= BCommonStringTBL.GetStringG( 7001526 );
				break;
			default:
				// Unlisted mail types use the template if one was found, otherwise the generic
				// string 7000494.
				lMessage		= lCheckValue ? lMessageCheck : BCommonStringTBL.GetStringG( 7000494 );
				break;
			}
		}
		catch( System.Exception e )
		{
			lMessage = BCommonStringTBL.GetStringG( 7000494 );
		}
		// The label is set once, after the try/catch, so it always receives either the built
		// message or the generic fallback.
		m_Message.text = lMessage;
	}

	private void Control_ItemInfo()
	{
		// Stays null when the item type is unlisted or its lookup failed, which leaves the label
		// with no text.
		string		lItemText = null;
		switch(( eMailBoxItemType )m_MailData.m_ItemType )
		{

		case eMailBoxItemType.eMIT_Item:
			if( m_ItemData != null )
			{
				// Cash and point items show only the count and a unit word, such as "1,500 " plus
				// string 220745. Other items show their name with the count in brackets.
				if( m_ItemData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH )
				{
					lItemText = m_MailData.m_ItemCount.ToString( "N0" ) + " " + BCommonStringTBL.GetStringG( 220745 );
				}
				else if( m_ItemData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT )
				{
					lItemText = m_MailData.m_ItemCount.ToString( "N0" ) + " " + BCommonStringTBL.GetStringG( 220744 );
				}
				else if( m_ItemData.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED )
				{
					// Stacked and non-stacked items differ only in the unit string, 220746 versus
					// 220747. A count of 1500 renders as "Name(1,500<unit>)".
					lItemText = string.Format( "{0}({1}{2})",
						BCommonStringTBL.GetStringG( m_ItemData.ItemNameIndex ),
						m_MailData.m_ItemCount.ToString( "N0" ),
						BCommonStringTBL.GetStringG( 220746 ) );
				}
				else
				{
					lItemText = string.Format( "{0}({1}{2})",
						BCommonStringTBL.GetStringG( m_ItemData.ItemNameIndex ),
						m_MailData.m_ItemCount.ToString( "N0" ),
						BCommonStringTBL.GetStringG( 220747 ) );
				}
			}
			break;
		case eMailBoxItemType.eMIT_PlayerCard:
			if( m_PlayerCard != null
				&& m_PlayerCard.PlayerGetData() != null )
			{
				// A backtick, the last digits of the year from index 2, then the upper-cased
				// names. For example, year 2015 gives "`15 FIRST LAST". A one-digit year would
				// make Substring throw, and nothing here catches it.
				lItemText = "`" + m_PlayerCard.GetYear().ToString().Substring( 2 )
					+ " " + m_PlayerCard.GetFirstName().ToUpper()
					+ " " + m_PlayerCard.GetLastName().ToUpper();
			}
			break;
		case eMailBoxItemType.eMIT_CoachCard:
			if( m_StaffCard != null )
			{
				// The coach's year and name come from the staff table through m_StaffUID; the
				// names are string-table indexes, not text.
				BStaff lStaff = BStaffTBL.GetBStaff( m_StaffCard.m_StaffUID );
				if( lStaff != null)
				{
					lItemText	= "`" + lStaff.m_Year.ToString().Substring(2)
						+ " " + BCommonStringTBL.GetStringG( lStaff.m_FirstNameString ).ToUpper()
						+ " " + BCommonStringTBL.GetStringG( lStaff.m_LastNameString ).ToUpper();
				}
			}
			break;
		}

		m_ItemInfo.text		= lItemText;
	}

	private void Control_RemainTime()
	{
		string	RemainTime = null;
		// Hours at or above 24 become whole days by integer division: 47 hours shows as 1 day and
		// 48 as 2. Anything below 24, including 0 or negative values, shows as hours.
		if( m_MailData.m_RemainHour >= 24 )
		{
			RemainTime			= string.Format( BCommonStringTBL.GetStringG( 220748 ), ( m_MailData.m_RemainHour / 24 ).ToString() );
		}
		else
		{
			RemainTime			= string.Format( BCommonStringTBL.GetStringG( 220749 ), m_MailData.m_RemainHour.ToString() );
		}
		m_ActiveRemainTime.text		= RemainTime;
		m_InActiveRemainTime.text	= RemainTime;
	}

	private void Control_KeepButton()
	{
		// Keep is enabled whenever the attachment resolved. Use is enabled only for mailbox-usable
		// items whose count does not exceed MaxUseCount; for example, a count of 5 with a
		// MaxUseCount of 3 disables use. Cards never get an active use button.
		switch(( eMailBoxItemType )m_MailData.m_ItemType )
		{
		case eMailBoxItemType.eMIT_Item:
			if( m_ItemData != null )
			{
				m_ActiveKeepBtn.SetActive( true );
				m_InActiveKeepBtn.SetActive( false );
				if( m_ItemData.IsUsableInMailbox && m_MailData.m_ItemCount <= m_ItemData.MaxUseCount )
				{
					m_ActiveUseBtn.SetActive( true );
					m_InActiveUseBtn.SetActive( false );
				}
				else
				{
					m_ActiveUseBtn.SetActive( false );
					m_InActiveUseBtn.SetActive( true );
				}
			}
			break;
		case eMailBoxItemType.eMIT_PlayerCard:
			// If a card or item lookup failed, no SetActive call runs, so the buttons keep the
			// states left by the prefab or by this slot's previous Initialize.
			if( m_PlayerCard != null
				&& m_PlayerCard.PlayerGetData() != null )
			{
				m_ActiveKeepBtn.SetActive( true );
				m_InActiveKeepBtn.SetActive( false );
				m_ActiveUseBtn.SetActive( false );
				m_InActiveUseBtn.SetActive( true );
			}
			break;
		case eMailBoxItemType.eMIT_CoachCard:
			if( m_StaffCard != null )
			{
				m_ActiveKeepBtn.SetActive( true );
				m_InActiveKeepBtn.SetActive( false );
				m_ActiveUseBtn.SetActive( false );
				m_InActiveUseBtn.SetActive( true );
			}
			break;
		// Attachments of an unlisted type get both buttons in their inactive state.
		default:
			m_ActiveKeepBtn.SetActive( false );
			m_InActiveKeepBtn.SetActive( true );
			m_ActiveUseBtn.SetActive( false );
			m_InActiveUseBtn.SetActive( true );
			break;
		}
	}

	//==============================================================================
	//	Key vent
	//==============================================================================
	public void Key_UseButton()
	{
		// The activeSelf check means a press does nothing while the inactive variant is shown,
		// even when a handler is set.
		if( dg_UseBtn != null && m_ActiveUseBtn.activeSelf )
		{
			dg_UseBtn( m_MailData );
		}
	}

	public void Key_KeepButton()
	{
		// Same gating as the use button, but against the keep button's Active child.
		if( dg_KeepBtn != null && m_ActiveKeepBtn.activeSelf )
		{
			dg_KeepBtn( m_MailData );
		}
	}
	public void Key_DeleteButton()
	{
		// Shows an OK/Cancel popup built from strings 220567 and 1003012, with Key_DeleteOkButton
		// as the OK callback, so deletion happens only after confirmation.
		GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220567 ),
			BCommonStringTBL.GetStringG( 1003012 ),
			false, Key_DeleteOkButton ) );
	}
	/// <summary>
	/// Runs once the popup is confirmed. It checks only that a handler is set, with no button-state
	/// check, so every mail can be deleted whatever its attachment.
	/// </summary>
	private void Key_DeleteOkButton( GameObject go )
	{
		if( dg_DeleteBtn != null )
		{
			dg_DeleteBtn( m_MailData );
		}
	}
}
