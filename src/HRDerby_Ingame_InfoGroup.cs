/*
 * Switches the in-game info area between intro, final intro, result and rematch panels. OnEnter
 * activates the group and CommonPanel, shows the requested panel and hides the other three. The
 * rematch popup also hides CommonPanel.
 */
using UnityEngine;

public class HRDerby_Ingame_InfoGroup : MonoBehaviour {


	public GameObject CommonPanel;
	public HRDerby_Ingame_IntroPanel IntroPanel;
	public HRDerby_Ingame_Intro_FinalPanel Intro_FinalPanel;
	public HRDerby_Ingame_ResultPanel ResultPanel;
	public HRDerby_Ingame_RematchPanel RematchPanel;

	
	public void Start()
	{
		// Each panel's Start is called directly so its one-time Initialize runs here, even for
		// panels that are inactive. Unity does not run Start on inactive objects, and the m_bInit
		// guard makes a later Unity-driven Start do nothing.
		Initialize();
	}

	void Initialize()
	{
		IntroPanel.Start();
		Intro_FinalPanel.Start();
		ResultPanel.Start();
		RematchPanel.Start();
	}

	public void OnEnter(HRDerby_InfoUIType type)
	{
		gameObject.SetActive(true);
		CommonPanel.SetActive(true);
		switch (type)
		{
		case HRDerby_InfoUIType.Intro:
			IntroPanel.OnEnter();
			Intro_FinalPanel.OnExit();
			ResultPanel.OnExit();
			RematchPanel.OnExit();
			break;
		case HRDerby_InfoUIType.Intro_Final:
			Intro_FinalPanel.OnEnter();
			IntroPanel.OnExit();
			ResultPanel.OnExit();
			RematchPanel.OnExit();
			break;
		case HRDerby_InfoUIType.Result:
			ResultPanel.OnEnter();
			Intro_FinalPanel.OnExit();
			IntroPanel.OnExit();
			RematchPanel.OnExit();
			break;
		case HRDerby_InfoUIType.RematchPopup:
			// The rematch view is the only case that hides the common panel. The other cases leave
			// it shown from above.
			CommonPanel.SetActive(false);
			RematchPanel.OnEnter();
			ResultPanel.OnExit();
			Intro_FinalPanel.OnExit();
			IntroPanel.OnExit();
			break;
		}
	}

	public void OnExit()
	{
		gameObject.SetActive(false);
	}
}
