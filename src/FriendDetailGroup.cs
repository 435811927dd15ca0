/*
 * Shows the lineup and the friendship actions for one team chosen elsewhere in the friends
 * screens. Initialize reads the chosen game index and detail type from HiveFriendsSingleton and
 * looks up that team's info in the matching friend group. It builds pooled player cards once (11
 * pitcher, 15 batter) plus a commander card, sets the action buttons and the header, and opens on
 * the pitcher tab. The tab and DH toggle handlers rebind the pooled cards to the slot objects in
 * BattercardPos and PitchercardPos. Friend requests, deletes and accept or decline answers go to
 * HiveFriendsManager by game index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendDetailGroup : Mono_UI
{
	/// <summary>
	/// Batter slots. Index 0 and the last index are swapped between the DH and non-DH layouts, and
	/// indexes 9 and up hold bench cards.
	/// </summary>
	public GameObject[] BattercardPos = new GameObject[15];

	/// <summary>
	/// Pitcher slots, paired by index with m_PitcherListCard.
	/// </summary>
	public GameObject[] PitchercardPos = new GameObject[11];

	/// <summary>
	/// Set only when Initialize runs in HiveFriendsScene. Every server request and the back button
	/// go through it.
	/// </summary>
	private HiveFriendsManager m_manager;

	private BasicFriendInfomation m_Info;

	public GameObject LineupBatterGroup;

	public GameObject LineupPitcherGroup;

	public UIToggle Batter_Btn;

	public UIToggle Pitcher_Btn;

	public UIToggle DH_Btn;

	public UIToggle DHOUT_Btn;

	public UILabel LineupTeamName;

	public UISprite LineupLogo;

	public UILabel LineupRank;

	public BATTER_TYPE LineupBatterType;

	public UIButton m_RequestFriendButton;

	public UIButton m_DeleteFriendButton;

	public UIButton m_YeepButton;

	public UIButton m_NopeButton;

	/// <summary>
	/// Which list the team was opened from. It picks the friend group searched for m_Info and which
	/// action buttons show.
	/// </summary>
	private DETAILTYPE m_Tyep;

	public GameObject CommanderPosition;

	public GameObject EmptyLabel;

	private StaffCardDisplay_s CommanderCard;

	/// <summary>
	/// Card pools are created once in Initialize and reused. Card i of a pool is rebound to a slot
	/// on every tab change.
	/// </summary>
	public List<PlayerCardDisPlay_s> m_PitcherListCard = new List<PlayerCardDisPlay_s>();

	public List<PlayerCardDisPlay_s> m_BatterListCard = new List<PlayerCardDisPlay_s>();

	public override void Init()
	{
	}

	public void Initialize()
	{
		// The cast to HiveFriendsManager is only made in HiveFriendsScene, so in any other scene
		// m_manager stays null.
		if (m_manager == null && GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HiveFriendsScene)
		{
			m_manager = (HiveFriendsManager)GlobalData.GetGameManager();
		}
		Batter_Btn.Refresh();
		Pitcher_Btn.Refresh();
		Pitcher_Btn.value = true;
		int detailGameIndex = Singlton<HiveFriendsSingleton>.I.DetailGameIndex;
		m_Tyep = Singlton<HiveFriendsSingleton>.I.DetailType;
		// Maps the detail type to the group holding the team. The friend list and incoming
		// requests both come from Relation, and any other type leaves Max.
		FriendGroupType t = FriendGroupType.Max;
		switch (m_Tyep)
		{
		case DETAILTYPE.FRIENDLIST:
		case DETAILTYPE.REQUEST:
			t = FriendGroupType.Relation;
			break;
		case DETAILTYPE.RECOMMEND:
			t = FriendGroupType.Recommend;
			break;
		case DETAILTYPE.SEARCH:
			t = FriendGroupType.Search;
			break;
		}
		m_Info = Singlton<HiveFriendsSingleton>.I.GetData2GameIndex(t, detailGameIndex);
		// The popup's OK handler, Cancle, pushes SinglePlayMenuScene.
		if (m_Info == null)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), "ERROR :  FriendDetailGroup Info  NULL Error", false, Cancle, null, string.Empty));
		}
		GameObject original = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject;
		// Pools are filled only on the first call. Later calls reuse the cards and hide them.
		if (m_PitcherListCard.Count == 0)
		{
			for (int i = 0; i < 11; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.GetComponent<PlayerCardDisPlay_s>().Initialize();
				m_PitcherListCard.Add(gameObject.GetComponent<PlayerCardDisPlay_s>());
			}
		}
		for (int j = 0; j < m_PitcherListCard.Count; j++)
		{
			m_PitcherListCard[j].transform.gameObject.SetActive(false);
		}
		if (m_BatterListCard.Count == 0)
		{
			for (int k = 0; k < 15; k++)
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject2.GetComponent<PlayerCardDisPlay_s>().Initialize();
				m_BatterListCard.Add(gameObject2.GetComponent<PlayerCardDisPlay_s>());
			}
		}
		for (int l = 0; l < m_BatterListCard.Count; l++)
		{
			m_BatterListCard[l].transform.gameObject.SetActive(false);
		}
		// The commander card is created once under CommanderPosition and stays hidden until
		// settingUI decides whether to show it.
		if (CommanderCard == null)
		{
			CommanderCard = ICreate.Create<StaffCardDisplay_s>(CommanderPosition, "UI/MLB/TeamManagement/StaffCard_s");
			CommanderCard.Initialize();
		}
		CommanderCard.gameObject.SetActive(false);
		// m_Info must be set before these calls read it. The pitcher view is drawn last to match
		// Pitcher_Btn being set on above.
		settingButton();
		settingUI();
		SetLineupPopupPitcher();
	}

	/// <summary>
	/// Shows the action buttons for the detail type: delete for friends, request for recommended
	/// and searched teams (enabled from m_Info.bEnable), and accept plus decline for incoming
	/// requests. Other types change nothing.
	/// </summary>
	private void settingButton()
	{
		switch (m_Tyep)
		{
		case DETAILTYPE.FRIENDLIST:
			m_DeleteFriendButton.gameObject.SetActive(true);
			m_DeleteFriendButton.isEnabled = true;
			m_RequestFriendButton.gameObject.SetActive(false);
			m_YeepButton.gameObject.SetActive(false);
			m_NopeButton.gameObject.SetActive(false);
			break;
		case DETAILTYPE.RECOMMEND:
		case DETAILTYPE.SEARCH:
			m_DeleteFriendButton.gameObject.SetActive(false);
			m_RequestFriendButton.gameObject.SetActive(true);
			m_YeepButton.gameObject.SetActive(false);
			m_NopeButton.gameObject.SetActive(false);
			m_RequestFriendButton.isEnabled = m_Info.bEnable;
			break;
		case DETAILTYPE.REQUEST:
			m_DeleteFriendButton.gameObject.SetActive(false);
			m_RequestFriendButton.gameObject.SetActive(false);
			m_YeepButton.gameObject.SetActive(true);
			m_NopeButton.gameObject.SetActive(true);
			m_YeepButton.isEnabled = true;
			m_NopeButton.isEnabled = true;
			break;
		}
	}

	/// <summary>
	/// Disables the delete button if it is shown, leaving it visible.
	/// </summary>
	public void DeleteSuccese()
	{
		if (m_DeleteFriendButton.gameObject.activeSelf)
		{
			m_DeleteFriendButton.isEnabled = false;
		}
	}

	/// <summary>
	/// Disables the accept and decline buttons, each only if it is shown.
	/// </summary>
	public void YeepSuccese()
	{
		if (m_YeepButton.gameObject.activeSelf)
		{
			m_YeepButton.isEnabled = false;
		}
		if (m_NopeButton.gameObject.activeSelf)
		{
			m_NopeButton.isEnabled = false;
		}
	}

	/// <summary>
	/// Fills the header from m_Info, casting the team number to byte for the icon lookup. A
	/// commander ID of 0 in the singleton means no commander, so the empty label shows instead of
	/// the card.
	/// </summary>
	private void settingUI()
	{
		LineupTeamName.text = m_Info.TeamName;
		LineupLogo.spriteName = TeamIDTBL.GetIcon((byte)m_Info.TeamNumber, TEAM_ICON.SIZE_64x64);
		LineupRank.text = m_Info.TeamRate.ToString();
		if (Singlton<HiveFriendsSingleton>.I.m_CommanderID == 0)
		{
			EmptyLabel.SetActive(true);
			CommanderCard.gameObject.SetActive(false);
		}
		else
		{
			EmptyLabel.SetActive(false);
			CommanderCard.gameObject.SetActive(true);
			CommanderCard.SettingStaffCard(Singlton<HiveFriendsSingleton>.I.m_CommanderID);
		}
	}

	private void settingBatter(BATTER_TYPE eType)
	{
		LineupBatterGroup.SetActive(true);
		LineupPitcherGroup.SetActive(false);
		setLineupPopupBatterType(eType);
	}

	/// <summary>
	/// Shows the batter group and rebinds batter cards for the given DH mode from
	/// m_DetailTeamLineUp. With DH, slot 0 is shown and the last slot is hidden; without DH it is
	/// the reverse.
	/// </summary>
	private void setLineupPopupBatterType(BATTER_TYPE eType)
	{
		if (LineupPitcherGroup.activeSelf)
		{
			LineupPitcherGroup.SetActive(false);
		}
		if (!LineupBatterGroup.activeSelf)
		{
			LineupBatterGroup.SetActive(true);
		}
		LineupBatterType = eType;
		PlayerCard[] array = null;
		if (LineupBatterType == BATTER_TYPE.DH)
		{
			Singlton<HiveFriendsSingleton>.I.m_DetailTeamLineUp.GetEquipBatterCardList(out array, LineupBatterType);
			BattercardPos[0].SetActive(true);
			BattercardPos[BattercardPos.Length - 1].SetActive(false);
		}
		else
		{
			Singlton<HiveFriendsSingleton>.I.m_DetailTeamLineUp.GetEquipBatterCardList(out array, LineupBatterType);
			BattercardPos[0].SetActive(false);
			BattercardPos[BattercardPos.Length - 1].SetActive(true);
		}
		// All batter cards are hidden first, so a null lineup leaves the batter view with no
		// cards.
		for (int i = 0; i < m_BatterListCard.Count; i++)
		{
			m_BatterListCard[i].transform.gameObject.SetActive(false);
		}
		if (array == null)
		{
			return;
		}
		// The first nine entries are the batting order, and each one's defence position picks its
		// slot. Position 0 goes to slot 0, any other value n goes to slot n-1, and 1 gets no card;
		// for example, position 6 binds to BattercardPos[5]. When the type is not the enum's zero
		// value, the non-DH position is read instead.
		for (int j = 0; j < 9; j++)
		{
			int num = array[j].GetDefensePosition();
			if (LineupBatterType != 0)
			{
				num = array[j].GetNDHDefensePosition();
			}
			if (num != 1)
			{
				if (num != 0)
				{
					m_BatterListCard[j].DisplayPlayerCard(array[j], true, true, true);
					BattercardPos[num - 1].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[j], -1);
					continue;
				}
				m_BatterListCard[j].DisplayPlayerCard(array[j], true, true, true);
				BattercardPos[num].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[j], -1);
			}
		}
		// Bench entries start at index 9. They run up to 15 for NONEDH (six cards) and up to 14
		// for any other type (five cards), so the array must hold at least that many entries.
		int num2;
		if (LineupBatterType == BATTER_TYPE.NONEDH)
		{
			num2 = 15;
		}
		else
		{
			num2 = 14;
		}
		for (int k = 9; k < num2; k++)
		{
			m_BatterListCard[k].DisplayPlayerCard(array[k], true, true, true);
			BattercardPos[k].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[k], -1);
		}
	}

	/// <summary>
	/// Shows the pitcher group, hides the DH toggles and binds one card per returned pitcher to the
	/// slot with the same index. There are 11 slots and 11 cards, so the list length must not
	/// exceed 11.
	/// </summary>
	private void SetLineupPopupPitcher()
	{
		if (LineupBatterGroup.activeSelf)
		{
			LineupBatterGroup.SetActive(false);
		}
		if (!LineupPitcherGroup.activeSelf)
		{
			LineupPitcherGroup.SetActive(true);
		}
		DHOUT_Btn.gameObject.SetActive(false);
		DH_Btn.gameObject.SetActive(false);
		PlayerCard[] array = null;
		Singlton<HiveFriendsSingleton>.I.m_DetailTeamLineUp.GetEquipPitcherCardList(out array);
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PitchercardPos[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i], -1);
				m_PitcherListCard[i].DisplayPlayerCard(array[i], true, true, true);
			}
		}
	}

	/// <summary>
	/// Toggle callbacks fire on both check and uncheck. Returning while Pitcher_Btn is off handles
	/// only the switch onto this tab.
	/// </summary>
	public void OnclickPitcher()
	{
		if (!Pitcher_Btn.value)
		{
			return;
		}
		if (Pitcher_Btn.value)
		{
			Pitcher_Btn.value = true;
			Batter_Btn.value = false;
			SetLineupPopupPitcher();
		}
		DHOUT_Btn.gameObject.SetActive(false);
		DH_Btn.gameObject.SetActive(false);
	}

	/// <summary>
	/// Opening the batter tab always resets to the DH layout and shows both DH toggles.
	/// </summary>
	public void OnclickBatter()
	{
		if (!Batter_Btn.value)
		{
			return;
		}
		DHOUT_Btn.gameObject.SetActive(true);
		DH_Btn.gameObject.SetActive(true);
		Batter_Btn.value = true;
		Pitcher_Btn.value = false;
		DH_Btn.value = true;
		DHOUT_Btn.value = false;
		settingBatter(BATTER_TYPE.DH);
	}

	/// <summary>
	/// Returns while the without-DH toggle is still on. Otherwise it selects the DH toggle and
	/// redraws the batters with DH.
	/// </summary>
	public void OnclickWithDH()
	{
		if (DHOUT_Btn.value)
		{
			return;
		}
		DH_Btn.value = true;
		DHOUT_Btn.value = false;
		setLineupPopupBatterType(BATTER_TYPE.DH);
	}

	/// <summary>
	/// Mirror of OnclickWithDH: returns while the DH toggle is on, otherwise redraws the batters
	/// without DH.
	/// </summary>
	public void OnclickWithOutDH()
	{
		if (DH_Btn.value)
		{
			return;
		}
		DHOUT_Btn.value = true;
		DH_Btn.value = false;
		setLineupPopupBatterType(BATTER_TYPE.NONEDH);
	}

	/// <summary>
	/// Relies on m_manager having been set in Initialize.
	/// </summary>
	public void OnclickBack()
	{
		m_manager.m_UI.EndDetail();
	}

	/// <summary>
	/// A team name equal to the player's own team name counts as the player's own team, so a notice
	/// is shown and no request is offered. Otherwise a confirm popup naming the team routes OK to
	/// _R_FRIEND_REQUEST.
	/// </summary>
	public void OnclickRequestFriendButton()
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName == m_Info.TeamName)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000476u), false, null, null, string.Empty));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), string.Format(BCommonStringTBL.GetStringG(7000417u), m_Info.TeamName), false, _R_FRIEND_REQUEST, null, null, null, null, false, false, string.Empty, false, null));
		}
	}

	/// <summary>
	/// Checks the daily request cap from the common table when the player confirms. With a cap of
	/// 10 and GameTodayFS already at 10, only the notice shows. Below the cap the request goes out
	/// and the request button is disabled.
	/// </summary>
	private void _R_FRIEND_REQUEST(GameObject go)
	{
		BGameCommonTBL bGameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int num = (int)bGameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_FRIENDSHIP_MAX_NUM_DAILY_REQUEST);
		if (Singlton<HiveFriendsSingleton>.I.GameTodayFS >= num)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000411u), false, null, null, string.Empty));
		}
		else
		{
			m_manager._R_FRIEND_REQUEST(m_Info.GameIndex);
			m_RequestFriendButton.isEnabled = false;
		}
	}

	/// <summary>
	/// Compares TodayDeleteFS with the daily delete cap before asking for confirmation. Confirming
	/// calls _R_FRIEND_DELETE.
	/// </summary>
	public void OnclickDeleteFriendButton()
	{
		BGameCommonTBL bGameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int num = (int)bGameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_FRIENDSHIP_MAX_NUM_DAILY_DELETE);
		if (Singlton<HiveFriendsSingleton>.I.TodayDeleteFS >= num)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000411u), false, null, null, string.Empty));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), string.Format(BCommonStringTBL.GetStringG(7000409u), m_Info.TeamName), false, _R_FRIEND_DELETE, null, null, null, null, false, false, string.Empty, false, null));
			Debug.LogError("OnclickDeleteFriendButton");
		}
	}

	private void _R_FRIEND_DELETE(GameObject go)
	{
		m_manager._R_FRIEND_DELETE(m_Info.GameIndex);
	}

	/// <summary>
	/// Accept and decline go straight to the manager with no confirm popup. The two private
	/// variants below make the same calls with the popup callback signature.
	/// </summary>
	public void OnClickYeep()
	{
		m_manager._R_FRIEND_ACCEPT(m_Info.GameIndex, true);
	}

	public void OnclickNope()
	{
		m_manager._R_FRIEND_ACCEPT(m_Info.GameIndex, false);
	}

	private void sedAcceptNope(GameObject _go)
	{
		m_manager._R_FRIEND_ACCEPT(m_Info.GameIndex, false);
	}

	private void sedAcceptYeep(GameObject _go)
	{
		m_manager._R_FRIEND_ACCEPT(m_Info.GameIndex, true);
	}

	/// <summary>
	/// OK handler of the missing-info popup in Initialize.
	/// </summary>
	public void Cancle(GameObject btn)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}
}
