/*
 * Bottom bar of the team management screen. Each tab button plays a click sound, stores its page
 * in the level manager's m_TeamManagementJumpPage and asks the parent to change scene, and Init
 * selects that stored tab again when the screen opens. SetType sets the explanation label, deck
 * image, home button and tab group for a sub-scene.
 */
using UnityEngine;

public class TeamMgr_BottomPanel : MonoBehaviour
{
	public TeamManagementSceneUI	m_Parent;
	public BottomBtnGroup			BtnGroup;
	public GameObject m_HomeBtn;
	public GameObject m_TeamDeckImage;
	public UILabel	m_Explain;
	public void Init(TeamManagementSceneUI parent)
	{
		m_Parent = parent;

        // The home button's look depends on whether the previous scene was the main menu.
        Utility.ChangeHomeBtn(m_HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

		// The stored page enum is cast to int as the tab index, so enum order and button order
		// must agree.
		BtnGroup.SetSetlect((int)GlobalData.GetLevelManager().m_TeamManagementJumpPage);
		m_TeamDeckImage.SetActive(false);
		m_Explain.gameObject.SetActive(false);
	}

	public void OnLineUpBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_POSITION;
		m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_POSITION, false);
	}
	public void OnMixBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRADE;
		m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_TRADE, false);
	}
	public void OnEnchantBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRAINING;
		m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_TRAINING, false);
	}
	public void OnEntryBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;
		m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_ROSTER, false);
	}
	public void OnUpgradeBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_RANKUP;
		m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_RANKUP, false);
	}

	public void OnHomeBtn()
	{
		m_Parent.OnHomeBtn();
	}


	public void SetString(string str)
	{
		m_Explain.text = str;
	}

	public void SetType(TEAMMGR_SUBSCENE eScene, bool bShow)
	{
		m_TeamDeckImage.SetActive(false);
		// The label shows only when bShow is false; the INVENTORY_ALL and MANAGER cases hide it in
		// any case.
		m_Explain.gameObject.SetActive(!bShow);

		switch(eScene)
		{
		case TEAMMGR_SUBSCENE.TRAINING_MAT:
			m_Explain.text = BCommonStringTBL.GetStringG(1017046);
			break;
		case TEAMMGR_SUBSCENE.INVENTORY_ALL:
			m_Explain.gameObject.SetActive(false);
			break;
		case TEAMMGR_SUBSCENE.TRADE:
			m_Explain.text = BCommonStringTBL.GetStringG(1017032);
			break;

		case TEAMMGR_SUBSCENE.RANKUP:
			m_Explain.text = BCommonStringTBL.GetStringG(1017026);
			break;

		// The deck image replaces the text, which is emptied.
		case TEAMMGR_SUBSCENE.TEAM_DECK:
			m_TeamDeckImage.SetActive(true);
			m_Explain.text = string.Empty;
			break;
		case TEAMMGR_SUBSCENE.MANAGER:
			m_Explain.gameObject.SetActive(false);
			break;
		case TEAMMGR_SUBSCENE.COACH:
			m_Explain.text = BCommonStringTBL.GetStringG(7000908);
			break;

		}

		// Outside INVENTORY_ALL the tabs are hidden and the home button gets its non-main-menu
		// look; INVENTORY_ALL restores both.
		if(eScene != TEAMMGR_SUBSCENE.INVENTORY_ALL)
		{
			Utility.ChangeHomeBtn(m_HomeBtn, false);

			BtnGroup.gameObject.SetActive(false);
		}
		else
		{
			Utility.ChangeHomeBtn(m_HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
			BtnGroup.gameObject.SetActive(true);
		}
	}


}
