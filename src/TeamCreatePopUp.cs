/*
 * Popup showing a team's logo and name; confirming shows the loading UI and requests either
 * account or team creation.
 */
using UnityEngine;

public class TeamCreatePopUp : Mono_UI {

	public UITexture m_Logo;
	public UILabel Name;

	private int nCountry = 1;

	void Start () {
	
	}

	public override void Init ()
	{

	}

	public void Awake()
	{
		// Hidden until ShowPopUp activates it; IsShow reports this state.
		this.gameObject.SetActive( false );
	}

	public void ShowPopUp( string name, string logo, int _Country)
	{
		this.gameObject.SetActive( true );
		Texture img = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/"+ logo, false) as Texture;
		m_Logo.mainTexture = img;
		Name.text = name;
		nCountry = _Country;
	}

	public bool IsShow()
	{
		return this.gameObject.activeSelf;
	}

	public void OnOk() {

		GameUI.ActiveLoadingUI(true, string.Empty);

		// Account creation sends the country saved by the last ShowPopUp; team creation takes
		// none.
		if(!GlobalData.g_bTeamCreate )
			((TeamCreateSceneManager)GlobalData.GetGameManager()).REQ_GAMEACCOUNT_CREATE( nCountry);
		else
			((TeamCreateSceneManager)GlobalData.GetGameManager()).REQ_TEAM_CREATE();
	}

}
