/*
 * Drives the base-running buttons of the hit scene: base buttons, return-to-base buttons and
 * all-run/all-back buttons, all found in the scene by object name. Initialize must run before any
 * other method, because it fills the button fields and hooks the click handlers that forward to
 * HDLSceneManager's hit scene. The Show methods switch groups on and enable base buttons by scene
 * phase and by which runners the base runner manager reports. Each change ends with IsallEnable,
 * which shows the background group only when every checked button is enabled.
 */
using UnityEngine;

public class HDLBaseButtonUI
{
	private GameObject			m_ReturnButtonGroup;
	private GameObject			m_BaseButtonGroup;
	private GameObject			m_AllBackButton;
	private GameObject			m_AllRunButton;
	private GameObject			m_AllRunBtnGroup;
	private GameObject			BGGroup;
	/// <summary>
	/// Sized four, but Initialize fills only indices 0 to 2; EnableReturnBaseButton and
	/// OnClickAllRunnerButton skip null entries, and IsallEnable stops before index 3.
	/// </summary>
	private UIButton[]			m_ReturnBaseButton = new UIButton[4]; 
	/// <summary>
	/// Indices 0 to 3 are the 1B, 2B, 3B and home buttons, each needing a SomeTimeToggle component
	/// that OnExit and ShowBatterReadyUI call.
	/// </summary>
	private UIButton[]			m_BaseButton = new UIButton[4];
	
	public void Initialize()
	{
		m_ReturnButtonGroup = GameObject.Find("RunGroup");
		m_ReturnBaseButton[0] = GameObject.Find("Return1BButton").GetComponent<UIButton>();
		m_ReturnBaseButton[1] = GameObject.Find("Return2BButton").GetComponent<UIButton>();
		m_ReturnBaseButton[2] = GameObject.Find("Return3BButton").GetComponent<UIButton>();
		
		m_ReturnBaseButton[0].onClickEx = this.OnClickReturnBaseButton;
		m_ReturnBaseButton[1].onClickEx = this.OnClickReturnBaseButton;
		m_ReturnBaseButton[2].onClickEx = this.OnClickReturnBaseButton;
		m_ReturnBaseButton[0].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_ReturnBaseButton[1].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_ReturnBaseButton[2].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		
		
		// Return buttons start disabled, with their group hidden, until a Show method turns them
		// on.
		for( int i=0; i<3; ++i ) 
		{
			m_ReturnBaseButton[i].isEnabled = false;
		}
		
		m_ReturnButtonGroup.SetActive(false);

		m_BaseButtonGroup = GameObject.Find("BaseButton");
		// BGGroup is a child of BaseButton; IsallEnable switches it.
		BGGroup = m_BaseButtonGroup.transform.FindChild("BGGroup").gameObject;
		m_BaseButton[0] = GameObject.Find("1BButton").GetComponent<UIButton>();
		m_BaseButton[1] = GameObject.Find("2BButton").GetComponent<UIButton>();
		m_BaseButton[2] = GameObject.Find("3BButton").GetComponent<UIButton>();
		m_BaseButton[3] = GameObject.Find("HBButton").GetComponent<UIButton>();

		// Each base button sends its own base role to the hit scene's OnBaseButton.
		m_BaseButton[0].onClickEx += this.OnClick1BaseButton;
		m_BaseButton[1].onClickEx += this.OnClick2BaseButton;
		m_BaseButton[2].onClickEx += this.OnClick3BaseButton;
		m_BaseButton[3].onClickEx += this.OnClick4BaseButton;
		m_BaseButton[0].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_BaseButton[1].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_BaseButton[2].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_BaseButton[3].DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_BaseButtonGroup.SetActive(false);

	
		m_AllRunBtnGroup = GameObject.Find("AllBtnGroup");
		m_AllBackButton = GameObject.Find("AllBackButton");
		m_AllRunButton = GameObject.Find("AllRunButton");
		m_AllBackButton.GetComponent<UIButton>().onClickEx += this.OnClickAllBackButton;
		m_AllRunButton.GetComponent<UIButton>().onClickEx += this.OnClickAllRunnerButton;
		m_AllBackButton.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_AllRunButton.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_AllRunBtnGroup.SetActive(false);
	}

	
	public void OnEnter()
	{
		
	}
	
	public void OnExit()
	{
		// Resets each base button's SomeTimeToggle, disables the return buttons and hides all
		// three groups.
		for (int i = 0; i < m_BaseButton.Length; i++)
		{
			m_BaseButton[i].GetComponent<SomeTimeToggle>().Exit();
		}
		for (int i = 0; i < 3; ++i) 
		{
			m_ReturnBaseButton[i].isEnabled = false;
		}
		
		m_BaseButtonGroup.SetActive(false);
		m_AllRunBtnGroup.SetActive(false);
		m_ReturnButtonGroup.SetActive(false);
	}

	/** 주루 조작. 
	*/
	// 대기 모드 
	public void ShowRelayUI()
	{
		// Enables all four base buttons regardless of runners.
		m_BaseButtonGroup.SetActive(true);
		SetBaseButton();
		//관련 UI셋
	}
	// 배터 준비 모드
	public void ShowBatterReadyUI()
	{
		// Toggles are reset before SetStealToggle re-enables buttons by runner; the return buttons
		// are shown but disabled.
		for (int i = 0; i < m_BaseButton.Length; i++)
		{
			m_BaseButton[i].GetComponent<SomeTimeToggle>().Exit();
		}

		m_ReturnButtonGroup.SetActive(true);
		m_BaseButtonGroup.SetActive(true);
		m_AllRunBtnGroup.SetActive(false);
		SetStealToggle();
		EnableReturnBaseButton(false);
		//관련 UI셋
	} 
	// 히트 모드
	public void ShowBatterHitUI()
	{
		// Every group is shown and all base and return buttons are enabled, so IsallEnable can
		// show BGGroup.
		m_BaseButtonGroup.SetActive(true);
		m_ReturnButtonGroup.SetActive(true);
		m_AllRunBtnGroup.SetActive(true);
		SetBaseButton();
		EnableReturnBaseButton(true);
		//관련 UI셋
	}
	// 던질시기 
	public void ShowThrowTimingUI()
	{
		// The three throw phases share one setup, with base buttons enabled for occupied bases by
		// SetDefenderStealToggle.
		m_BaseButtonGroup.SetActive(true);
		SetDefenderStealToggle();
	}
	// 던지기 
	public void ShowThrowUI()
	{
		m_BaseButtonGroup.SetActive(true);
		SetDefenderStealToggle();
	}
	// 던진 후
	public void ShowThrowEndUI()
	{
		m_BaseButtonGroup.SetActive(true);
		SetDefenderStealToggle();
	}

	/** 버튼 콜백.
	*/
	public void OnClickAllRunnerButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnAllNextBaseRunButton();

		// After all runners advance, a return button is enabled only where the matching base
		// button is enabled; the null index 3 is skipped.
		for( int i=0; i<m_ReturnBaseButton.Length; ++i )
		{
			if( m_ReturnBaseButton[i] != null )
			{
				if( m_BaseButton[i].isEnabled == true )
				{
					m_ReturnBaseButton[i].isEnabled = true;
				}
			}
		}
		IsallEnable();
	}
	
	private void OnClickAllBackButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnAllBackBaseRunButton();
	}
	/** Private
	*/
	private void SetBaseButton()
	{
		for( int i=0; i<4; ++i ) 
		{
			m_BaseButton[i].isEnabled = true;
		}
		IsallEnable();
	}
	
	private void SetDefenderStealToggle()
	{
		for( int i=0; i<4; ++i ) 
		{
		
		}

		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		AIPlayer player = null;
		// Each of 1B, 2B and 3B is enabled only when a runner holds that base; home is always
		// disabled here.
		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		m_BaseButton[0].isEnabled = player != null ? true : false;

		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
		m_BaseButton[1].isEnabled = player != null ? true : false;

		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		m_BaseButton[2].isEnabled = player != null ? true : false;

		m_BaseButton[3].isEnabled = false;

		IsallEnable();
	}

	private void SetStealToggle()
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		AIPlayer player = null;
		for( int i=0; i<4; ++i )
		{
			
		}
		// Each enabled button is the base after an occupied one: a runner on first enables 2B, on
		// second enables 3B, and on third enables home, while 1B stays disabled.
		m_BaseButton[0].isEnabled = false;
		
		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		m_BaseButton[1].isEnabled = player != null ? true : false;
		
		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
		m_BaseButton[2].isEnabled = player != null ? true : false;
		
		player = gm.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		m_BaseButton[3].isEnabled = player != null ? true : false;

		IsallEnable();
	}

	private void OnClick1BaseButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
	}
	
	public void OnClick2BaseButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
	}
	private void OnClick3BaseButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
	}
	
	private void OnClick4BaseButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		gm.m_HDLHitScene.OnBaseButton(AIBASE_PLAYER_ROLE.eABPR_HOME);
	}

	private void OnClickReturnBaseButton(GameObject go)
	{
		HDLSceneManager gm = (HDLSceneManager)GlobalData.GetGameManager();
		for( int i=0; i<m_ReturnBaseButton.Length; ++i )
		{
			// Matches the clicked object to a return button and passes its index, cast to
			// AIBASE_PLAYER_ROLE, to the hit scene.
			if( go == m_ReturnBaseButton[i].gameObject )
			{
				gm.m_HDLHitScene.OnReturnBaseButton((AIBASE_PLAYER_ROLE)i);
				return;
			}
		}
	}

	private void EnableReturnBaseButton(bool bEnable)
	{
		for( int i=0; i<m_ReturnBaseButton.Length; ++i )
		{
			if( m_ReturnBaseButton[i] != null )
			{
				m_ReturnBaseButton[i].isEnabled = bEnable;
			}
		}
		IsallEnable();
	}

	private void IsallEnable()
	{
		bool All = true;
		// Checks only the three filled return buttons (Length-1) and then all four base buttons,
		// so BGGroup shows only when all seven are enabled; after SetStealToggle, for example, 1B
		// is disabled and BGGroup hides.
		for (int i = 0; i < m_ReturnBaseButton.Length-1; i++)
		{
			if (m_ReturnBaseButton[i].isEnabled == false)
			{
				All = false;
				break;
			}
		}
		if (All == true)
		{
			for (int i = 0; i < m_BaseButton.Length; i++)
			{
				if (m_BaseButton[i].isEnabled == false)
				{
					All = false;
					break;
				}
			}
		}
		BGGroup.SetActive(All);
	}
}
