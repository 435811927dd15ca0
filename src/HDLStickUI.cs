using UnityEngine;

/// <summary>
/// The two on-screen sticks of the match scene. The left stick aims (the contact box when batting,
/// the pitch when pitching) and its thumb follows the touch; the right stick is the action button,
/// showing what it does in the current phase: swing, throw or skip. With auto contact the batter
/// does not aim, so the left stick stays hidden while batting. The home run derby has no left stick.
/// </summary>
public class HDLStickUI
{
	private const float cfThumbRadius = 60.0f;

	private GameObject	m_LStick;
	private GameObject	m_LStickThumb;
	private GameObject	m_RStick;
	private GameObject	m_RStickSwing;
	private GameObject	m_RStickThrow;
	private GameObject	m_RStickSkip;
	private UILabel		m_RStickLabel;

	private bool		m_bHomeRunDerby	= false;
	private bool		m_bAutoContact	= false;
	private bool		m_bPitchAim		= false;
	private bool		m_bPress		= false;
	private bool		m_bOnStick		= false;
	private Vector3		m_v3PressPos	= Vector3.zero;

	public void Initialize(bool bHomeRunDerby)
	{
		m_bHomeRunDerby = bHomeRunDerby;

		m_LStick		= GameObject.Find("LStick");
		m_LStickThumb	= m_LStick.transform.FindChild("Thumb").gameObject;

		m_RStick		= GameObject.Find("RStick");
		m_RStickSwing	= m_RStick.transform.FindChild("Swing").gameObject;
		m_RStickThrow	= m_RStick.transform.FindChild("Throw").gameObject;
		m_RStickSkip	= m_RStick.transform.FindChild("Skip").gameObject;
		m_RStickLabel	= m_RStick.transform.FindChild("Label").GetComponent<UILabel>();

		OnExit();
	}

	public void SetAutnContact(bool bAuto)
	{
		m_bAutoContact = bAuto;
	}

	public void Update()
	{
		if (m_LStick.activeSelf == false)
			return;

		if (Input.GetMouseButton(0))
		{
			if (m_bPress == false)
			{
				m_bPress = true;
				m_v3PressPos = Input.mousePosition;
				// Only a touch that begins on the stick (within the thumb's reach of where the UI camera shows it)
				// moves the thumb; one elsewhere, as on the right stick, leaves the aim alone.
				m_bOnStick = Vector2.Distance(m_v3PressPos, GameObject.Find("Camera").GetComponent<Camera>().WorldToScreenPoint(m_LStick.transform.position)) <= cfThumbRadius;
			}
			Vector3 v3Move = Input.mousePosition - m_v3PressPos;
			if (v3Move.magnitude > cfThumbRadius)
				v3Move = v3Move.normalized * cfThumbRadius;
			if (m_bOnStick)
				m_LStickThumb.transform.localPosition = v3Move;
		}
		else
		{
			m_bPress = false;
		}
		Aim();
	}

	/// <summary>
	/// The pitch's target when pitching, else the contact box (shown with auto contact off): the strike
	/// zone's centre, moved by the thumb up to half the zone's size. As the derby's stick, the thumb
	/// stays where the touch left it until a new touch on it or the stick hides (then it aims at the centre).
	/// </summary>
	private void Aim()
	{
		HDLSceneManager sceneMgr = GlobalData.GetGameManager() as HDLSceneManager;
		if (sceneMgr == null)
			return;

		GameConfigReader config = GlobalData.GetLevelManager().m_GameConfig;
		float fHalfX = config.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		float fHalfY = config.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * 0.5f;
		Vector3 v3Thumb = m_LStickThumb.transform.localPosition / cfThumbRadius;
		Vector3 v3Aim = new Vector3(v3Thumb.x * fHalfX, config.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT) + fHalfY + v3Thumb.y * fHalfY, 0.0f);
		if (m_bPitchAim)
			sceneMgr.m_HDLHitScene.m_SceneUI.m_PitchIndicatorPos = v3Aim;
		else
			sceneMgr.m_HDLHitScene.m_SceneUI.SetHitIndicatorPosition(v3Aim);
	}

	public void CancelStick()
	{
		m_bPress = false;
		m_LStickThumb.transform.localPosition = Vector3.zero;
	}

	public void ShowBatterReadyUI()
	{
		m_bPitchAim = false;
		ShowLStick(m_bAutoContact == false);
		ShowRStick(m_RStickSwing);
	}

	public void ShowSwingUI()
	{
		ShowLStick(m_bAutoContact == false);
		ShowRStick(m_RStickSwing);
	}

	public void ShowPitcherReadyUI()
	{
		m_bPitchAim = true;
		ShowLStick(true);
		Aim();
		ShowRStick(m_RStickThrow);
	}

	public void ShowThrowTimingUI()
	{
		ShowRStick(m_RStickThrow);
	}

	public void ShowControlWaitUI()
	{
		ShowRStick(m_RStickThrow);
	}

	public void ShowSkipUI()
	{
		ShowRStick(m_RStickSkip);
	}

	public void SetRStickText(int stringID)
	{
		m_RStickLabel.text = BCommonStringTBL.GetStringG((uint)stringID);
	}

	public void LStickHide()
	{
		CancelStick();
		m_LStick.SetActive(false);
	}

	public void RStickHide()
	{
		m_RStick.SetActive(false);
	}

	public void OnExit()
	{
		LStickHide();
		RStickHide();
	}

	private void ShowLStick(bool bShow)
	{
		if (bShow == false || m_bHomeRunDerby)
		{
			LStickHide();
			return;
		}
		m_LStick.SetActive(true);
	}

	private void ShowRStick(GameObject mode)
	{
		m_RStick.SetActive(true);
		m_RStickSwing.SetActive(mode == m_RStickSwing);
		m_RStickThrow.SetActive(mode == m_RStickThrow);
		m_RStickSkip.SetActive(mode == m_RStickSkip);
		m_RStickLabel.text = string.Empty;
	}
}
