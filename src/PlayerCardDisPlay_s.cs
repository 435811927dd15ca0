/*
 * Draws a small player card: a background chosen by card kind, the photo, position, name, enchant,
 * team logo, stamina and condition, and the overall as digit sprites. Three DisplayPlayerCard
 * overloads fill the same widgets, either from a live PlayerCard or from BPlayerCardBaseInfo
 * alone. They share the photo lookup with its fallback, SetKindBg and SetOverall. m_PlayerCard and
 * m_PlayerCard_BaseInfo hold the last card shown; RefreshCardInfo and UpdateStamina read them
 * again later, so they work from whatever the most recent DisplayPlayerCard call stored.
 */
using UnityEngine;

public class PlayerCardDisPlay_s : MonoBehaviour {
	/// <summary>
	/// Sprite names that SetImage(CardBtn_State, bool) hands to SetImage(string, bool).
	/// </summary>
	string				m_strNormalImage;
	string				m_strSelectImage;
	string				m_strLockImage;
	string				m_strFixImage;

	public GameObject m_RootObj;

	// 사각 배경.18
	public UISprite 	m_Bg;

	public GameObject	m_Photo;

	public UISprite		m_PositionSprite;

	// Position.
	public UILabel		m_Position;

	// Player Name.
	public UILabel		m_PlayerName;

	public UISprite		m_SelectBg;

	public UILabel		m_Enchant;

	public UISprite		m_master;

	public UISprite		m_TraningPoint;

	public UISprite		m_warning;

	// Team Name.
	public UISprite		m_TeamLogo;

	public GameObject	m_ConditionGroup;
	public UISprite		m_Condition;

	public UISlider		m_Stamina;

	/// <summary>
	/// Null after either BPlayerCardBaseInfo overload runs, which makes RefreshCardInfo return
	/// early.
	/// </summary>
	public PlayerCard	m_PlayerCard;
	public BPlayerCardBaseInfo m_PlayerCard_BaseInfo;

	/// <summary>
	/// Digit sprites: m_Overoll1 holds the ones, m_Overoll2 the tens, and m_Overoll3 the hundreds,
	/// which is shown only for values of 100 or more.
	/// </summary>
	public UISprite m_Overoll1;
	public UISprite m_Overoll2;
	public UISprite m_Overoll3;

	public UISprite	m_blurImage;

	public GameObject	m_BlackEdge;

	public GameObject	Lock;

	public GameObject	NORMALBlackEditionEffect;
	public GameObject	SEBlackEditionEffect;
	public GameObject	m_Bounce;

	/// <summary>
	/// Destroying the name, position and enchant labels removes only those components, not their
	/// objects. UnloadUnusedAssets then frees assets that nothing references any more.
	/// </summary>
	public void Destroy()
	{
		Destroy(m_Photo);
		Destroy(m_PlayerName);
		Destroy(m_Position);
		Destroy(m_Enchant);

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Starts with an empty base info, then shows the condition gauge and hides every overlay. Last
	/// of all it deactivates the card root, so the caller must activate it again, as
	/// PlayerCardBtn_s does right after this call.
	/// </summary>
	public void Initialize()
	{
		m_RootObj = this.gameObject;

		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

		ShowConditionGauge(true);
		NORMALBlackEditionEffect.SetActive(false);
		SEBlackEditionEffect.SetActive(false);

		if( m_SelectBg.gameObject.activeSelf ) {
			m_SelectBg.gameObject.SetActive(false);
		}

		m_warning.gameObject.SetActive(false);
		m_RootObj.SetActive(false);

		Lock.SetActive(false);
	}

	public void ShowConditionGauge(bool bShow){
		m_ConditionGroup.SetActive(bShow);
	}

	/// <summary>
	/// The click sound plays only when the select background is already visible, stays visible and
	/// gets one of the two listed sprite names. Showing a hidden background with
	/// "card_small_select_2" therefore makes no sound. The sprite name is set in every case before
	/// visibility is applied.
	/// </summary>
	public void SetImage(string str , bool bShow) {
		if( m_SelectBg.gameObject.activeSelf ) {
			if( bShow ) {

				if( "card_small_select_2" == str ) {
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
				}
				else if( "card_small_select_3" == str ) {
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
				}
			}
		}

		m_SelectBg.GetComponent<UISprite>().spriteName	= str;
		m_SelectBg.gameObject.SetActive(bShow);
	}

	/// <summary>
	/// NORMAL hides the select background. Lock, SELECT and Fix each show it with one of the stored
	/// sprite names. Any other state changes nothing.
	/// </summary>
	public void SetImage(CardBtn_State state , bool bShow) {
		if( state == CardBtn_State.NORMAL ) {
			SetImage(m_strNormalImage,false);
		}

		if( state == CardBtn_State.Lock ) {
			SetImage(m_strSelectImage,true);
		}

		if( state == CardBtn_State.SELECT ) {
			SetImage(m_strLockImage,true);
		}
		
		if( state == CardBtn_State.Fix ) {
			SetImage(m_strFixImage,true);
		}
	}

	/// <summary>
	/// The gauge is set before the null check, so a null card changes only the gauge and keeps
	/// everything else from the previous card. If base info cannot be built from the card ID, the
	/// method also returns early, and the photo, name and overall are left as they were.
	/// </summary>
	public void DisplayPlayerCard(	PlayerCard cardinfo , bool bCondition = true ,bool bDH = true ,bool bShowPosition = true)
	{
		ShowConditionGauge(bCondition);

		if( cardinfo == null )
			return;

		m_PlayerCard = cardinfo;

		// The warning is cleared first because CheckGamePosition can only turn it on.
		m_warning.gameObject.SetActive(false);


		if( bShowPosition && bCondition == true ) {
			CheckGamePosition(bDH);			
		}

		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		if( !m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID()) )
			return;
		
		m_Bounce.SetActive(m_PlayerCard_BaseInfo.IsWound());

		bool bPostSeasonData	= false;
		// Post-season mode needs class type 6 and a manager that really is an HDLSceneManager. In
		// that mode the photo is looked up in the player cache first, and the asset bundle is
		// tried only if the cache misses.
		MonoBehaviourExtend cGameManager = GlobalData.GetGameManager();
		if(cGameManager != null && cGameManager.GetClassType() == 6)
		{
			HDLSceneManager pHDLSceneManager = cGameManager as HDLSceneManager;
			if(pHDLSceneManager != null)
			{
				bPostSeasonData	= true;
			}
		}

		Lock.SetActive((cardinfo.GetPlayerCardLock() == 1) ? true : false);
		
		string	strPhotoFileName	= m_PlayerCard_BaseInfo.GetPhotoFileName();

		Texture2D	pTexture = null;

		if(bPostSeasonData)
		{
			pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strPhotoFileName, false) as Texture2D;

			if(pTexture == null)
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}
		else
		{
			pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}

		// Fallback to the basic photo: in post-season mode only the cache is asked, otherwise the
		// asset bundle.
		if(pTexture == null)
		{
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetPhotoFileName());

			string	strBasicPhotoFileName	= m_PlayerCard_BaseInfo.GetBasicPhotoFileName();

			if(bPostSeasonData)
			{
				pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strBasicPhotoFileName, false) as Texture2D;
			}
			else
			{
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strBasicPhotoFileName, false) as Texture2D;
			}
		}

		m_Photo.GetComponent<UITexture>().mainTexture = pTexture;

		// Pitchers show their sub position. Every other player shows the main position.
		if(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		}
		else
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
		}

		m_PositionSprite.spriteName = "board_PlayerPosition";
		
		m_PlayerName.text			= m_PlayerCard_BaseInfo.GetLastName();

		SetKindBg(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard() ,m_PlayerCard_BaseInfo.IsMonthCard() );
		
		// Unspent stat points show the training icon and hide the master mark. Otherwise the
		// master mark follows IsMasterCard.
		if( m_PlayerCard != null && m_PlayerCard.GetCurrentStatPoint() > 0 ) {
			m_TraningPoint.gameObject.SetActive(true);
			m_master.gameObject.SetActive(false);
		}
		else {
			m_TraningPoint.gameObject.SetActive(false);
			
			if( m_PlayerCard.IsMasterCard() ) {
				
				if( m_PlayerCard.GetKind() == PLAYERCARD_KIND.SIGNATURE ) {
					m_master.gameObject.SetActive(true);
				}
				else {
					m_master.gameObject.SetActive(true);
				}
				
			}
			else {			
				m_master.gameObject.SetActive(false);
			}
		}

		int nEnchant = m_PlayerCard.GetCurrentEnchant();

		// For example, an enchant of 3 shows as "+3".
		m_Enchant.text				= "+" + nEnchant.ToString();

		UpdateStamina();

		// The PAA icon wins only when the PAA flag is set and the icon name is not "0". Otherwise
		// the team number, cast to byte, picks a 32x32 team icon.
		if( m_PlayerCard_BaseInfo.GetPAA() && m_PlayerCard_BaseInfo.GetPAAIcon() != "0" ) {

			m_TeamLogo.spriteName = m_PlayerCard_BaseInfo.GetPAAIcon();
		} else {

			m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_PlayerCard_BaseInfo.GetTeamNo(),TEAM_ICON.SIZE_32x32);
		}

		// GetOveroll gets false for pitchers and true for others, and its result is passed on
		// unscaled. Black edition cards get the "_y" digit sprites.
		SetOverall(cardinfo.GetOveroll((m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER) ? false : true),(m_PlayerCard_BaseInfo.GetKind() == PLAYERCARD_KIND.BLACKEDITION) ? true : false);
	}

	/// <summary>
	/// Class type 25 uses league stamina and GetCondition; every other mode uses current stamina
	/// and GetGameCondition. The parentheses make the +1 integer addition, so condition 2 gives
	/// "condition_3", not "condition_21".
	/// </summary>
	public void UpdateStamina()
	{
		if( GlobalData.GetGameManager().GetClassType() == 25 )
		{
			m_Stamina.value = m_PlayerCard.GetLeagueStaminaRate();
		}
		else
		{
			m_Stamina.value = m_PlayerCard.GetCurrentStaminaRate();
		}

		if( GlobalData.GetGameManager().GetClassType() == 25 )
		{
			m_Condition.spriteName = "condition_" + (m_PlayerCard.GetCondition() + 1);
		}
		else
		{
			m_Condition.spriteName = "condition_" + (m_PlayerCard.GetGameCondition() + 1);
		}
	}

	/////////////////////////////////////////////////////////////////////////////
	// 설명 : BPlayerCardBaseInfo을 활용하여 PlayerCard를 Display하는 Logic..
	/////////////////////////////////////////////////////////////////////////////
	public void DisplayPlayerCard(  BPlayerCardBaseInfo cardinfo ,bool bCondition = true)
	{
		// Draws from base info alone. m_PlayerCard is cleared, so later RefreshCardInfo calls do
		// nothing. The given object is stored as the shared base info with no null check. Lock and
		// warning are not changed here, so they keep whatever an earlier call set.
		ShowConditionGauge(bCondition);

		m_PlayerCard = null;

		m_PlayerCard_BaseInfo = cardinfo;
		
		m_Bounce.SetActive(m_PlayerCard_BaseInfo.IsWound());

		bool bPostSeasonData	= false;
		MonoBehaviourExtend cGameManager = GlobalData.GetGameManager();
		if(cGameManager != null && cGameManager.GetClassType() == 6)
		{
			HDLSceneManager pHDLSceneManager = cGameManager as HDLSceneManager;
			if(pHDLSceneManager != null)
			{
				bPostSeasonData	= true;
			}
		}

		string	strPhotoFileName	= m_PlayerCard_BaseInfo.GetPhotoFileName();

		Texture2D	pTexture = null;

		if(bPostSeasonData)
		{
			pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strPhotoFileName, false) as Texture2D;

			if(pTexture == null)
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}
		else
		{
			pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}

		if(pTexture == null)
		{
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetPhotoFileName());

			string	strBasicPhotoFileName	= m_PlayerCard_BaseInfo.GetBasicPhotoFileName();

			if(bPostSeasonData)
			{
				pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strBasicPhotoFileName, false) as Texture2D;
			}
			else
			{
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strBasicPhotoFileName, false) as Texture2D;
			}
		}

		m_Photo.GetComponent<UITexture>().mainTexture = pTexture;

		if(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		}
		else
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
		}

		m_PositionSprite.spriteName = "board_PlayerPosition";
		
		m_PlayerName.text			= m_PlayerCard_BaseInfo.GetLastName();

		SetKindBg(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard() ,m_PlayerCard_BaseInfo.IsMonthCard() );
		
		// With no live card, the enchant shows a bare "0" and the master mark is hidden further
		// down.
		m_Enchant.text				= "0";

		if( m_PlayerCard_BaseInfo.GetPAA() && m_PlayerCard_BaseInfo.GetPAAIcon() != "0" ) {
			
			m_TeamLogo.spriteName = m_PlayerCard_BaseInfo.GetPAAIcon();
		} else {
			
			m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_PlayerCard_BaseInfo.GetTeamNo(),TEAM_ICON.SIZE_32x32);
		}

		// The base info overall is divided by 5 with integer division. For example, 427 becomes 85
		// and is drawn as two digits.
		SetOverall(m_PlayerCard_BaseInfo.GetOveroll((m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER) ? false : true)/5,(m_PlayerCard_BaseInfo.GetKind() == PLAYERCARD_KIND.BLACKEDITION) ? true : false);
		
		m_master.gameObject.SetActive(false);
	}

	public	void		DisplayPlayerCard(BPlayerCardBaseInfo cardinfo, int nInputTraingPoint ) {
		
		// Used with a given training point count instead of a live card. The condition gauge is
		// always hidden, and m_PlayerCard is cleared as in the other base info overload.
		ShowConditionGauge(false);
		
		m_PlayerCard = null;

		m_PlayerCard_BaseInfo = cardinfo;
		
		m_Bounce.SetActive(m_PlayerCard_BaseInfo.IsWound());
		
		bool bPostSeasonData	= false;
		MonoBehaviourExtend cGameManager = GlobalData.GetGameManager();
		if(cGameManager != null && cGameManager.GetClassType() == 6)
		{
			HDLSceneManager pHDLSceneManager = cGameManager as HDLSceneManager;
			if(pHDLSceneManager != null)
			{
				bPostSeasonData	= true;
			}
		}
		
		string	strPhotoFileName	= m_PlayerCard_BaseInfo.GetPhotoFileName();
		
		Texture2D	pTexture = null;
		
		if(bPostSeasonData)
		{
			pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strPhotoFileName, false) as Texture2D;
			
			if(pTexture == null)
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}
		else
		{
			pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strPhotoFileName, true) as Texture2D;
		}
		
		if(pTexture == null)
		{
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetPhotoFileName());

			string	strBasicPhotoFileName	= m_PlayerCard_BaseInfo.GetBasicPhotoFileName();

			if(bPostSeasonData)
			{
				pTexture = GlobalData.GetPlayerCacheManager().GetObj_Texture(strBasicPhotoFileName, false) as Texture2D;
			}
			else
			{
				pTexture = Singlton<AssetBundleManager>.I.LoadData_Object(strBasicPhotoFileName, false) as Texture2D;
			}
		}
		
		m_Photo.GetComponent<UITexture>().mainTexture = pTexture;
		
		if(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		}
		else
		{
			m_Position.text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
		}
		
		m_PositionSprite.spriteName = "board_PlayerPosition";
		
		m_PlayerName.text			= m_PlayerCard_BaseInfo.GetLastName();
		
		SetKindBg(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard() ,m_PlayerCard_BaseInfo.IsMonthCard() );
		
		// The one input value drives the master mark, the enchant text and the training icon. For
		// example, a GOLDEN card whose table maximum is 10, given 12, counts as master (12 - 2 =
		// 10 >= 10). It shows "+12" and hides the training icon, because 10 > 12 is false.
		m_master.gameObject.SetActive( IsMaster(cardinfo.GetKind(), nInputTraingPoint) );

		m_Enchant.text				= "+" + nInputTraingPoint.ToString();

		settingTraningPoint(cardinfo.GetKind(), nInputTraingPoint);
		
		if( m_PlayerCard_BaseInfo.GetPAA() && m_PlayerCard_BaseInfo.GetPAAIcon() != "0" ) {
			
			m_TeamLogo.spriteName = m_PlayerCard_BaseInfo.GetPAAIcon();
		} else {
			
			m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)m_PlayerCard_BaseInfo.GetTeamNo(),TEAM_ICON.SIZE_32x32);
		}
		
		// Same overall scaling as the other base info overload: divided by 5 before the digits are
		// drawn.
		SetOverall(m_PlayerCard_BaseInfo.GetOveroll((m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER) ? false : true)/5,(m_PlayerCard_BaseInfo.GetKind() == PLAYERCARD_KIND.BLACKEDITION) ? true : false);
	}

	/// <summary>
	/// SE and month cards put the photo above the background (depth 11 over 10); all others put the
	/// background above the photo. The black edge, name colour and both black edition effects are
	/// reset before the switch, so a reused card drops the extras of its previous kind. Each TEST_
	/// kind looks the same as its base kind. A kind not listed keeps the previous background sprite
	/// and blur state.
	/// </summary>
	void SetKindBg(PLAYERCARD_KIND nKind , bool bSE , bool bMonth)
	{
		if( bSE || bMonth ) {
			m_Photo.GetComponent<UITexture>().depth = 11;
			m_Bg.depth = 10;
		}
		else {
			m_Photo.GetComponent<UITexture>().depth = 10;
			m_Bg.depth = 11;
		}

		m_BlackEdge.SetActive(false);
		m_PlayerName.GetComponent<UILabel>().color = new Color(188.0f / 255.0f, 185.0f / 255.0f, 168.0f / 255.0f);

		SEBlackEditionEffect.SetActive(false);
		NORMALBlackEditionEffect.SetActive(false);
		
		switch(nKind)
		{
		case PLAYERCARD_KIND.BRONZE:
		case PLAYERCARD_KIND.TEST_BRONZE:
			m_Bg.spriteName = "SMALLcard_normal_F_bronze";
			m_blurImage.gameObject.SetActive(false);
			break;
			
		case PLAYERCARD_KIND.SILVER:
		case PLAYERCARD_KIND.TEST_SILVER:
			if( bSE == true || bMonth ) {
				m_Bg.spriteName = "SMALLcard_se_F_silver";
				m_blurImage.gameObject.SetActive(true);
			}
			else {
				m_Bg.spriteName = "SMALLcard_normal_F_silver";
				m_blurImage.gameObject.SetActive(false);
			}
			break;
			
		case PLAYERCARD_KIND.GOLDEN:
		case PLAYERCARD_KIND.TEST_GOLDEN:
			if( bSE == true || bMonth ) {
				m_Bg.spriteName = "SMALLcard_se_F_gold";
				m_blurImage.gameObject.SetActive(true);
			}
			else {
				m_Bg.spriteName = "SMALLcard_normal_F_gold";
				m_blurImage.gameObject.SetActive(false);
			}
			break;
			
		case PLAYERCARD_KIND.PLATINUM:
		case PLAYERCARD_KIND.TEST_PLATINUM:
			if( bSE == true || bMonth) {
				m_Bg.spriteName = "SMALLcard_se_F_platinum";
				m_blurImage.gameObject.SetActive(true);
			}
			else {
				m_Bg.spriteName = "SMALLcard_normal_F_platinum";
				m_blurImage.gameObject.SetActive(false);
			}
			break;
			
		case PLAYERCARD_KIND.SIGNATURE:
		case PLAYERCARD_KIND.TEST_SIGNATURE:
			if( bSE == true || bMonth) {
				m_Bg.spriteName = "SMALLcard_se_F_signature";
				m_blurImage.gameObject.SetActive(true);
			}
			else {
				m_Bg.spriteName = "SMALLcard_normal_F_signature";
				m_blurImage.gameObject.SetActive(false);
			}
			break;
			
		// Black edition sets its own name colour, then picks the SE edge, blur and effect or the
		// normal effect.
		case PLAYERCARD_KIND.BLACKEDITION:
		case PLAYERCARD_KIND.TEST_BLACKEDITION:
			m_PlayerName.GetComponent<UILabel>().color = new Color(254.0f / 255.0f, 170.0f / 255.0f, 0.0f);
			if( bSE || bMonth) {
				m_BlackEdge.SetActive(true);
				m_Bg.spriteName = "SMALLcard_se_F_black";
				m_blurImage.gameObject.SetActive(true);
				SEBlackEditionEffect.SetActive(true);
			}
			else {
				m_Bg.spriteName = "SMALLcard_normal_F_black";
				m_blurImage.gameObject.SetActive(false);
				NORMALBlackEditionEffect.SetActive(true);
			}
			break;
		}
	}

	/// <summary>
	/// Only card type 0 is checked. bDH picks which defense position to use, and a position value
	/// of 100 returns at once with no warning. A position stat below 50, for example 49.5, shows
	/// the warning unless the tutorial is active. The warning is never hidden here; callers clear
	/// it first.
	/// </summary>
	public	void	CheckGamePosition( bool bDH ) {
		
		if( m_PlayerCard.GetCardType() != 0 )
			return;

		float txTemp = 0f;
		if( bDH ) {
			if( m_PlayerCard.GetDefensePosition() == 100 )
				return;
			
			txTemp = m_PlayerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)m_PlayerCard.GetDefensePosition());
		}
		else {
			if( m_PlayerCard.GetNDHDefensePosition() == 100 )
				return;
			
			txTemp = m_PlayerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)m_PlayerCard.GetNDHDefensePosition());
		}
		
		if( txTemp < 50f && Singlton<TutoManager>.I.GetActive() == false ) {
			m_warning.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Redraws the background, master mark, enchant, stamina and condition from the live card. It
	/// reinitializes the shared base info in place from the card ID. It stops silently if there is
	/// no live card, no base info, a failed lookup or a unique ID of 0 or less. The photo, name,
	/// position and overall are left untouched.
	/// </summary>
	public void RefreshCardInfo() {
		if( m_PlayerCard == null )
			return;

		if( m_PlayerCard_BaseInfo == null )
			return;

		if( m_PlayerCard_BaseInfo.initialize(m_PlayerCard.GetCardID()) == false )
			return;

		if( m_PlayerCard.GetUniqueID() <= 0 )
			return;

		SetKindBg(m_PlayerCard_BaseInfo.GetKind() ,m_PlayerCard_BaseInfo.IsSeCard() , m_PlayerCard_BaseInfo.IsMonthCard() );

		if( m_PlayerCard.IsMasterCard() ) {
			
			if( m_PlayerCard.GetKind() == PLAYERCARD_KIND.SIGNATURE ) {
				m_master.gameObject.SetActive(true);
			}
			else {
				m_master.gameObject.SetActive(true);
			}
			
		}
		else {			
			m_master.gameObject.SetActive(false);
		}

		int nEnchant = m_PlayerCard.GetCurrentEnchant();

		// Writes the bare number, for example "3", with no leading plus.
		m_Enchant.text				= nEnchant.ToString();

		// Same mode choice as UpdateStamina: class type 25 reads league stamina and GetCondition.
		if( GlobalData.GetGameManager().GetClassType() == 25 )
		{
			m_Stamina.value = m_PlayerCard.GetLeagueStaminaRate();
		}
		else
		{
			m_Stamina.value = m_PlayerCard.GetCurrentStaminaRate();
		}
		
		if( GlobalData.GetGameManager().GetClassType() == 25 )
		{
			m_Condition.spriteName = "condition_" + (m_PlayerCard.GetCondition() + 1);
		}
		else
		{
			m_Condition.spriteName = "condition_" + (m_PlayerCard.GetGameCondition() + 1);
		}
	}

	/// <summary>
	/// Builds an NGUI colour-tagged percentage from the configured condition multiplier as
	/// (multiplier - 1) * 100, rounded to whole numbers. For example, GOOD with 1.1 gives "+10%",
	/// and WORST with 0.9 gives "-10%" because the minus comes from the number itself. MAX and
	/// unknown values give an empty string.
	/// </summary>
	public static string GetConditionPer(int nCondition)
	{
		switch((BPLAYER_CONDITION_STATE)nCondition)
		{
		case BPLAYER_CONDITION_STATE.eBPCS_WORST:		return string.Format("[BFBEC0]{0:F0}%", (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST) - 1.0f) * 100.0f);
		case BPLAYER_CONDITION_STATE.eBPCS_BAD:			return string.Format("[0ADBF1]{0:F0}%", (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD) - 1.0f) * 100.0f);
		case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:		return string.Format("[A5C32B]{0:F0}%", (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL) - 1.0f) * 100.0f);
		case BPLAYER_CONDITION_STATE.eBPCS_GOOD:		return string.Format("[D5A435]+{0:F0}%", (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD) - 1.0f) * 100.0f);
		case BPLAYER_CONDITION_STATE.eBPCS_BEST:		return string.Format("[EA6047]+{0:F0}%", (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST) - 1.0f) * 100.0f);
		case BPLAYER_CONDITION_STATE.eBPCS_MAX:			return string.Empty;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Splits the value into decimal digits. 85 gives ones 5 and tens 8, and the third sprite is
	/// hidden. 123 gives ten = 12, so the tens sprite shows 2, the hundreds sprite shows 1 and is
	/// turned on.
	/// </summary>
	void SetOverall(int value , bool IsBlackEdition)
	{
		int one = value % 10;
		int ten = value / 10;
		
		if( ten < 10 ) {

			if(IsBlackEdition)
			{
				m_Overoll1.spriteName = "normal_small_" + one + "_y";
				m_Overoll2.spriteName = "normal_small_" + ten + "_y";
			}
			else
			{
				m_Overoll1.spriteName = "normal_small_" + one;
				m_Overoll2.spriteName = "normal_small_" + ten;	
			}

			m_Overoll3.gameObject.SetActive(false);
		}
		else {
			m_Overoll3.gameObject.SetActive(true);
			
			int two		= ten % 10;
			int three	= ten / 10 ;

			if(IsBlackEdition)
			{
				m_Overoll1.spriteName = "normal_small_" + one + "_y";
				m_Overoll2.spriteName = "normal_small_" + two + "_y";
				m_Overoll3.spriteName = "normal_small_" + three + "_y";
			}
			else
			{
				m_Overoll1.spriteName = "normal_small_" + one;
				m_Overoll2.spriteName = "normal_small_" + two;
				m_Overoll3.spriteName = "normal_small_" + three;
			}
		}
	}

	/// <summary>
	/// Reads the enchant from m_PlayerCard unless _temp is passed, then subtracts a per-kind offset
	/// (GOLDEN 2, PLATINUM 5, SIGNATURE 10, BLACKEDITION 15) and clamps at 0. PLATINUM 7 gives 2,
	/// and PLATINUM 3 gives 0.
	/// </summary>
	int getRealEnchatCount(PLAYERCARD_KIND _kind , PlayerCard _temp = null ) {
		int nTemp = 0;
		if( m_PlayerCard != null && _temp == null ) {
			nTemp = m_PlayerCard.GetCurrentEnchant();	
		}
		else {
			nTemp = _temp.GetCurrentEnchant();
		}
		
		if( _kind == PLAYERCARD_KIND.GOLDEN ) {
			nTemp -= 2;
		}
		else if( _kind == PLAYERCARD_KIND.PLATINUM ) {
			nTemp -= 5;
		}
		else if( _kind == PLAYERCARD_KIND.SIGNATURE ) {
			nTemp -= 10;
		}
		else if( _kind == PLAYERCARD_KIND.BLACKEDITION ) {
			nTemp -= 15;
		}
		
		if( nTemp < 0 ) {
			nTemp = 0;
		}
		return	nTemp;
	}

	/// <summary>
	/// Compares the game common table's maximum for the kind against the input minus the same
	/// per-kind offsets as getRealEnchatCount. SIGNATURE with maximum 10 and input 20 gives 10
	/// &lt;= 10, so true. BRONZE, the TEST_ kinds and any other kind give false.
	/// </summary>
	bool IsMaster(PLAYERCARD_KIND nInputKind , int nInputEnchant ) {
		BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int nMax = tbl.GetMaxInchant(nInputKind,false);
		
		switch(nInputKind) {
		case PLAYERCARD_KIND.BRONZE:
			return false;
		case PLAYERCARD_KIND.SILVER:
			if( nMax <= nInputEnchant ) {
				return true;
			}
			else {
				return false;
			}
			break;
			
		case PLAYERCARD_KIND.GOLDEN:
			if( nMax <= (nInputEnchant - 2) ) {
				return true;
			}
			else {
				return false;
			}
			break;
			
		case PLAYERCARD_KIND.PLATINUM:
			if( nMax <= ( nInputEnchant - 5 ) ) {
				return true;
			}
			else {
				return false;
			}
			break;
			
		case PLAYERCARD_KIND.SIGNATURE:
			if( nMax <= ( nInputEnchant - 10 ) ) {
				return true;
			}
			else {
				return false;
			}
			break;
			
		case PLAYERCARD_KIND.BLACKEDITION:
			if( nMax <= ( nInputEnchant - 15 ) ) {
				return true;
			}
			else {
				return false;
			}
			
			break;
		}
		
		return	false;
	}

	/// <summary>
	/// Shows the training icon while the table maximum for the kind is greater than the raw input.
	/// No per-kind offset is subtracted here, unlike IsMaster.
	/// </summary>
	void settingTraningPoint(PLAYERCARD_KIND nInputKind , int nInputEnchant ) {
		BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int nMax = tbl.GetMaxInchant(nInputKind,false);

		if( nMax > nInputEnchant ) {
			m_TraningPoint.gameObject.SetActive(true);
		}
		else {
			m_TraningPoint.gameObject.SetActive(false);
		}
	}
}
