/*
 * Sets up the league intro panel once, in Awake. The kind of the next league is looked up from one
 * more than the number of leagues played. For an All-Star league it swaps in the All-Star text,
 * hides the season background and loads one of two textures, chosen by whether the league is in
 * the home-run-derby state. For any other kind it hides the All-Star background. The two buttons
 * push the next or the previous scene.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


public class LeagueIntroSceneUI : MonoBehaviour
{    
	public UILabel	Desc;
	public UILabel	Desc2;

	public GameObject	AllStarBg;
	public UISprite		SeaSonBg2;

    void Awake()
    {
        // Adding one selects the upcoming league: after 3 completed leagues, row 4 of the league
        // start table decides the type.
        LEAGUE_START_TYPE type = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount() + 1);
        if(type == LEAGUE_START_TYPE.ALLSTAR)
        {
            Desc.text = BCommonStringTBL.GetStringG(1181305);
            Desc2.text = BCommonStringTBL.GetStringG(1181317);
            SeaSonBg2.gameObject.SetActive(false);

			if(Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_HRDERBY)
			{
				AllStarBg.GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/HRD16_256x256", false) as Texture;
			}
			else
			{
				AllStarBg.GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ASG16_256x256", false) as Texture;
				// Only the non-derby texture resets the scale to one, so the derby texture keeps
				// the scale set in the scene.
				AllStarBg.transform.localScale = Vector3.one;
			}
        }
		else
		{
	        AllStarBg.SetActive(false);
		}
    }

    public void OnNextButton()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueSettingScene, false);
    }

    public void OnPrevButton()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
    }
}
