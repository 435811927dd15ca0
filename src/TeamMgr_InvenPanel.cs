/*
 * Wraps a card inventory list with sort, roster and count controls for team management. Queries
 * and state changes on single cards pass straight to _CardInven. RefreshInven records the
 * inventory type, check mode and position filter, reloads the list, sets up m_SortGroup and ends
 * with resetString. Sort, RosterButton and the button handlers reuse those recorded values, so
 * RefreshInven must run before them. _isLineUp and m_eCurInvenType together track whether the
 * lineup or the plain variant of the batter or pitcher list is shown.
 */
using System;
using UnityEngine;

public class TeamMgr_InvenPanel : MonoBehaviour
{
	public int FindInvenCard(PlayerCard card)
	{
		return this._CardInven.FindInvenCard(card);
	}

	public int FindAllInvenCard(PlayerCard card)
	{
		return this._CardInven.FindAllInvenCard(card);
	}

	public void SetState(PlayerCard card, INVENCARDSTATE State, bool _isMat = false)
	{
		this._CardInven.SetState(card, State, _isMat);
	}

	public bool IsState(PlayerCard card, INVENCARDSTATE eState)
	{
		return this._CardInven.IsState(card, eState);
	}

	/// <summary>
	/// Checks NORMAL first, then SELECT; a card in neither state is reported as DISABLE whatever
	/// the third check returns.
	/// </summary>
	public INVENCARDSTATE getState(PlayerCard card)
	{
		if (this._CardInven.IsState(card, INVENCARDSTATE.NORMAL))
		{
			return INVENCARDSTATE.NORMAL;
		}
		if (this._CardInven.IsState(card, INVENCARDSTATE.SELECT))
		{
			return INVENCARDSTATE.SELECT;
		}
		return (!this._CardInven.IsState(card, INVENCARDSTATE.DISABLE)) ? INVENCARDSTATE.DISABLE : INVENCARDSTATE.DISABLE;
	}

	/// <summary>
	/// Resets the current sort to DEFAULT but keeps the position filter. A lineup panel hides the
	/// inventory count and enables the roster group of the sort buttons; a panel without lineup
	/// does the reverse, and any other type leaves both as they were.
	/// </summary>
	public void SetType(INVEN_PANEL eType, INVENPANEL_POSITION_TYPE ePositionType)
	{
		this.m_eType = eType;
		this.m_ePositionType = ePositionType;
		this.m_Top.SetActive(true);
		this.m_eCurSort = INVEN_SORT.DEFAULT;
		switch (eType)
		{
		case INVEN_PANEL.TYPE_WITHLINEUP:
			this.m_InventoryCountGroup.SetActive(false);
			this.m_SortGroup.SetRosterGroup(true);
			break;
		case INVEN_PANEL.TYPE_WITHOUTLINEUP:
			this.m_InventoryCountGroup.SetActive(true);
			this.m_SortGroup.SetRosterGroup(false);
			break;
		}
	}

	/// <summary>
	/// Always returns true. The list is reloaded with the stored sort, so a sort picked earlier
	/// survives a refresh unless SetType reset it. For example, eType INVENTYPE_LINEUP_PITCHER with
	/// eCheck NONE sets bPitcher and bResetSortButton to true and, when UpdateLineup is true, sets
	/// _isLineUp to true.
	/// </summary>
	public bool RefreshInven(TEAMMGR_INVENTYPE eType, TEAMMGR_INVEN_CHECK eCheck, bool bEmptyCard = true, PLAYERCARD_KIND Kind = default(PLAYERCARD_KIND), INVEN_SORT_POSITION ePosition = INVEN_SORT_POSITION.DEFAULT, bool UpdateLineup = true)
	{
		this._CardInven.bcondition = false;
		this.m_eCurInvenType = eType;
		this.m_eCurInvenCheck = eCheck;
		this.m_bCurEmptyCard = bEmptyCard;
		this.m_ePositionSort = ePosition;
		this._CardInven.gameObject.SetActive(true);
		// Only panels without lineup show a count; batter and lineup batter lists count batter
		// slots, and every other type counts pitcher slots.
		if (this.m_eType == INVEN_PANEL.TYPE_WITHOUTLINEUP)
		{
			if (eType == TEAMMGR_INVENTYPE.INVENTYPE_BATTER || eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
			{
				this.SetInvenCount(true);
			}
			else
			{
				this.SetInvenCount(false);
			}
			this._CardInven.RefreshInven(eType, eCheck, this.m_eCurSort, this.m_ePositionSort, false, Kind);
		}
		else
		{
			this._CardInven.RefreshInven(eType, eCheck, this.m_eCurSort, this.m_ePositionSort, false, Kind);
		}
		bool bPitcher = false;
		bool bResetSortButton = false;
		if (eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER || eType == TEAMMGR_INVENTYPE.INVENTYPE_PITCHER)
		{
			bPitcher = true;
		}
		// Sort buttons are reset only when no check mode is active.
		if (eCheck == default(TEAMMGR_INVEN_CHECK) || eCheck == TEAMMGR_INVEN_CHECK.NONE)
		{
			bResetSortButton = true;
		}
		this.m_SortGroup.SetPanel(this);
		if (this.m_SortGroup != null)
		{
			this.m_SortGroup.Initialize(bPitcher, bResetSortButton);
		}
		// The empty label is hidden after each refresh and shown again only by Sort.
		this.m_EmptyLabel.gameObject.SetActive(false);
		// When UpdateLineup is false, _isLineUp keeps its old value, and Roster and NoneRoster
		// decide from that value.
		if (UpdateLineup)
		{
			if (eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER || eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
			{
				this._isLineUp = true;
			}
			else
			{
				this._isLineUp = false;
			}
		}
		this.resetString();
		return true;
	}

	/// <summary>
	/// Skips the work when neither sort nor position changes; the comparison uses the requested
	/// values, before any fallback below.
	/// </summary>
	private void Sort(INVEN_SORT _sort, INVEN_SORT_POSITION _position = INVEN_SORT_POSITION.DEFAULT)
	{
		if (this.m_eCurSort == _sort && _position == this.m_ePositionSort)
		{
			return;
		}
		// Positions below BATTER_LF (the pitcher positions) are treated as invalid for batter lists, and BATTER_LF
		// and above as invalid for pitcher lists. An invalid position falls back to DEFAULT and
		// the position label is reset.
		if (this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_BATTER || this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
		{
			if (_position < INVEN_SORT_POSITION.BATTER_LF)
			{
				_position = INVEN_SORT_POSITION.DEFAULT;
				this.m_SortGroup.ChangePosition(7000140u);
			}
		}
		else if (_position >= INVEN_SORT_POSITION.BATTER_LF)
		{
			_position = INVEN_SORT_POSITION.DEFAULT;
			this.m_SortGroup.ChangePosition(7000140u);
		}
		// Training point sorting stays in effect only on the training page of the team management
		// scene, and rankup sorting only on the rankup page; on other pages of that scene both
		// fall back to DEFAULT. In any other game scene both are kept.
		if (_sort == INVEN_SORT.CLASS_POINT && GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
		{
			TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
			if (teamManagementSceneManager != null && teamManagementSceneManager.m_SceneUI.GetCurrentScene() != TEAMMGR_SCENE.TEAMMGR_TRAINING)
			{
				_sort = INVEN_SORT.DEFAULT;
			}
		}
		if (_sort == INVEN_SORT.CLASS_RANKUP && GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
		{
			TeamManagementSceneManager teamManagementSceneManager2 = (TeamManagementSceneManager)GlobalData.GetGameManager();
			if (teamManagementSceneManager2 != null && teamManagementSceneManager2.m_SceneUI.GetCurrentScene() != TEAMMGR_SCENE.TEAMMGR_RANKUP)
			{
				_sort = INVEN_SORT.DEFAULT;
			}
		}
		this.m_eCurSort = _sort;
		this.m_ePositionSort = _position;
		// A false result from the card list is taken to mean nothing matches, so the empty label
		// is shown.
		if (!this._CardInven.Sort(this.m_eCurSort, this.m_ePositionSort))
		{
			this.m_EmptyLabel.gameObject.SetActive(true);
		}
		else
		{
			this.m_EmptyLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the last used slot index against the stored inventory count; for example, 12 and 50
	/// become " ( 12  / 50 )".
	/// </summary>
	public void SetInvenCount(bool bBatter)
	{
		int num = 0;
		int num2 = 0;
		if (bBatter)
		{
			num = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
			num2 = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
		}
		else
		{
			num = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
			num2 = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
		}
		this.m_InventoryCount.text = string.Concat(new object[]
		{
			" ( ",
			num,
			"  / ",
			num2,
			" )"
		});
	}

	public void OnSortBtn()
	{
	}

	/// <summary>
	/// Flips the recorded type between its plain and lineup variant, e.g. INVENTYPE_BATTER becomes
	/// INVENTYPE_LINEUP_BATTER and back. Other types are left unchanged but are still reloaded. The
	/// reload uses the recorded check, sort and position, with PLAYERCARD_KIND.NONE.
	/// </summary>
	private void RosterButton()
	{
		if (this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_BATTER)
		{
			this.m_eCurInvenType = TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER;
		}
		else if (this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
		{
			this.m_eCurInvenType = TEAMMGR_INVENTYPE.INVENTYPE_BATTER;
		}
		else if (this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_PITCHER)
		{
			this.m_eCurInvenType = TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER;
		}
		else if (this.m_eCurInvenType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
		{
			this.m_eCurInvenType = TEAMMGR_INVENTYPE.INVENTYPE_PITCHER;
		}
		this._CardInven.RefreshInven(this.m_eCurInvenType, this.m_eCurInvenCheck, this.m_eCurSort, this.m_ePositionSort, false, PLAYERCARD_KIND.NONE);
	}

	/// <summary>
	/// The _isLineUp guard keeps a second press from flipping the list type back; the flag is set
	/// before RosterButton runs.
	/// </summary>
	public void Roster()
	{
		if (this._isLineUp)
		{
			return;
		}
		this._isLineUp = true;
		this.m_SortGroup.ChangeLineup(1017003u);
		this.RosterButton();
	}

	public void NoneRoster()
	{
		if (!this._isLineUp)
		{
			return;
		}
		this._isLineUp = false;
		this.m_SortGroup.ChangeLineup(1017004u);
		this.RosterButton();
	}

	public void OnClassHigh()
	{
		this.Sort(INVEN_SORT.CLASS_HIGH, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(1017013u);
	}

	public void OnClassLow()
	{
		this.Sort(INVEN_SORT.CLASS_LOW, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(1017014u);
	}

	public void OnDefault()
	{
		this.Sort(INVEN_SORT.DEFAULT, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(7001456u);
	}

	public void OnLately()
	{
		this.Sort(INVEN_SORT.LATELY, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(7001457u);
	}

	public void IsTraningPoint()
	{
		this.Sort(INVEN_SORT.CLASS_POINT, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(7000208u);
	}

	public void IsPossibleRankup()
	{
		this.Sort(INVEN_SORT.CLASS_RANKUP, this.m_ePositionSort);
		this.m_SortGroup.ChangeGrade(1001029u);
	}

	/// <summary>
	/// _type is cast straight to INVEN_SORT_POSITION, so callers must pass a value of that enum;
	/// the current sort is kept.
	/// </summary>
	public void OnPositionButton(int _type, uint _string)
	{
		this.Sort(this.m_eCurSort, (INVEN_SORT_POSITION)_type);
		this.m_SortGroup.ChangePosition(_string);
	}

	public void OnRosterButton()
	{
		this.m_SortGroup.OnRosterButton();
	}

	public void InvenClickDelegate(Action<PlayerCard> action)
	{
		this._CardInven.InvenClickDelegate(action);
	}

	/// <summary>
	/// Brings the button labels in line with the stored state. Only CLASS_HIGH, CLASS_LOW and
	/// DEFAULT have a grade label here; other sorts keep whatever grade label is already shown. The
	/// position label is reset only when no position filter is set.
	/// </summary>
	public void resetString()
	{
		if (this._isLineUp)
		{
			this.m_SortGroup.ChangeLineup(1017003u);
		}
		else
		{
			this.m_SortGroup.ChangeLineup(1017004u);
		}
		switch (this.m_eCurSort)
		{
		case INVEN_SORT.CLASS_HIGH:
			this.m_SortGroup.ChangeGrade(1017013u);
			break;
		case INVEN_SORT.CLASS_LOW:
			this.m_SortGroup.ChangeGrade(1017014u);
			break;
		case INVEN_SORT.DEFAULT:
			this.m_SortGroup.ChangeGrade(7001456u);
			break;
		}
		INVEN_SORT_POSITION ePositionSort = this.m_ePositionSort;
		if (ePositionSort == default(INVEN_SORT_POSITION))
		{
			this.m_SortGroup.ChangePosition(7000140u);
		}
	}

	public GameObject m_Top;

	public UILabel m_InventoryCount;

	public GameObject m_InventoryCountGroup;

	public ClickDelegate LineUpDelegate;

	public ClickDelegate InvenDelegate;

	public TeamSortButtonGroup m_SortGroup;

	public CardInven _CardInven;

	public INVEN_PANEL m_eType;

	/// <summary>
	/// This field and the next three record the last RefreshInven arguments, so later sorts and
	/// roster switches can reload the list the same way.
	/// </summary>
	private TEAMMGR_INVENTYPE m_eCurInvenType;

	private TEAMMGR_INVEN_CHECK m_eCurInvenCheck;

	private bool m_bCurEmptyCard;

	private INVEN_SORT_POSITION m_ePositionSort;

	private INVENPANEL_POSITION_TYPE m_ePositionType = INVENPANEL_POSITION_TYPE.NONE;

	/// <summary>
	/// Starts at DEFAULT and is reset to it by SetType.
	/// </summary>
	private INVEN_SORT m_eCurSort = INVEN_SORT.DEFAULT;

	/// <summary>
	/// True while a lineup variant is shown; Roster and NoneRoster use it to ignore repeat presses.
	/// </summary>
	public bool _isLineUp;

	[SerializeField]
	public UILabel InvenCount;

	/// <summary>
	/// Shown when the last Sort produced no cards; RefreshInven hides it.
	/// </summary>
	public UILabel m_EmptyLabel;

	[SerializeField]
	public UIButton m_RosterSortButton = new UIButton();
}
