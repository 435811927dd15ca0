/*
 * Builds a season reward popup from a prefab, attaches it under the scene object named "Anchor",
 * fills its three labels and close-button text from the common string table, and wires both close
 * buttons to hide it. Initialize does all of the setup through AttachUI, and m_Group holds the
 * popup instance that the close handler hides.
 */
using UnityEngine;

public class LeagueEndRewardUI2 {
    GameObject m_Group;

    private void Start() {
        Initialize();
    }
    public void Initialize() {
        AttachUI();
    }
    private void AttachUI() {
        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_Group = Object.Instantiate(Resources.Load("UI/MLB/SeasonRewardPopupType1")) as GameObject;
        // Reparenting keeps the world scale, so the local scale is reset to one on the next line
        // to match the anchor's space.
        m_Group.transform.parent = GameObject.Find("Anchor").transform;
        m_Group.transform.localScale = Vector3.one;

        m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = stringTBL.GetString(1009118);
        m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text = stringTBL.GetString(1009119);
        m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = stringTBL.GetString(1009100);

        UIButton button = m_Group.transform.FindChild("CloseButton").GetComponent<UIButton>();
        button.Text = stringTBL.GetString(220340);
        // Both close buttons share one handler, which only deactivates the popup, so the instance
        // stays under the anchor.
        button.onClickEx = OnCloseButton;

        m_Group.transform.FindChild("CloseButton2").GetComponent<UIButton>().onClickEx = OnCloseButton;
    }

	void OnCloseButton(GameObject go)
	{
        m_Group.SetActive(false);
	}

    private void Update() {
    }
}
