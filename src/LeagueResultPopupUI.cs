/*
 * Builds the season-end result popup. Initialize instantiates the SeasonEndresultPopup prefab from
 * Resources, parents it under the scene object named Anchor, fills its fixed labels from the
 * common string table and wires both close buttons to one handler. Closing only deactivates the
 * group, and each Initialize call instantiates a new copy.
 */
using UnityEngine;
public class LeagueResultPopupUI
{
    GameObject		m_Group;

	void Start()
	{
        Initialize();
	}
    public void Initialize( )
    {
		AttachUI();
	}
    private void AttachUI()
    {
        BCommonStringTBL CommonStringTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable ( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
        m_Group = GameObject.Instantiate(Resources.Load("UI/CYVERA/SeasonEndresultPopup")) as GameObject;
        // Setting parent keeps the world transform, so the local scale is reset afterwards to keep
        // the prefab's authored size under Anchor.
        m_Group.transform.parent		= GameObject.Find("Anchor").transform;
        m_Group.transform.localScale	= Vector3.one;
        m_Group.transform.FindChild("Title").GetComponent<UILabel>().text			= CommonStringTBL.GetString(1009112);
        m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text		= CommonStringTBL.GetString(1009113);
        m_Group.transform.FindChild("TeamRank").GetComponent<UILabel>().text		= CommonStringTBL.GetString(1009114);
        m_Group.transform.FindChild("TeamRecord").GetComponent<UILabel>().text		= CommonStringTBL.GetString(1009115);
        m_Group.transform.FindChild("TeamRecord_PCT").GetComponent<UILabel>().text	= CommonStringTBL.GetString(1009116);
        m_Group.transform.FindChild("TeamRecord_GB").GetComponent<UILabel>().text	= CommonStringTBL.GetString(1009117);
        m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text			= CommonStringTBL.GetString(1009100);
        m_Group.transform.FindChild("RewardTitle").GetComponent<UIButton>().Text	= CommonStringTBL.GetString(1009007);
        UIButton closeBtn = m_Group.transform.FindChild("CloseButton").GetComponent<UIButton>();
        closeBtn.Text = CommonStringTBL.GetString(220340);
        // The labelled CloseButton and the unlabelled CloseButton2 both route to OnCloseButton.
        closeBtn.onClickEx = OnCloseButton;
        m_Group.transform.FindChild("CloseButton2").GetComponent<UIButton>().onClickEx = OnCloseButton;
    }

    /// <summary>
    /// Hides the popup without destroying it; m_Group still references the instance.
    /// </summary>
    void OnCloseButton( GameObject go )
    {
        m_Group.SetActive( false );
    }
	void Update()
	{
	}
}
