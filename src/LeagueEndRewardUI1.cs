/*
 * Builds the season reward popup. Initialize calls AttachUI, which instantiates the prefab from
 * Resources under the scene's Anchor object and fills its title, subtitle, description and close
 * label from the common string table. AttachUI also wires both close buttons to hide the group.
 * Each call creates a new instance, and m_Group keeps only the latest one.
 */
using UnityEngine;
using System;

public class LeagueEndRewardUI1{

    GameObject m_Group;

	// Use this for initialization
	void Start () {
        Initialize();
	}

    public void Initialize()
    {
        AttachUI();
    }

    void AttachUI()
    {
        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_Group = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/SeasonRewardPopupType1")) as GameObject;
        m_Group.transform.parent = GameObject.Find("Anchor").transform;
        // Assigning transform.parent keeps the world transform, which can change the local scale,
        // so it is reset to one to keep the prefab's size.
        m_Group.transform.localScale = Vector3.one;

        m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = stringTBL.GetString(1009118);
        m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text = stringTBL.GetString(1009119);
        m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = stringTBL.GetString(1009100);

        UIButton close = m_Group.transform.FindChild("CloseButton").GetComponent<UIButton>();
        close.Text = stringTBL.GetString(220340);
        close.onClickEx = OnCloseButton;

        m_Group.transform.FindChild("CloseButton2").GetComponent<UIButton>().onClickEx = OnCloseButton;
    }

    void OnCloseButton(GameObject go)
    {
        m_Group.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
