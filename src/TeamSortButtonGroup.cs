/*
 * Manages the sort dropdowns above a card inventory. The roster, grade and position buttons each
 * toggle their own group while closing the other two, and the Change methods set a button's label
 * and close its group. Initialize rebuilds the position grid with pitcher or batter buttons made
 * from a prefab, each given a string ID and a sort value. SetPanel must be called before
 * Initialize for those buttons to get the panel's OnPositionButton as their click handler.
 */
using UnityEngine;

public class TeamSortButtonGroup : MonoBehaviour 
{
	/// ============================================================================
	/// ----------------------------------------------------------------------------
	/// set
	/// 
	/// ----------------------------------------------------------------------------
	/// ============================================================================
	//Parent
	TeamMgr_InvenPanel	m_Panel;

	// Button Object
	public UIButton m_RosterButton;
	public UIButton m_GradeButton;
	public UIButton m_PositionButton;
	
	//Button GameObject
	public GameObject m_RosterGroup;
	public GameObject m_GradeGroup;
	public GameObject m_PositionGroup;
	/// <summary>
	/// Scroll view around m_PositionGrid; it is reset after each rebuild of the buttons.
	/// </summary>
	public GameObject m_PositionList;
	public GameObject m_PositionGrid;
	
	//Position Button GameObjectList
	public GameObject [] _PositionButtonList;

	//True : pitcher / false : Batter
	public bool		 IsPitcher;
	public bool		 _IsRoster;

	/// ============================================================================
	/// ----------------------------------------------------------------------------
	/// set initialize
	/// 
	/// ----------------------------------------------------------------------------
	/// ============================================================================
	public void Initialize(bool _picher = false, bool _bShowRoster = false)
	{
		// Builds the position buttons for the chosen role, then starts with all three dropdown
		// groups closed.
		IsPitcher = _picher;
		_IsRoster = _bShowRoster;
		
		if(IsPitcher)
		{
			InitializePitcherButton();
		}
		else
		{
			InitializeBatterButton();
		}

		m_RosterGroup.SetActive(false);
		m_GradeGroup.SetActive(false);
		m_PositionGroup.SetActive(false);
	}

	/// ============================================================================
	/// ----------------------------------------------------------------------------
	/// Set 
	/// 
	/// ----------------------------------------------------------------------------
	/// ============================================================================
	public void SetPanel(TeamMgr_InvenPanel _Panel)
	{
		// Only the first panel is kept; later calls change nothing while m_Panel is set.
		if(m_Panel == null)
		{
			m_Panel = _Panel;
		}
	}

	/// <summary>
	/// Sets the roster group.
	/// </summary>
	/// <param name="bShow">If set to <c>true</c> b show.</param>
	public void SetRosterGroup(bool bShow)
	{
		// Closes the roster dropdown and shows or hides the roster button itself.
		m_RosterGroup.SetActive(false);
		m_RosterButton.gameObject.SetActive(bShow);
	}

	/// <summary>
	/// Builds six pitcher buttons after removing any old ones. Indexes 0 to 4 get position strings
	/// and sort values 1 to 5; index 5 gets string 7000140 with value 0.
	/// </summary>
	void InitializePitcherButton()
	{
		if(_PositionButtonList.Length > 0)
		{
			RemoveButton();
		}

		_PositionButtonList = new GameObject[6];

		for(int i = 0; i < _PositionButtonList.Length; ++i)
		{
			_PositionButtonList[i] = NGUITools.AddChild(m_PositionGrid, Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);
			
			if(i != 5)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, getPitcherPositionString(i), i+1);
			}
			else
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, 7000140, 0);
			}

			// Without a panel the buttons are created with no click handler.
			if(m_Panel != null)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().onClick = m_Panel.OnPositionButton;
			}
			
			_PositionButtonList[i].SetActive(true);
		}
		
		
		// After the children are added, the scroll view is reset and the grid laid out again so
		// the new buttons appear in order from the start.
		m_PositionList.GetComponent<UIScrollView>().disableDragIfFits = true;
		m_PositionList.GetComponent<UIScrollView>().ResetPosition();
		m_PositionGrid.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Builds ten batter buttons. Indexes 0 to 8 take sort value es = 6 + i (index 2 gives 8, so 6
	/// to 14, not overlapping the pitcher values 1 to 5); index 9 gets string 7000140 with value 0.
	/// </summary>
	void InitializeBatterButton()
	{
		if(_PositionButtonList.Length > 0)
		{
			RemoveButton();
		}

		_PositionButtonList = new GameObject[10];
		
		for(int i = 0; i < _PositionButtonList.Length; ++i)
		{
			_PositionButtonList[i] = NGUITools.AddChild(m_PositionGrid, Resources.Load("UI/TeamManagement/TeamSortButton") as GameObject);
			
			int es = 6 +i;
 			if(i != 9)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, getBatterPositionString(i), es);
			}
			else
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().Initialize(i, 7000140, 0);
			}
			
			if(m_Panel != null)
			{
				_PositionButtonList[i].GetComponent<CardInvenSortButton>().onClick = m_Panel.OnPositionButton;
			}
			
			_PositionButtonList[i].SetActive(true);
		}

		m_PositionList.GetComponent<UIScrollView>().ResetPosition();
		m_PositionGrid.GetComponent<UIGrid>().Reposition();

	}

	/// <summary>
	/// Maps indexes 0 to 8 to string table IDs; any other index falls back to 7000140, the ID also
	/// given to the last button.
	/// </summary>
	uint getBatterPositionString(int x)
	{
		uint vValue = 0;

		switch(x)
		{
		case 0:
				vValue = 220019;
				break;
		case 1:												 
				vValue = 220017;
				break;
		case 2:												 
				vValue = 220020;
				break;
		case 3:												 
				vValue = 220018;
				break;
		case 4:												 
				vValue = 220016;
				break;
		case 5:												 
				vValue = 220015;
				break;
		case 6:												 
				vValue = 220014;
				break;
		case 7:												 
				vValue = 220021;
				break;
		case 8:												 
				vValue = 220013;
				break;
		default:
				vValue = 7000140;
				break;
		}

		return vValue;
	}

	/// <summary>
	/// Maps indexes 0 to 4 to string table IDs; index 5 and above fall back to 7000140.
	/// </summary>
	uint getPitcherPositionString(int x)
	{
		uint vValue = 0;
		
		switch(x)
		{
		case 0:
			vValue = 220022;
			break;
		case 1:												 
			vValue = 1015100;
			break;
		case 2:												 
			vValue = 1015101;
			break;
		case 3:												 
			vValue = 1015102;
			break;
		case 4:												 
			vValue = 1015103;
			break;
		default:
			vValue = 7000140;
			break;
		}
		
		return vValue;
	}

	/// <summary>
	/// Detaches each button by pairing it with the grid child at the same index, so the grid must
	/// hold at least as many children as the array, then destroys it. The array is left null, and
	/// the Initialize methods replace it right after.
	/// </summary>
	void RemoveButton()
	{
		if(_PositionButtonList != null)
		{
			System.Collections.Generic.List<Transform> child = m_PositionGrid.GetComponent<UIGrid>().GetChildList();
			
			for(int i = 0; i < _PositionButtonList.Length; ++i)
			{
				m_PositionGrid.GetComponent<UIGrid>().RemoveChild(child[i]);
				NGUITools.Destroy(_PositionButtonList[i]);
			}
			_PositionButtonList = null;
		}
		
	}

	/// <summary>
	/// Resets the three buttons to their default labels from the string table.
	/// </summary>
	void InitializeButtonString()
	{
		m_RosterButton.Text = BCommonStringTBL.GetStringG(1017003);
		m_GradeButton.Text = BCommonStringTBL.GetStringG(7001456);
		m_PositionButton.Text = BCommonStringTBL.GetStringG(7000140);
	}

	/// <summary>
	/// The argument is a string table ID shown on the roster button; the roster dropdown closes
	/// after the choice.
	/// </summary>
	public void ChangeLineup(uint _string)
	{
		m_RosterButton.Text = BCommonStringTBL.GetStringG(_string);
		m_RosterGroup.SetActive(false);
	}

	public void ChangeGrade(uint _string)
	{
		m_GradeButton.Text = BCommonStringTBL.GetStringG(_string);
		m_GradeGroup.SetActive(false);
	}

	public void ChangePosition(uint _string)
	{
		m_PositionButton.Text = BCommonStringTBL.GetStringG(_string);
		m_PositionGroup.SetActive(false);
	}

	/// <summary>
	/// Toggles the roster dropdown and closes the other two, so at most one dropdown is open
	/// afterwards.
	/// </summary>
	public void OnRosterButton()
	{
		if(m_RosterGroup.gameObject.activeSelf == true)
		{
			m_RosterGroup.SetActive(false);
		}
		else
		{
			m_RosterGroup.SetActive(true);
		}
		
		if(m_GradeGroup.gameObject.activeSelf == true)
		{
			m_GradeGroup.SetActive(false);
		}
		
		if(m_PositionGroup.gameObject.activeSelf == true)
		{
			m_PositionGroup.SetActive(false);
		}
	}
	
	/// <summary>
	/// Toggles the grade dropdown and closes the others. In the team management scene, the training
	/// and rank-up entries are shown only while the matching sub-scene is current; in other scenes
	/// their visibility is left as is.
	/// </summary>
	public void OnGradeButton()
	{
		if(m_GradeGroup.gameObject.activeSelf == true)
		{
			m_GradeGroup.SetActive(false);
		}
		else
		{
			m_GradeGroup.SetActive(true);
		}

		if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
		{

			UIButton trainingBTN = m_GradeGroup.transform.FindChild("TraingButton").GetComponent<UIButton>();

			TeamManagementSceneManager tManager = (TeamManagementSceneManager)(GlobalData.GetGameManager());
			// If the game manager is null, both entries are hidden.
			if(tManager != null && tManager.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_TRAINING)
			{
				trainingBTN.gameObject.SetActive(true);
			}
			else
			{
				trainingBTN.gameObject.SetActive(false);
			}

			UIButton rankupBTN = m_GradeGroup.transform.FindChild("RankupButton").GetComponent<UIButton>();

			if(tManager != null && tManager.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_RANKUP)
			{
				rankupBTN.gameObject.SetActive(true);
			}
			else
			{
				rankupBTN.gameObject.SetActive(false);
			}
		}

		if(m_RosterGroup.gameObject.activeSelf == true)
		{
			m_RosterGroup.SetActive(false);
		}
		
		if(m_PositionGroup.gameObject.activeSelf == true)
		{
			m_PositionGroup.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same pattern for the position dropdown: toggle it, then close the grade and roster groups.
	/// </summary>
	public void OnPositionButton()
	{
		if(m_PositionGroup.gameObject.activeSelf == true)
		{
			m_PositionGroup.SetActive(false);
		}
		else
		{
			m_PositionGroup.SetActive(true);
		}
		
		if(m_GradeGroup.gameObject.activeSelf == true)
		{
			m_GradeGroup.SetActive(false);
		}
		
		if(m_RosterGroup.gameObject.activeSelf == true)
		{
			m_RosterGroup.SetActive(false);
		}
	}
}
