/*
 * A detail popup for one player: it fills the card images, profile labels, record table and pitch
 * or hitting-zone panels for every grade of the player's book entry and for any special-edition
 * cards. OnEnter stores the mode and, when given, the owned card, then calls SetInfomaiont to
 * build m_DisplayList (grade to card data) and _UIDList (base book uID first, then special-edition
 * uIDs). DisplayItem picks a grade from that list and hands it to setDefaltDisplay, which draws
 * the cards and routes to the pitcher or batter panels. The grade buttons, the special-edition
 * list and the record toggles re-enter this path, and OnExit, run on close, clears the shared
 * state so the next OnEnter starts fresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDetailPopup : Mono_UI
{
	/// <summary>
	/// Three hidden-stat slot roots; settingHiddenStatSlot finds a label, a button and a lock
	/// sprite under each by child name.
	/// </summary>
	public GameObject[] m_HiddenStatSlot = new GameObject[3];

	/// <summary>
	/// Set by OnEnter. PLAYER_BOOK hides the info-change button and shows only the book record;
	/// TEAM_MANAGEMENT shows the owned card's own record and its hidden stats.
	/// </summary>
	private DETAILMODE m_mode;

	public UILabel m_Title;

	public UIButton m_CloseButton;

	/// <summary>
	/// Chooses between the default info group and the hidden-stat group in changeInfomation;
	/// OnclickInfoChangeButton flips it.
	/// </summary>
	private DETAILINFOTYPE m_InfoType;

	public GameObject m_InfoChangeButton;

	public GameObject m_DefaultInfomationGroup;

	public GameObject m_BatterHitGroup;

	public GameObject m_PitcherPosGroup;

	public GameObject m_HiddenStatInfomationGroup;

	public UILabel RecordTitle;

	public UILabel MyRecordTitle;

	public GameObject m_CardGroup;

	public PlayerCardDisplay m_CardFront;

	public PlayerCardDisplay m_CardBack;

	public GameObject m_infoGroup;

	public UILabel[] m_Record = new UILabel[15];

	public UILabel[] m_RecordTitle = new UILabel[15];

	public UILabel[] m_PlayerInfoValue = new UILabel[7];

	public UILabel[] m_PlayerInfo = new UILabel[7];

	public GameObject[] PitcherPosBG = new GameObject[8];

	public UILabel[] PitcherPosText = new UILabel[8];

	public UILabel[] PitcherPosValue = new UILabel[8];

	public GameObject m_ButtonList;

	public UIToggle[] m_Button = new UIToggle[6];

	public GameObject m_SEButtonGroup;

	public UIButton m_SEButton;

	public GameObject m_SEButtonList;

	public GameObject m_SEButtonGrid;

	private GameObject[] m_SEButtons;

	/// <summary>
	/// Maps each special-edition uID to the string id shown on its list button, so SetSEcardID can
	/// relabel the main special-edition button after a choice.
	/// </summary>
	private SortedDictionary<uint, uint> _SEindex = new SortedDictionary<uint, uint>();

	private bool _SeActive;

	/// <summary>
	/// uID of the card set now being shown; 0 after SetInfomaiont and OnExit, so the first
	/// SetSEcardID call is never skipped as a repeat.
	/// </summary>
	private uint _SelectCardUID;

	public UISlider m_Exp;

	public UISprite m_ZoneBG;

	/// <summary>
	/// Base data of the owned card, filled in OnEnter only when a card is passed; setDefaltDisplay
	/// compares its UID to tell the owned card from a plain book grade.
	/// </summary>
	private BPlayerCardBaseInfo m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();

	public UIToggle m_MYrecord;

	public UIToggle m_MLBrecord;

	/// <summary>
	/// True when the record table shows the book's base record (from the STAR entry) rather than
	/// the owned card's totals.
	/// </summary>
	private bool _IsMBL;

	/// <summary>
	/// Element 0 is always the base book uID, because SetInfomaiont appends it before any
	/// special-edition uID; many methods compare against _UIDList[0] to tell the base set from a
	/// special edition.
	/// </summary>
	public List<uint> _UIDList = new List<uint>();

	private PlayerBookInfomation m_card;

	/// <summary>
	/// One entry per grade whose id in the table row is above zero; SortedDictionary.Add throws on
	/// a duplicate grade, so each rebuild needs an empty dictionary.
	/// </summary>
	public SortedDictionary<PLAYERBOOKCARD_KIND, BPlayerCardBaseInfo> m_DisplayList = new SortedDictionary<PLAYERBOOKCARD_KIND, BPlayerCardBaseInfo>();

	private bool isPitcher;

	private PlayerCard m_PlayerCard;

	private PLAYERCARD_KIND nDiplayKind;

	/// <summary>
	/// False until the first DisplayItem call; the first call takes the grade from the owned card
	/// and writes the record text, while later calls follow the grade buttons.
	/// </summary>
	private bool init;

	public void Awake()
	{
		// Fills the fixed labels from the string table once; these labels do not change while the
		// popup is open.
		m_Title.text = BCommonStringTBL.GetStringG(1015016u);
		m_PlayerInfo[0].text = BCommonStringTBL.GetStringG(1015017u);
		m_PlayerInfo[1].text = BCommonStringTBL.GetStringG(1015018u);
		m_PlayerInfo[2].text = BCommonStringTBL.GetStringG(1015019u);
		m_PlayerInfo[3].text = BCommonStringTBL.GetStringG(1015020u);
		m_PlayerInfo[4].text = BCommonStringTBL.GetStringG(1015021u);
		m_PlayerInfo[5].text = BCommonStringTBL.GetStringG(1015022u);
		m_PlayerInfo[6].text = BCommonStringTBL.GetStringG(1015023u);
		RecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
		// The list and the hidden-stat group start hidden; the special-edition list opens only
		// through OnSEButton.
		base.gameObject.SetActive(true);
		m_SEButtonList.SetActive(false);
		m_HiddenStatInfomationGroup.SetActive(false);
		// Appends OnExit to the close callback, so closing the popup runs the teardown below.
		OnClose = (Action)Delegate.Combine(OnClose, new Action(OnExit));
	}

	public override void Init()
	{
	}

	/// <summary>
	/// Tears the popup down so the next OnEnter rebuilds it: drops the book row, lists and
	/// special-edition buttons, re-enables all six grade buttons and resets the toggles and info
	/// type. m_DisplayList, _UIDList and _SEindex are set to null; SetInfomaiont and setSEButton
	/// recreate them when needed.
	/// </summary>
	public void OnExit()
	{
		base.OnExit();
		m_card = null;
		m_DisplayList.Clear();
		m_DisplayList = null;
		_UIDList.Clear();
		_UIDList = null;
		if (_SEindex != null)
		{
			_SEindex.Clear();
			_SEindex = null;
		}
		_SelectCardUID = 0u;
		// Reposition before the removal loop so the grid's child list is in order; childList[i] is
		// then paired with m_SEButtons[i].
		m_SEButtonGrid.GetComponent<UIGrid>().Reposition();
		if (m_SEButtons != null)
		{
			List<Transform> childList = m_SEButtonGrid.GetComponent<UIGrid>().GetChildList();
			for (int i = 0; i < m_SEButtons.Length; i++)
			{
				m_SEButtonGrid.GetComponent<UIGrid>().RemoveChild(childList[i]);
				NGUITools.Destroy(m_SEButtons[i]);
			}
			m_SEButtons = null;
		}
		for (int j = 0; j < 6; j++)
		{
			m_Button[j].GetComponent<UIButton>().isEnabled = true;
		}
		m_SEButtonGrid.GetComponent<UIGrid>().repositionNow = true;
		isPitcher = false;
		// In book mode the first grade is selected again and the info-change button is greyed for
		// the next open.
		if (m_mode == DETAILMODE.PLAYER_BOOK)
		{
			m_Button[0].value = true;
			changeButton(false);
		}
		if (m_PlayerCard != null)
		{
			m_PlayerCard = null;
		}
		// Clearing init makes the next first DisplayItem take its grade from the owned card again.
		init = false;
		_IsMBL = false;
		m_MYrecord.value = true;
		m_MLBrecord.value = false;
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Entry point. _info is a book uID; in TEAM_MANAGEMENT mode _card must be given, since both
	/// this method and SetInfomaiont read m_PlayerCard there. SetInfomaiont runs before any display
	/// so m_DisplayList and _UIDList are filled when DisplayItem reads them.
	/// </summary>
	public void OnEnter(uint _info, bool bPitcher, DETAILMODE _mode = DETAILMODE.PLAYER_BOOK, PlayerCard _card = null)
	{
		m_mode = _mode;
		if (_card != null)
		{
			m_PlayerCard = _card;
			m_PlayerCard_BaseInfo.initialize(m_PlayerCard.GetCardID());
		}
		isPitcher = bPitcher;
		SetInfomaiont(_info);
		base.gameObject.SetActive(true);
		BCollection_PlayerBookTBL bCollection_PlayerBookTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_TBL) as BCollection_PlayerBookTBL;
		PlayerBookInfomation playerbookInfomation = bCollection_PlayerBookTBL.GetPlayerbookInfomation(_info);
		// With no book row for _info, the owned card is a special edition, so it is shown through
		// the special-edition path keyed by its player id; otherwise the owned card's grade is
		// shown from the base set.
		if (m_mode == DETAILMODE.TEAM_MANAGEMENT)
		{
			if (playerbookInfomation == null)
			{
				SetSEcardID(m_PlayerCard.GetPlayerID());
			}
			else
			{
				DisplayItem(m_PlayerCard.GetPlayerID(), (PLAYERBOOKCARD_KIND)m_PlayerCard.GetKind());
			}
			PLAYERCARD_KIND kind = m_PlayerCard.GetKind();
			// Grade buttons are indexed from zero and card kinds from one; a kind whose value is 1
			// selects m_Button[0], a kind of 2 selects m_Button[1].
			int num = (int)(kind - 1);
			for (int i = 0; i < m_Button.Length; i++)
			{
				if (i == num)
				{
					m_Button[i].value = true;
				}
			}
			// A row that marks no basic card keeps the first grade button disabled even though
			// SetInfomaiont enabled it.
			if (playerbookInfomation != null && playerbookInfomation.NonHaveBasicCard > 0)
			{
				m_Button[0].GetComponent<UIButton>().isEnabled = false;
			}
			m_Exp.gameObject.SetActive(true);
			m_Exp.value = m_PlayerCard.GetCurrentExpRate();
			// Position index 1 moves the info groups into the layout used for an owned card.
			m_DefaultInfomationGroup.GetComponent<UIPosition>().SetChangePosition(1);
			m_infoGroup.gameObject.GetComponent<UIPosition>().SetChangePosition(1);
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_LOOK_PLAYERCARD_DETAIL, 1);
			BPlayerCardBaseInfo value;
			// The title describes the owned card's grade: a special edition with a month shows
			// year and month, one without shows only the year, and a normal card uses the default
			// record title.
			if (m_DisplayList.TryGetValue((PLAYERBOOKCARD_KIND)_card.GetKind(), out value))
			{
				if (value.IsSeCard())
				{
					if (value.IsMonthCard())
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
					}
					else
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
					}
				}
				else
				{
					MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
				}
				RecordTitle.text = BCommonStringTBL.GetStringG(1015025u);
			}
			if (bPitcher)
			{
				setPitcherString();
			}
			else
			{
				setBatterString();
			}
			// Refresh first so the toggles pick up their current state, then force "my record" on,
			// to match _IsMBL being false.
			m_MYrecord.Refresh();
			m_MLBrecord.Refresh();
			m_MYrecord.value = true;
		}
		else
		{
			// Book mode has no owned record, so only one record toggle is shown and _IsMBL is
			// forced true before DisplayItem writes the record.
			m_MYrecord.gameObject.SetActive(true);
			m_MYrecord.Set(true, false);
			m_MLBrecord.gameObject.SetActive(false);
			_IsMBL = true;
			DisplayItem();
			if (m_Exp != null)
			{
				m_Exp.gameObject.SetActive(false);
			}
			if (playerbookInfomation != null)
			{
				// When the row marks no basic card the first grade is disabled and the second
				// grade button is selected instead.
				if (playerbookInfomation.NonHaveBasicCard > 0)
				{
					for (int j = 0; j < m_Button.Length; j++)
					{
						m_Button[j].Refresh();
					}
					m_Button[0].GetComponent<UIButton>().isEnabled = false;
					m_Button[1].value = true;
				}
				else
				{
					for (int k = 0; k < m_Button.Length; k++)
					{
						m_Button[k].Refresh();
					}
					m_Button[0].GetComponent<UIButton>().isEnabled = true;
					m_Button[0].value = true;
				}
			}
			else
			{
				// No book row: the buttons are still refreshed and the first grade selected so the
				// popup stays usable.
				Debug.LogError("PlayerDetailPopup ERROR!!!!");
				for (int l = 0; l < m_Button.Length; l++)
				{
					m_Button[l].Refresh();
				}
				m_Button[0].value = true;
			}
		}
		// A button disabled earlier may have been tinted; an enabled first button gets its
		// background back to white.
		if (m_Button[0].GetComponent<UIButton>().isEnabled)
		{
			UISprite component = m_Button[0].transform.FindChild("Background").GetComponent<UISprite>();
			component.color = Color.white;
		}
	}

	/// <summary>
	/// Loads the book row for _info into m_card and adds one m_DisplayList entry per grade id above
	/// zero. If _info has no row, it is treated as a special-edition id: the owned card's player id
	/// is mapped to its normal id and that row is used, so m_PlayerCard must be set then. Callers
	/// must pass an empty m_DisplayList, because Add throws on a grade already present.
	/// </summary>
	public void SetInfomaiont(uint _info)
	{
		if (_UIDList == null)
		{
			_UIDList = new List<uint>();
		}
		if (m_DisplayList == null)
		{
			m_DisplayList = new SortedDictionary<PLAYERBOOKCARD_KIND, BPlayerCardBaseInfo>();
		}
		BCollection_PlayerBookTBL bCollection_PlayerBookTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_TBL) as BCollection_PlayerBookTBL;
		m_card = bCollection_PlayerBookTBL.GetPlayerbookInfomation(_info);
		if (m_card == null)
		{
			BCollection_PlayerBook_SE_TBL bCollection_PlayerBook_SE_TBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_SE_TBL) as BCollection_PlayerBook_SE_TBL;
			uint playerID = m_PlayerCard.GetPlayerID();
			uint normalIDFromSEID = bCollection_PlayerBook_SE_TBL.GetNormalIDFromSEID(playerID);
			m_card = bCollection_PlayerBookTBL.GetPlayerbookInfomation(normalIDFromSEID);
		}
		if (m_card.BronzeID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo.initialize(m_card.BronzeID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.BASIC, bPlayerCardBaseInfo);
		}
		if (m_card.SilverID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo2 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo2.initialize(m_card.SilverID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.REGULAR, bPlayerCardBaseInfo2);
		}
		if (m_card.GoldID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo3 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo3.initialize(m_card.GoldID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.STAR, bPlayerCardBaseInfo3);
		}
		if (m_card.PlatinumID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo4 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo4.initialize(m_card.PlatinumID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.GOLDEN, bPlayerCardBaseInfo4);
		}
		if (m_card.SignatureID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo5 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo5.initialize(m_card.SignatureID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.LEGEND, bPlayerCardBaseInfo5);
		}
		// The black grade button is disabled by default and re-enabled only when the row carries a
		// black-edition id.
		m_Button[5].GetComponent<UIButton>().isEnabled = false;
		if (m_card.BlackEditionID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo6 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo6.initialize(m_card.BlackEditionID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.BLACK, bPlayerCardBaseInfo6);
			m_Button[5].GetComponent<UIButton>().isEnabled = true;
		}
		// Appended after any earlier entries; on a fresh list this becomes _UIDList[0], the base
		// uID.
		_UIDList.Add(m_card.uID);
		if (m_card.HaveSE)
		{
			BCollection_PlayerBook_SE_TBL bCollection_PlayerBook_SE_TBL2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_SE_TBL) as BCollection_PlayerBook_SE_TBL;
			List<BCollection_PlayerBook_SE_Infomation> playerbookInfomation = bCollection_PlayerBook_SE_TBL2.GetPlayerbookInfomation(m_card.uID);
			for (int i = 0; i < playerbookInfomation.Count; i++)
			{
				_UIDList.Add(playerbookInfomation[i].SECardUID);
			}
			// A count above one means at least one special edition exists besides the base, so the
			// chooser is built; setSEButton itself returns at once if buttons already exist.
			if (_UIDList.Count > 1)
			{
				setSEButton(_UIDList.ToArray());
				m_SEButton.gameObject.SetActive(true);
			}
		}
		else
		{
			m_SEButtonGroup.SetActive(false);
		}
		// Resetting the selection makes the next SetSEcardID call, even for the base uID, run in
		// full.
		_SelectCardUID = 0u;
		if (m_mode == DETAILMODE.PLAYER_BOOK)
		{
			m_Button[0].value = true;
			for (int j = 1; j < m_Button.Length; j++)
			{
				m_Button[j].value = false;
			}
			changeButton(false);
		}
		m_Button[0].GetComponent<UIButton>().isEnabled = true;
	}

	/// <summary>
	/// Rebuilds m_DisplayList from the special-edition row whose uID is _SEuid, under the base uID
	/// _UIDList[0]. For the base uID itself, SetInfomaiont first refills the list from the book
	/// row. If the special-edition table has no entries for the base uID, the method returns with
	/// only what SetInfomaiont added, if anything.
	/// </summary>
	public void makeSECard(uint _SEuid)
	{
		if (m_DisplayList != null)
		{
			m_DisplayList.Clear();
			m_DisplayList = null;
			m_DisplayList = new SortedDictionary<PLAYERBOOKCARD_KIND, BPlayerCardBaseInfo>();
		}
		if (_SEuid == _UIDList[0])
		{
			SetInfomaiont(_SEuid);
		}
		BCollection_PlayerBook_SE_TBL bCollection_PlayerBook_SE_TBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_SE_TBL) as BCollection_PlayerBook_SE_TBL;
		List<BCollection_PlayerBook_SE_Infomation> value;
		if (!bCollection_PlayerBook_SE_TBL.m_TBL.TryGetValue(_UIDList[0], out value))
		{
			return;
		}
		// A fresh object stands in when no entry matches _SEuid, so the id checks below still run
		// on a valid object.
		BCollection_PlayerBook_SE_Infomation bCollection_PlayerBook_SE_Infomation = new BCollection_PlayerBook_SE_Infomation();
		for (int i = 0; i < value.Count; i++)
		{
			if (value[i].SECardUID == _SEuid)
			{
				bCollection_PlayerBook_SE_Infomation = value[i];
				break;
			}
		}
		// The first grade button is enabled only when this special edition has a bronze id, so a
		// special edition without one cannot be switched to the basic grade.
		m_Button[0].GetComponent<UIButton>().isEnabled = false;
		if (bCollection_PlayerBook_SE_Infomation.BronzeID > 0)
		{
			m_Button[0].GetComponent<UIButton>().isEnabled = true;
			BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo.initialize(bCollection_PlayerBook_SE_Infomation.BronzeID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.BASIC, bPlayerCardBaseInfo);
		}
		if (bCollection_PlayerBook_SE_Infomation.SilverID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo2 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo2.initialize(bCollection_PlayerBook_SE_Infomation.SilverID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.REGULAR, bPlayerCardBaseInfo2);
		}
		if (bCollection_PlayerBook_SE_Infomation.GoldID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo3 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo3.initialize(bCollection_PlayerBook_SE_Infomation.GoldID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.STAR, bPlayerCardBaseInfo3);
		}
		if (bCollection_PlayerBook_SE_Infomation.PlatinumID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo4 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo4.initialize(bCollection_PlayerBook_SE_Infomation.PlatinumID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.GOLDEN, bPlayerCardBaseInfo4);
		}
		if (bCollection_PlayerBook_SE_Infomation.SignatureID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo5 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo5.initialize(bCollection_PlayerBook_SE_Infomation.SignatureID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.LEGEND, bPlayerCardBaseInfo5);
		}
		if (bCollection_PlayerBook_SE_Infomation.BlackEditionID > 0)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo6 = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo6.initialize(bCollection_PlayerBook_SE_Infomation.BlackEditionID);
			m_DisplayList.Add(PLAYERBOOKCARD_KIND.BLACK, bPlayerCardBaseInfo6);
		}
		// In book mode the second grade is selected once the list is built.
		if (m_mode == DETAILMODE.PLAYER_BOOK)
		{
			m_Button[1].value = true;
		}
	}

	/// <summary>
	/// Writes the fifteen pitching row titles, then the values. With _IsMBL set, values come from
	/// the book's base record; otherwise from the owned card's totals, and with no owned card the
	/// values are left as they were.
	/// </summary>
	private void setPitcherString()
	{
		m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1015037u);
		m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1015038u);
		m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1015036u);
		m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1181230u);
		m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1181231u);
		m_RecordTitle[5].text = BCommonStringTBL.GetStringG(220042u);
		m_RecordTitle[6].text = BCommonStringTBL.GetStringG(220039u);
		m_RecordTitle[7].text = BCommonStringTBL.GetStringG(220046u);
		m_RecordTitle[8].text = BCommonStringTBL.GetStringG(220043u);
		m_RecordTitle[9].text = BCommonStringTBL.GetStringG(1014052u);
		m_RecordTitle[10].text = BCommonStringTBL.GetStringG(1015031u);
		m_RecordTitle[11].text = BCommonStringTBL.GetStringG(1019117u);
		m_RecordTitle[12].text = BCommonStringTBL.GetStringG(1090007u);
		m_RecordTitle[13].text = BCommonStringTBL.GetStringG(1181224u);
		m_RecordTitle[14].text = BCommonStringTBL.GetStringG(220132u);
		if (_IsMBL)
		{
			setMLBPitcherString();
			return;
		}
		if (m_PlayerCard == null)
		{
			return;
		}
		m_Record[0].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.WIN)}";
		m_Record[1].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE)}";
		// ERA and WHIP use ConvertRecordValue2, innings use ConvertRecordValue1, and opponent
		// batting average uses ConvertRecordValue; the counts are written as plain integers.
		m_Record[2].text = Utility.ConvertRecordValue2(m_PlayerCard.GetTotalRecord().GetERA());
		m_Record[3].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN)}";
		m_Record[4].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.STARTING_COUNT)}";
		m_Record[5].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE)}";
		m_Record[6].text = Utility.ConvertRecordValue1(m_PlayerCard.GetTotalRecord().GetInning());
		m_Record[7].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS)}";
		m_Record[8].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS)}";
		m_Record[9].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS)}";
		m_Record[10].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN)}";
		m_Record[11].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS)}";
		m_Record[12].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS)}";
		m_Record[13].text = Utility.ConvertRecordValue(m_PlayerCard.GetTotalRecord().GetOpponentBattingAverage());
		m_Record[14].text = Utility.ConvertRecordValue2(m_PlayerCard.GetTotalRecord().GetWHIP());
	}

	/// <summary>
	/// Batting counterpart of setPitcherString: same fifteen-slot layout, with hits read from the
	/// total record and the four rate stats (AVG, OBP, SLG, OPS) formatted through
	/// ConvertRecordValue.
	/// </summary>
	private void setBatterString()
	{
		m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1010016u);
		m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1014025u);
		m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1014028u);
		m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1014030u);
		m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1014031u);
		m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1014032u);
		m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1014029u);
		m_RecordTitle[7].text = BCommonStringTBL.GetStringG(1014027u);
		m_RecordTitle[8].text = BCommonStringTBL.GetStringG(1014034u);
		m_RecordTitle[9].text = BCommonStringTBL.GetStringG(1014050u);
		m_RecordTitle[10].text = BCommonStringTBL.GetStringG(220760u);
		m_RecordTitle[11].text = BCommonStringTBL.GetStringG(1012060u);
		m_RecordTitle[12].text = BCommonStringTBL.GetStringG(1014036u);
		m_RecordTitle[13].text = BCommonStringTBL.GetStringG(1014035u);
		m_RecordTitle[14].text = BCommonStringTBL.GetStringG(1014037u);
		if (_IsMBL)
		{
			setMLBBatterString();
			return;
		}
		if (m_PlayerCard == null)
		{
			return;
		}
		m_Record[0].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)}";
		m_Record[1].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.BATS)}";
		m_Record[2].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS)}";
		m_Record[3].text = $"{m_PlayerCard.GetTotalRecord().GetHits()}";
		m_Record[4].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2)}";
		m_Record[5].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3)}";
		m_Record[6].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN)}";
		m_Record[7].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.RBI)}";
		m_Record[8].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.BALLS)}";
		m_Record[9].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS)}";
		m_Record[10].text = $"{m_PlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS)}";
		m_Record[11].text = Utility.ConvertRecordValue(m_PlayerCard.GetTotalRecord().GetAVG());
		m_Record[12].text = Utility.ConvertRecordValue(m_PlayerCard.GetTotalRecord().GetOBP());
		m_Record[13].text = Utility.ConvertRecordValue(m_PlayerCard.GetTotalRecord().GetSLG());
		m_Record[14].text = Utility.ConvertRecordValue(m_PlayerCard.GetTotalRecord().GetOPS());
	}

	/// <summary>
	/// Sets only the title labels from the STAR entry of m_DisplayList; with no STAR entry both
	/// titles keep their text. In TEAM_MANAGEMENT the grade-specific title goes on MyRecordTitle
	/// and RecordTitle gets the fixed book title; in book mode the grade-specific title goes on
	/// RecordTitle.
	/// </summary>
	private void setSECardRecordString()
	{
		BPlayerCardBaseInfo value;
		if (m_DisplayList.TryGetValue(PLAYERBOOKCARD_KIND.STAR, out value))
		{
			if (m_mode == DETAILMODE.TEAM_MANAGEMENT)
			{
				if (value.IsSeCard())
				{
					if (value.IsMonthCard())
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
					}
					else
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
					}
				}
				else
				{
					MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
				}
				RecordTitle.text = BCommonStringTBL.GetStringG(1015025u);
			}
			else if (value.IsSeCard())
			{
				if (value.IsMonthCard())
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
				}
				else
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
				}
			}
			else
			{
				RecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
			}
		}
	}

	/// <summary>
	/// Writes the titles as setSECardRecordString does, then fills the fifteen pitching slots from
	/// the STAR entry's base record by index; slots 2 and 14 use ConvertRecordValue2, slot 6
	/// ConvertRecordValue1 and slot 13 ConvertRecordValue. With no STAR entry nothing is written.
	/// </summary>
	private void setMLBPitcherString()
	{
		BPlayerCardBaseInfo value;
		if (m_DisplayList.TryGetValue(PLAYERBOOKCARD_KIND.STAR, out value))
		{
			if (m_mode == DETAILMODE.TEAM_MANAGEMENT)
			{
				if (value.IsSeCard())
				{
					if (value.IsMonthCard())
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
					}
					else
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
					}
				}
				else
				{
					MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
				}
				RecordTitle.text = BCommonStringTBL.GetStringG(1015025u);
			}
			else if (value.IsSeCard())
			{
				if (value.IsMonthCard())
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
				}
				else
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
				}
			}
			else
			{
				RecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
			}
			m_Record[0].text = $"{value.GetPlayerBaseRecord(0)}";
			m_Record[1].text = $"{value.GetPlayerBaseRecord(1)}";
			m_Record[2].text = Utility.ConvertRecordValue2(value.GetPlayerBaseRecord(2));
			m_Record[3].text = $"{value.GetPlayerBaseRecord(3)}";
			m_Record[4].text = $"{value.GetPlayerBaseRecord(4)}";
			m_Record[5].text = $"{value.GetPlayerBaseRecord(5)}";
			m_Record[6].text = Utility.ConvertRecordValue1(value.GetPlayerBaseRecord(6));
			m_Record[7].text = $"{value.GetPlayerBaseRecord(7)}";
			m_Record[8].text = $"{value.GetPlayerBaseRecord(8)}";
			m_Record[9].text = $"{value.GetPlayerBaseRecord(9)}";
			m_Record[10].text = $"{value.GetPlayerBaseRecord(10)}";
			m_Record[11].text = $"{value.GetPlayerBaseRecord(11)}";
			m_Record[12].text = $"{value.GetPlayerBaseRecord(12)}";
			m_Record[13].text = Utility.ConvertRecordValue(value.GetPlayerBaseRecord(13));
			m_Record[14].text = Utility.ConvertRecordValue2(value.GetPlayerBaseRecord(14));
		}
	}

	/// <summary>
	/// Batting counterpart of setMLBPitcherString: the first eleven slots are plain integers and
	/// slots 11 to 14 go through ConvertRecordValue.
	/// </summary>
	private void setMLBBatterString()
	{
		BPlayerCardBaseInfo value;
		if (m_DisplayList.TryGetValue(PLAYERBOOKCARD_KIND.STAR, out value))
		{
			if (m_mode == DETAILMODE.TEAM_MANAGEMENT)
			{
				if (value.IsSeCard())
				{
					if (value.IsMonthCard())
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
					}
					else
					{
						MyRecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
					}
				}
				else
				{
					MyRecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
				}
				RecordTitle.text = BCommonStringTBL.GetStringG(1015025u);
			}
			else if (value.IsSeCard())
			{
				if (value.IsMonthCard())
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(7000001u), value.GetYear(), value.GetMonth());
				}
				else
				{
					RecordTitle.text = string.Format(BCommonStringTBL.GetStringG(1060298u), value.GetYear());
				}
			}
			else
			{
				RecordTitle.text = BCommonStringTBL.GetStringG(1015024u);
			}
			m_Record[0].text = $"{value.GetPlayerBaseRecord(0)}";
			m_Record[1].text = $"{value.GetPlayerBaseRecord(1)}";
			m_Record[2].text = $"{value.GetPlayerBaseRecord(2)}";
			m_Record[3].text = $"{value.GetPlayerBaseRecord(3)}";
			m_Record[4].text = $"{value.GetPlayerBaseRecord(4)}";
			m_Record[5].text = $"{value.GetPlayerBaseRecord(5)}";
			m_Record[6].text = $"{value.GetPlayerBaseRecord(6)}";
			m_Record[7].text = $"{value.GetPlayerBaseRecord(7)}";
			m_Record[8].text = $"{value.GetPlayerBaseRecord(8)}";
			m_Record[9].text = $"{value.GetPlayerBaseRecord(9)}";
			m_Record[10].text = $"{value.GetPlayerBaseRecord(10)}";
			m_Record[11].text = Utility.ConvertRecordValue(value.GetPlayerBaseRecord(11));
			m_Record[12].text = Utility.ConvertRecordValue(value.GetPlayerBaseRecord(12));
			m_Record[13].text = Utility.ConvertRecordValue(value.GetPlayerBaseRecord(13));
			m_Record[14].text = Utility.ConvertRecordValue(value.GetPlayerBaseRecord(14));
		}
	}

	/// <summary>
	/// Shows slot idx only for a value of 40 or more; lower values, including the -1 marker from
	/// CalPitcherPitchValue, leave the slot hidden as SetPitcherRecord left it. For example 72
	/// shows the slot with IconConverter's text for 72, while 35 shows nothing.
	/// </summary>
	public void SetPitcherPos(int idx, string name, int value)
	{
		if (value >= 40)
		{
			PitcherPosBG[idx].SetActive(true);
			PitcherPosText[idx].text = name;
			string pitchValue = IconConverter.GetPitchValue(value);
			PitcherPosValue[idx].text = pitchValue;
		}
	}

	/// <summary>
	/// Switches the panel to pitching, hides every pitch slot, then turns on only the ones
	/// SetPitcherPos accepts, so pitches from an earlier card do not stay visible.
	/// </summary>
	public void SetPitcherRecord(BPlayerCardBaseInfo m_PlayerCard_BaseInfo)
	{
		m_PitcherPosGroup.SetActive(true);
		m_BatterHitGroup.SetActive(false);
		changeInfomation(m_PlayerCard_BaseInfo.GetKind());
		m_ZoneBG.GetComponent<UIPosition>().SetChangePosition(1);
		for (int idx = 0; idx < 8; idx++)
		{
			PitcherPosBG[idx].SetActive(false);
		}
		int[] array = CalPitcherPitchValue(m_PlayerCard_BaseInfo);
		for (BPLAYER_PITCH bPLAYER_PITCH = BPLAYER_PITCH.eBP_PITCH1; bPLAYER_PITCH < BPLAYER_PITCH.eBP_PITCH8; bPLAYER_PITCH++)
		{
			// The name is looked up only for a real value; a -1 keeps the name empty.
			string name = string.Empty;
			int num = array[(int)bPLAYER_PITCH];
			if (num != -1)
			{
				name = m_PlayerCard_BaseInfo.GetPitcherPitchName(bPLAYER_PITCH);
			}
			SetPitcherPos((int)bPLAYER_PITCH, name, num);
		}
	}

	/// <summary>
	/// Returns one value per pitch read from the card. num starts at 0 and the first branch then
	/// stores each value as read, so a card value of 83 lands as 83 in its slot.
	/// </summary>
	private int[] CalPitcherPitchValue(BPlayerCardBaseInfo _PlayerCard_BaseInfo)
	{
		int[] array = new int[8];
		int num = 0;
		for (BPLAYER_PITCH bPLAYER_PITCH = BPLAYER_PITCH.eBP_PITCH1; bPLAYER_PITCH < BPLAYER_PITCH.eBP_PITCH8; bPLAYER_PITCH++)
		{
			int pitcherPitchValue = _PlayerCard_BaseInfo.GetPitcherPitchValue(bPLAYER_PITCH);
			if (num == 0)
			{
				array[(int)bPLAYER_PITCH] = pitcherPitchValue;
				continue;
			}
			if (pitcherPitchValue + num > 100)
			{
				array[(int)bPLAYER_PITCH] = 100;
				continue;
			}
			if (pitcherPitchValue <= 0)
			{
				array[(int)bPLAYER_PITCH] = 0;
				continue;
			}
			if (pitcherPitchValue <= 85 && pitcherPitchValue > 80)
			{
				array[(int)bPLAYER_PITCH] = 90;
				continue;
			}
			if (pitcherPitchValue <= 80 && pitcherPitchValue > 75)
			{
				array[(int)bPLAYER_PITCH] = 85;
				continue;
			}
			array[(int)bPLAYER_PITCH] = pitcherPitchValue + num;
			array[(int)bPLAYER_PITCH] = pitcherPitchValue;
		}
		return array;
	}

	/// <summary>
	/// Switches the panel to batting, moves the zone background to position 0 and fills the zone
	/// averages before changeInfomation sets the info groups.
	/// </summary>
	public void SetBatterRecord(BPlayerCardBaseInfo m_PlayerCard_BaseInfo)
	{
		m_PitcherPosGroup.SetActive(false);
		m_BatterHitGroup.SetActive(true);
		m_ZoneBG.GetComponent<UIPosition>().SetChangePosition(0);
		ShowCardAVG(m_PlayerCard_BaseInfo);
		changeInfomation();
	}

	/// <summary>
	/// Each course index maps to a child named "AVGSpriteGroup" plus the index, for example
	/// "AVGSpriteGroup3" for index 3; under it the value label gets three decimals and the sprite
	/// gets the colour from calCardAVG.
	/// </summary>
	private void ShowCardAVG(BPlayerCardBaseInfo cardinfo)
	{
		float[] batterCourse = cardinfo.GetBatterCourse();
		string str = "AVGSpriteGroup";
		string str2 = "AVG_Value";
		for (BPLAYER_COURSE bPLAYER_COURSE = BPLAYER_COURSE.eBPC_LU; bPLAYER_COURSE < BPLAYER_COURSE.eBPC_MAX; bPLAYER_COURSE++)
		{
			string name = str + (int)bPLAYER_COURSE;
			m_BatterHitGroup.transform.FindChild(name).FindChild(str2).GetComponent<UILabel>().text = batterCourse[(int)bPLAYER_COURSE].ToString("0.000");
			m_BatterHitGroup.transform.FindChild(name).FindChild("AVG_Sprite").GetComponent<UISprite>().spriteName = calCardAVG(batterCourse[(int)bPLAYER_COURSE]);
		}
	}

	/// <summary>
	/// Picks the zone colour: 0.312 gives red, 0.250 gives gray and 0.180 gives blue.
	/// </summary>
	private string calCardAVG(float value)
	{
		if (value >= 0.3f)
		{
			return "myteam_pop04_red";
		}
		if ((double)value >= 0.2 && (double)value < 0.299)
		{
			return "myteam_pop04_gray";
		}
		return "myteam_pop04_blue";
	}

	/// <summary>
	/// Returns the special-card string id from the player table for a special-edition uID, or 0
	/// with a warning when the player row is missing.
	/// </summary>
	private uint getSECardName(uint _SEcardUI)
	{
		BPlayerTBL bPlayerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		bPlayerTBL.FindFromTBL(_SEcardUI, out var player);
		if (player == null)
		{
			Debug.LogWarning("NODataFile_PlayerBook");
		}
		uint result = 0u;
		if (player != null)
		{
			result = player.m_SpecialCardString;
		}
		return result;
	}

	/// <summary>
	/// Click target for the special-edition list and the TEAM_MANAGEMENT entry path. Choosing the
	/// already shown set does nothing. A special edition rebuilds the list through makeSECard and
	/// shows it; the base uID rebuilds the list from the book row and selects the first grade.
	/// After either, the button label, record titles and record values are refreshed for the new
	/// set.
	/// </summary>
	public void SetSEcardID(uint _id)
	{
		if (_id == _SelectCardUID)
		{
			return;
		}
		if (_id != _UIDList[0])
		{
			makeSECard(_id);
			// Passing BASIC here still ends on REGULAR once init is set, because DisplayItem bumps
			// the basic grade for a non-base uID.
			DisplayItem(_id, PLAYERBOOKCARD_KIND.BASIC);
		}
		else
		{
			// The base path also needs an empty dictionary, since SetInfomaiont adds every grade
			// again.
			if (m_DisplayList != null)
			{
				m_DisplayList.Clear();
				m_DisplayList = null;
				m_DisplayList = new SortedDictionary<PLAYERBOOKCARD_KIND, BPlayerCardBaseInfo>();
			}
			SetInfomaiont(_UIDList[0]);
			DisplayItem();
			m_Button[0].value = true;
		}
		_SelectCardUID = _id;
		if (_SEindex.TryGetValue(_id, out var value))
		{
			// The label shows the string id stored for this uID by setSEButton; with no entry the
			// label keeps its old text.
			m_SEButton.Text = BCommonStringTBL.GetStringG(value);
		}
		if (m_Button[0].GetComponent<UIButton>().isEnabled)
		{
			UISprite component = m_Button[0].transform.FindChild("Background").GetComponent<UISprite>();
			component.color = Color.white;
		}
		setSECardRecordString();
		if (isPitcher)
		{
			setPitcherString();
		}
		else
		{
			setBatterString();
		}
	}

	/// <summary>
	/// Shows one grade of the set _id, defaulting to the base uID. After the first call, a basic
	/// grade for a special edition becomes REGULAR and the second button is selected; on the first
	/// call with an owned card the owned card's kind is used instead. If the chosen grade is
	/// missing from m_DisplayList, the first grade button is disabled and the first grade found
	/// among kinds 1 to 5 is shown.
	/// </summary>
	public void DisplayItem(uint _id = 0u, PLAYERBOOKCARD_KIND _grade = PLAYERBOOKCARD_KIND.BASIC)
	{
		if (_id == 0)
		{
			_id = _UIDList[0];
		}
		if (init)
		{
			if (_id != _UIDList[0] && _grade == PLAYERBOOKCARD_KIND.BASIC)
			{
				_grade = PLAYERBOOKCARD_KIND.REGULAR;
			}
			for (int i = 0; i < m_Button.Length; i++)
			{
				m_Button[i].Refresh();
			}
			m_Button[1].value = true;
		}
		else if (m_PlayerCard != null && !init)
		{
			_grade = (PLAYERBOOKCARD_KIND)m_PlayerCard.GetKind();
		}
		// Recorded before drawing so the grade buttons know which set they act on.
		_SelectCardUID = _id;
		if (m_DisplayList.TryGetValue(_grade, out var value))
		{
			setDefaltDisplay(value);
		}
		else
		{
			for (int j = 0; j < m_Button.Length; j++)
			{
				m_Button[j].Refresh();
			}
			m_Button[0].GetComponent<UIButton>().isEnabled = false;
			m_Button[1].value = true;
			// Scans kinds 1 to 5 in order and shows the first present, so a set with only a higher
			// grade still shows a card.
			for (int k = 1; k < 6; k++)
			{
				if (m_DisplayList.TryGetValue((PLAYERBOOKCARD_KIND)k, out value))
				{
					setDefaltDisplay(value);
					break;
				}
			}
		}
		// From here on, grade changes come from the buttons and the record text is no longer
		// rewritten in setDefaltDisplay.
		if (!init)
		{
			init = true;
		}
		// Any pick closes the special-edition list.
		m_SEButtonList.SetActive(false);
	}

	/// <summary>
	/// First grade button handler: for the base set it redraws the default grade and keeps the
	/// button on; for a special edition it turns the button off and leaves the shown card as it is.
	/// </summary>
	public void SetBronze()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID == _UIDList[0])
		{
			DisplayItem();
			m_Button[0].value = true;
		}
		else
		{
			m_Button[0].value = false;
		}
	}

	/// <summary>
	/// Second grade button handler; the set shown stays the one in _SelectCardUID unless that value
	/// equals 1, when the base uID is used. The next three handlers follow the same pattern for
	/// their grades.
	/// </summary>
	public void SetSilver()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID != 1)
		{
			DisplayItem(_SelectCardUID, PLAYERBOOKCARD_KIND.REGULAR);
		}
		else
		{
			DisplayItem(_UIDList[0], PLAYERBOOKCARD_KIND.REGULAR);
		}
		m_Button[1].value = true;
	}

	public void SetGold()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID != 1)
		{
			DisplayItem(_SelectCardUID, PLAYERBOOKCARD_KIND.STAR);
		}
		else
		{
			DisplayItem(_UIDList[0], PLAYERBOOKCARD_KIND.STAR);
		}
		m_Button[2].value = true;
	}

	public void SetPlatinum()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID != 1)
		{
			DisplayItem(_SelectCardUID, PLAYERBOOKCARD_KIND.GOLDEN);
		}
		else
		{
			DisplayItem(_UIDList[0], PLAYERBOOKCARD_KIND.GOLDEN);
		}
		m_Button[3].value = true;
	}

	public void SetSignature()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID != 1)
		{
			DisplayItem(_SelectCardUID, PLAYERBOOKCARD_KIND.LEGEND);
		}
		else
		{
			DisplayItem(_UIDList[0], PLAYERBOOKCARD_KIND.LEGEND);
		}
		m_Button[4].value = true;
	}

	/// <summary>
	/// Black grade handler: draws the black grade only when m_DisplayList holds it, and disables
	/// the button otherwise, so a set without a black edition cannot leave the button on.
	/// </summary>
	public void SetBlack()
	{
		m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		changeInfomation();
		if (_SelectCardUID != 1)
		{
			if (m_DisplayList.TryGetValue(PLAYERBOOKCARD_KIND.BLACK, out var _))
			{
				DisplayItem(_SelectCardUID, PLAYERBOOKCARD_KIND.BLACK);
				m_Button[5].value = true;
			}
			else
			{
				m_Button[5].GetComponent<UIButton>().isEnabled = false;
			}
		}
		else if (m_DisplayList.TryGetValue(PLAYERBOOKCARD_KIND.BLACK, out var _))
		{
			DisplayItem(_UIDList[0], PLAYERBOOKCARD_KIND.BLACK);
			m_Button[5].value = true;
		}
		else
		{
			m_Button[5].GetComponent<UIButton>().isEnabled = false;
		}
	}

	/// <summary>
	/// Toggles the special-edition list; on opening it resets the scroll and asks the grid to lay
	/// out again so the buttons start at the top.
	/// </summary>
	public void OnSEButton()
	{
		if (m_SEButtonList.activeSelf)
		{
			m_SEButtonList.SetActive(false);
			return;
		}
		m_SEButtonList.SetActive(true);
		m_SEButtonList.GetComponent<UIScrollView>().ResetPosition();
		m_SEButtonGrid.GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Builds the special-edition list once per open: it returns early when the array is empty or
	/// buttons already exist. Button 0 is the base set with a fixed label; each other button takes
	/// the special-card string of its uID. Each button's click calls SetSEcardID with its uID, and
	/// _SEindex.Add throws if the same uID appears twice.
	/// </summary>
	public void setSEButton(uint[] _id)
	{
		int num = _id.Length;
		if (num <= 0 || m_SEButtons != null)
		{
			return;
		}
		if (_SEindex == null)
		{
			_SEindex = new SortedDictionary<uint, uint>();
		}
		m_SEButtons = new GameObject[num];
		m_SEButtonList.GetComponent<UIScrollView>().disableDragIfFits = true;
		m_SEButtonGrid.GetComponent<UIGrid>().repositionNow = true;
		m_SEButtonList.GetComponent<UIScrollView>().ResetPosition();
		for (int i = 0; i < num; i++)
		{
			m_SEButtons[i] = NGUITools.AddChild(m_SEButtonGrid, Resources.Load("UI/Collection/SECardListButton") as GameObject);
			uint num2 = 0u;
			num2 = ((i != 0) ? getSECardName(_id[i]) : 1060459u);
			m_SEButtons[i].GetComponent<SECardListButton>().Initialize(i, num2, _id[i]);
			m_SEButtons[i].SetActive(true);
			m_SEButtons[i].GetComponent<SECardListButton>().onClick = SetSEcardID;
			_SEindex.Add(_id[i], num2);
		}
		m_SEButtonList.GetComponent<UIScrollView>().ResetPosition();
		m_SEButtonGrid.GetComponent<UIGrid>().repositionNow = true;
		// The group is shown and the main button starts on the base-set label, matching the base
		// set shown by default.
		m_SEButtonGroup.SetActive(true);
		m_SEButton.Text = BCommonStringTBL.GetStringG(1060459u);
	}

	/// <summary>
	/// Flips between the owned record and the book record and rewrites the table for the current
	/// position.
	/// </summary>
	public void ToggleButton()
	{
		_IsMBL = !_IsMBL;
		if (isPitcher)
		{
			setPitcherString();
		}
		else
		{
			setBatterString();
		}
	}

	/// <summary>
	/// Toggle handler for the book record; acts only when the flag actually changes, so a repeat
	/// click does not rewrite the table. MYRecord below mirrors it.
	/// </summary>
	public void MLBRecord()
	{
		if (!_IsMBL)
		{
			_IsMBL = !_IsMBL;
			if (isPitcher)
			{
				setPitcherString();
			}
			else
			{
				setBatterString();
			}
		}
	}

	public void MYRecord()
	{
		if (_IsMBL)
		{
			_IsMBL = !_IsMBL;
			if (isPitcher)
			{
				setPitcherString();
			}
			else
			{
				setBatterString();
			}
		}
	}

	/// <summary>
	/// Draws the card front and back and the profile labels, then routes to the pitching or batting
	/// panel. The two card views are made on first use from a prefab, with the front at x = -261
	/// and the back at x = -75, and the group is looked up by name when not assigned. A grade whose
	/// UID matches the owned card is drawn with the owned card's data and overwritten back; any
	/// other grade is drawn as a plain book card.
	/// </summary>
	private void setDefaltDisplay(BPlayerCardBaseInfo _displayinfo)
	{
		if (m_CardFront == null)
		{
			if (m_CardGroup == null)
			{
				m_CardGroup = GameObject.Find("cardGroup");
			}
			GameObject gameObject = NGUITools.AddChild(m_CardGroup, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_CardFront = gameObject.GetComponent<PlayerCardDisplay>();
			m_CardFront.transform.localPosition = new Vector3(-261f, 13f, 0f);
			GameObject gameObject2 = NGUITools.AddChild(m_CardGroup, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
			m_CardBack = gameObject2.GetComponent<PlayerCardDisplay>();
			m_CardBack.transform.localPosition = new Vector3(-75f, 13f, 0f);
		}
		m_CardFront.SetTurnLock(bTurnLock: true);
		if (m_PlayerCard_BaseInfo.GetUID() != _displayinfo.GetUID())
		{
			m_CardFront.DisplayPlayerCard(_displayinfo, 0, bMouseEvent: true, PLAYERCARD_DISPLAY_TYPE.DETAILDISPLAY);
			m_CardBack.DisplayPlayerCard(_displayinfo, 0, bMouseEvent: true, PLAYERCARD_DISPLAY_TYPE.DETAILDISPLAY);
			m_CardBack.DisplayPlayerCardBack(_displayinfo, overWrite: false);
		}
		else
		{
			m_CardFront.DisplayPlayerCard(_displayinfo, 0, bMouseEvent: true, PLAYERCARD_DISPLAY_TYPE.MYCARD, m_PlayerCard);
			m_CardBack.DisplayPlayerCard(_displayinfo, 0, bMouseEvent: true, PLAYERCARD_DISPLAY_TYPE.MYCARD, m_PlayerCard);
			m_CardBack.DisplayPlayerCardBack(_displayinfo, overWrite: true, m_PlayerCard);
		}
		m_CardBack.SetTurnLock(bTurnLock: true);
		m_PlayerInfoValue[0].text = _displayinfo.GetBackNo().ToString();
		// Slot 1 shows "S" for the LTBH and RTBH values, "L" for RTLH and LTLH, and "R" for all
		// other values.
		if (_displayinfo.GetHand() == BPLAYER_HAND.eBPH_LTBH || _displayinfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
		{
			m_PlayerInfoValue[1].text = "S";
		}
		else if (_displayinfo.GetHand() == BPLAYER_HAND.eBPH_RTLH || _displayinfo.GetHand() == BPLAYER_HAND.eBPH_LTLH)
		{
			m_PlayerInfoValue[1].text = "L";
		}
		else
		{
			m_PlayerInfoValue[1].text = "R";
		}
		// Slot 2 shows "L" for the LTRH, LTLH and LTBH values and "R" otherwise.
		if (_displayinfo.GetHand() == BPLAYER_HAND.eBPH_LTRH || _displayinfo.GetHand() == BPLAYER_HAND.eBPH_LTLH || _displayinfo.GetHand() == BPLAYER_HAND.eBPH_LTBH)
		{
			m_PlayerInfoValue[2].text = "L";
		}
		else
		{
			m_PlayerInfoValue[2].text = "R";
		}
		if (isPitcher)
		{
			SetPitcherRecord(_displayinfo);
			// Only the first display writes the record table; later refreshes come from
			// SetSEcardID or the record toggles.
			if (!init)
			{
				setPitcherString();
			}
		}
		else
		{
			SetBatterRecord(_displayinfo);
			if (!init)
			{
				setBatterString();
			}
		}
		m_PlayerInfoValue[3].text = _displayinfo.GetAge();
		// Height is split by 12 into a whole part and a remainder: 74 gives 6 and 2, written as
		// 6`2".
		int num = (int)_displayinfo.GetHeight() / 12;
		int num2 = (int)_displayinfo.GetHeight() % 12;
		m_PlayerInfoValue[4].text = num + "`" + num2 + "\"";
		m_PlayerInfoValue[5].text = _displayinfo.GetWeight().ToString();
		m_PlayerInfoValue[6].text = _displayinfo.GetCountry();
	}

	/// <summary>
	/// Flips between the default info and the hidden-stat info and applies the change.
	/// </summary>
	public void OnclickInfoChangeButton()
	{
		if (m_InfoType == DETAILINFOTYPE.HIDDENSTAT_INFOMATION)
		{
			m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
		}
		else
		{
			m_InfoType = DETAILINFOTYPE.HIDDENSTAT_INFOMATION;
		}
		changeInfomation();
	}

	/// <summary>
	/// In book mode the info-change button is simply hidden. Otherwise the groups and the button
	/// label follow m_InfoType, and the button is then enabled only when the front card is GOLDEN
	/// or higher; for a lower card the type falls back to normal. Reads m_CardFront, so it needs a
	/// card drawn by setDefaltDisplay.
	/// </summary>
	private void changeInfomation(PLAYERCARD_KIND nInputKind = PLAYERCARD_KIND.NONE)
	{
		if (m_mode == DETAILMODE.PLAYER_BOOK)
		{
			m_InfoChangeButton.SetActive(false);
			return;
		}
		switch (m_InfoType)
		{
		case DETAILINFOTYPE.NORMAL_INPOMATION:
			m_DefaultInfomationGroup.SetActive(true);
			m_HiddenStatInfomationGroup.SetActive(false);
			changeButton(IsEndable: false, 7000904);
			break;
		case DETAILINFOTYPE.HIDDENSTAT_INFOMATION:
			m_DefaultInfomationGroup.SetActive(false);
			m_HiddenStatInfomationGroup.SetActive(true);
			changeButton(IsEndable: false, 220653);
			// Hidden stats are shown only when both the owned card and the card on the front view
			// are GOLDEN or higher; otherwise the slots are drawn locked.
			if (m_PlayerCard != null && m_CardFront.m_PlayerCard != null)
			{
				if (m_PlayerCard.GetKind() >= PLAYERCARD_KIND.GOLDEN && m_CardFront.m_PlayerCard.GetKind() >= PLAYERCARD_KIND.GOLDEN)
				{
					settingHiddenStatSlot(bShow: true);
				}
				else
				{
					settingHiddenStatSlot(bShow: false);
				}
			}
			else
			{
				settingHiddenStatSlot(bShow: false);
			}
			break;
		}
		// The two changeButton calls above only set the label; this call decides whether the
		// button is enabled, from the front card's grade.
		if (m_CardFront.m_PlayerCard_BaseInfo.GetKind() < PLAYERCARD_KIND.GOLDEN)
		{
			changeButton(IsEndable: false);
			if (m_InfoType == DETAILINFOTYPE.HIDDENSTAT_INFOMATION)
			{
				m_InfoType = DETAILINFOTYPE.NORMAL_INPOMATION;
			}
		}
		else
		{
			changeButton(IsEndable: true);
		}
	}

	/// <summary>
	/// Resets all three slots to locked, empty and disabled, then, when bShow is true, opens the
	/// first n slots where n is the owned card's open hidden-stat count; with n = 2, slots 0 and 1
	/// open and slot 2 stays locked. The loop indexes the three-element arrays, so the count is
	/// expected to be at most three.
	/// </summary>
	private void settingHiddenStatSlot(bool bShow)
	{
		int num = m_PlayerCard.GetOpenHiddenStatCount();
		UILabel[] array = new UILabel[3];
		UIButton[] array2 = new UIButton[3];
		GameObject[] array3 = new GameObject[3];
		for (int i = 0; i < m_HiddenStatSlot.Length; i++)
		{
			array[i] = m_HiddenStatSlot[i].transform.FindChild("HidenStatInfo").GetComponent<UILabel>();
			array2[i] = m_HiddenStatSlot[i].transform.FindChild("AbilityButton").GetComponent<UIButton>();
			array3[i] = m_HiddenStatSlot[i].transform.FindChild("LockSprite").gameObject;
			array[i].text = string.Empty;
			array2[i].isEnabled = false;
			array3[i].SetActive(true);
			m_HiddenStatSlot[i].GetComponent<UISprite>().spriteName = string.Empty;
		}
		if (!bShow)
		{
			return;
		}
		for (int j = 0; j < num; j++)
		{
			m_HiddenStatSlot[j].GetComponent<UISprite>().spriteName = "myteam_09_open";
			array2[j].isEnabled = true;
			array3[j].SetActive(false);
			int hiddenStat = m_PlayerCard.GetHiddenStat(j);
			BHiddenStat hiddenStat2 = BHidden_StatTBL.GetHiddenStat(hiddenStat);
			// A stat id of 1 or an id missing from the hidden-stat table shows the fallback string
			// instead of a stat name.
			if (hiddenStat2 != null && hiddenStat != 1)
			{
				array[j].text = BCommonStringTBL.GetStringG(hiddenStat2.HiddenStatNameString);
			}
			else
			{
				array[j].text = BCommonStringTBL.GetStringG(7001407u);
			}
		}
	}

	/// <summary>
	/// Opens hidden-stat training for an owned card of GOLDEN or higher, only in the team
	/// management scene; elsewhere it logs an error and shows an OK popup. Lower grades and book
	/// mode without a card do nothing.
	/// </summary>
	public void OnclickTranning()
	{
		if (m_PlayerCard != null && m_PlayerCard.GetKind() >= PLAYERCARD_KIND.GOLDEN)
		{
			if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
			{
				TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
				teamManagementSceneManager.m_SceneUI.ShowHiddenStatTranning(m_PlayerCard);
				return;
			}
			Debug.LogError("OnclickTranning ERROR !!!!!");
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220099u)));
		}
	}

	/// <summary>
	/// Styles the info-change button: enabled uses the "non" sprite with light grey text at
	/// 200/255, disabled uses the "inactive" sprite with darker grey at 140/255 and turns the
	/// button component off. A labelindex of zero or less, including the default -1, keeps the
	/// current label.
	/// </summary>
	private void changeButton(bool IsEndable, int labelindex = -1)
	{
		UISprite component = m_InfoChangeButton.transform.FindChild("Background").GetComponent<UISprite>();
		UILabel component2 = m_InfoChangeButton.transform.FindChild("Label").GetComponent<UILabel>();
		if (labelindex > 0)
		{
			component2.text = BCommonStringTBL.GetStringG((uint)labelindex);
		}
		if (IsEndable)
		{
			component.spriteName = "com_btn01_non";
			component2.color = new Color(200f / 255f, 200f / 255f, 200f / 255f);
			m_InfoChangeButton.GetComponent<UIButton>().enabled = true;
		}
		else
		{
			component.spriteName = "com_btn01_inactive";
			component2.color = new Color(140f / 255f, 140f / 255f, 140f / 255f);
			m_InfoChangeButton.GetComponent<UIButton>().enabled = false;
		}
	}
}
