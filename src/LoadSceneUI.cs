/*
 * Fills a loading screen's widgets. Initialize looks up the textures and the tip label by
 * GameObject name and picks a background from the league state. SetLogo then assigns home and away
 * logos through the asset bundle manager. Initialize must run before SetLogo, because SetLogo
 * writes into the texture fields that Initialize sets.
 */
using UnityEngine;

class LoadSceneUI
{
    /// <summary>
    /// These fields stay null until Initialize finds them by scene object name.
    /// </summary>
    private UITexture TeamLogoHome;
    private UITexture TeamLogoAway;

    private UILabel m_TipText;

    private UITexture Allstar;

    public LoadSceneUI()
    {
    }

    public void Initialize()
    {
        // GameObject.Find returns only active objects, so each named widget must be active in the
        // scene when Initialize runs.
        TeamLogoHome = GameObject.Find("TeamLogoHome").GetComponent<UITexture>();
        TeamLogoAway = GameObject.Find("TeamLogoAway").GetComponent<UITexture>();

        Allstar = GameObject.Find("AllstarBg").GetComponent<UITexture>();

        m_TipText = GameObject.Find("TipText").GetComponent<UILabel>();
        m_TipText.text = BCommonStringTBL.GetTipString();

        GameObject vs = GameObject.Find("vs");
        // The home run derby state loads the HRD background and resets its scale to one, and any
        // other state loads the ASG background. Both branches hide the vs object.
        if (Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_HRDERBY)
        {
             Allstar.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/HRD16_256x256") as Texture;
            Allstar.transform.localScale = Vector3.one;

            vs.SetActive(false);

        }
        else
        {
             Allstar.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/ASG16_256x256") as Texture;

            vs.SetActive(false);
        }
    }

    public void SetLogo(uint myTeamUID, uint CpuTeamUID)
    {

        // The tutorial check comes first: my team is shown as home, and home ground is not
        // checked.
        if (Singlton<TutoManager>.I.GetActive())
        {
            TeamLogoHome.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
            TeamLogoAway.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
        }
        else if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            // bALHome decides which side gets the AL logo, and both team UIDs are ignored in this
            // branch.
            if (Singlton<AllStarManager>.I.bALHome)
            {
                TeamLogoHome.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_AL") as Texture;
                TeamLogoAway.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_NL") as Texture;
            }
            else
            {
                TeamLogoAway.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_AL") as Texture;
                TeamLogoHome.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/Logo_NL") as Texture;
            }
        }
        else
        {
            // Otherwise the sides follow home ground. For example, when IsMyHomeGround is false,
            // CpuTeamUID's icon goes to TeamLogoHome and myTeamUID's icon goes to TeamLogoAway.
            if (GlobalData.IsMyHomeGround())
            {
                TeamLogoHome.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
                TeamLogoAway.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
            }
            else
            {
                TeamLogoHome.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
                TeamLogoAway.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256)) as Texture;
            }
        }

    }

    public void SetLineUpBatterInfo(int team, int order, uint kind, uint grade, int year, string name, string position)
    {

    }
}
