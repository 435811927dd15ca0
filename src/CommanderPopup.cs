/*
 * Drives the staff contract popup, whose look depends on a COMMANDERPOPUPSTATE: the two recharter
 * states, appointment, successful recharter and dismissal. Initialize resets the stored costs,
 * activates the popup, keeps the state and card and then calls SettingUI. SettingUI looks the
 * staff up in BStaffTBL, shows the matching group and fills labels from the common string table.
 * In TRY_RECHARTER the star and gold costs are read from BStaffCardTBL and shown;
 * OnclickTryRecharter reads them again, checks both currencies and sends the renewal request
 * through the team management scene. OnClickClose zeroes the costs and hides the popup.
 */
using UnityEngine;



public class CommanderPopup : MonoBehaviour
{
    public UILabel Title;
    public GameObject RecharterGroup;
    public GameObject AppointmentGroup;
    public GameObject DismissalGroup;
    public GameObject InfoOKButton;
    public GameObject RecharterButtonGroup;
    
    public UILabel CommonderInfo;
    public UILabel InfoLabel;

    public UILabel StartPriceLabel;

    public UILabel GoldPriceLabel;

    public UILabel AppointmentInfo;

    public UILabel DismissalInfo;
    
    private COMMANDERPOPUPSTATE mState;
    private StaffCard mStaff;
    /// <summary>
    /// Both costs hold 0 except after a TRY_RECHARTER setup or a renewal attempt; Initialize and
    /// OnClickClose reset them.
    /// </summary>
    private uint GoldCost = 0;
    private uint StarCost = 0;

    /// <summary>
    /// Initializes the staff.
    /// </summary>
    /// <param name="ninputState">State.</param>
    /// <param name="nInputCard">N input card.</param>
    public void Initialize(COMMANDERPOPUPSTATE ninputState, StaffCard nInputCard)
    {
        // With no card the error is logged and the popup is hidden, leaving mState and mStaff as
        // they were.
        if(nInputCard == null)
        {
            Debug.LogError("NONE COMMANDER");
            OnClickClose();
            return;
        }
        GoldCost = 0;
        StarCost = 0;
        if (gameObject.activeSelf == false)
            gameObject.SetActive(true);
        mState = ninputState;
        mStaff = nInputCard;
        SettingUI();
	}
    /// <summary>
    /// Setting UI to Information.
    /// </summary>
    void SettingUI()
    {
        BStaffTBL playerTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        // staffInfo supplies the name string for every state's message.
        BStaff staffInfo = playerTable.TryGetValue(mStaff.GetStaffID());

        #region Set State
        // Both recharter states share RecharterGroup; the state's integer value is passed to each
        // UIPosition so the count sprite and both labels can take a per-state layout.
        if (mState == COMMANDERPOPUPSTATE.NOTICE_RECHARTER || mState == COMMANDERPOPUPSTATE.TRY_RECHARTER)
        {
            RecharterGroup.SetActive(true);
            AppointmentGroup.SetActive(false);
            DismissalGroup.SetActive(false);
            GameObject RecharterCountSprite = RecharterGroup.transform.Find("RecharterCountSprite").gameObject;
            RecharterCountSprite.GetComponent<UIPosition>().SetChangePosition((int)mState);
            CommonderInfo.GetComponent<UIPosition>().SetChangePosition((int)mState);
            InfoLabel.GetComponent<UIPosition>().SetChangePosition((int)mState);
            // Only the TRY state shows the prices and the button group; NOTICE hides the button
            // group, and the price labels keep whatever visibility they had.
            if (mState == COMMANDERPOPUPSTATE.TRY_RECHARTER)
            {
                if (StartPriceLabel.gameObject.activeSelf == false)
                    StartPriceLabel.gameObject.SetActive(true);
                if (GoldPriceLabel.gameObject.activeSelf == false)
                    GoldPriceLabel.gameObject.SetActive(true);
                if (RecharterButtonGroup.gameObject.activeSelf == false)
                    RecharterButtonGroup.gameObject.SetActive(true);
            }
            else if(RecharterButtonGroup.gameObject.activeSelf == true)
                RecharterButtonGroup.gameObject.SetActive(false);
        }
        else
        {
            // Non-recharter states hide both price labels and RecharterGroup and always show
            // InfoOKButton.
            if (StartPriceLabel.gameObject.activeSelf == true)
                StartPriceLabel.gameObject.SetActive(false);
            if (GoldPriceLabel.gameObject.activeSelf == true)
                GoldPriceLabel.gameObject.SetActive(false);
            // Successful recharter reuses the appointment group; a state matching none of the
            // listed ones leaves both groups as they were.
            if (mState == COMMANDERPOPUPSTATE.APPOINTMENT || mState == COMMANDERPOPUPSTATE.SUCCESS_RECHARTER)
            {
                AppointmentGroup.SetActive(true);
                DismissalGroup.SetActive(false);
            }
            else if (mState == COMMANDERPOPUPSTATE.DISMISSAL)
            {
                DismissalGroup.SetActive(true);
                AppointmentGroup.SetActive(false);
            }
            RecharterGroup.SetActive(false);
            InfoOKButton.SetActive(true);
        }
        #endregion
        
        // The numeric arguments are string table ids resolved by BCommonStringTBL.GetStringG; the
        // staff name is itself a string id from staffInfo.
        switch (mState)
        {
            case COMMANDERPOPUPSTATE.NOTICE_RECHARTER:
                InfoOKButton.SetActive(true);
                CommonderInfo.text = string.Format(BCommonStringTBL.GetStringG(7000793), BCommonStringTBL.GetStringG(staffInfo.m_NameString));
                InfoLabel.text = BCommonStringTBL.GetStringG(7000794);
                Title.text = BCommonStringTBL.GetStringG(7000850);
                break;
            case COMMANDERPOPUPSTATE.TRY_RECHARTER:
                // In TRY_RECHARTER the OK button is hidden while RecharterButtonGroup, activated
                // above, is shown.
                InfoOKButton.SetActive(false);
                CommonderInfo.text = string.Format(BCommonStringTBL.GetStringG(7000797), BCommonStringTBL.GetStringG(staffInfo.m_NameString));
                InfoLabel.text = string.Format(BCommonStringTBL.GetStringG(7000798), BStaffCardTBL.GetCountOfGames(mStaff.GetCardID()));
                Title.text = BCommonStringTBL.GetStringG(7000851);
                // Costs are stored here as well as shown; the uint values are cast to int for
                // display and for the currency checks.
                StarCost = BStaffCardTBL.GetCostStar(mStaff.GetCardID());
                GoldCost = BStaffCardTBL.GetCostGold(mStaff.GetCardID());
                StartPriceLabel.text = Utility.GetCostString((int)StarCost);
                GoldPriceLabel.text = Utility.GetCostString((int)GoldCost);
                break;
            case COMMANDERPOPUPSTATE.APPOINTMENT:
                // While a league match is playing, an extra line from another string id is
                // appended to the appointment text.
                if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
                {
                    AppointmentInfo.text = string.Format(BCommonStringTBL.GetStringG(7000791), BCommonStringTBL.GetStringG(staffInfo.m_NameString)) + "\n" + BCommonStringTBL.GetStringG(7001488);
                }
                else
                {
                    AppointmentInfo.text = string.Format(BCommonStringTBL.GetStringG(7000791), BCommonStringTBL.GetStringG(staffInfo.m_NameString));
                }
                Title.text = BCommonStringTBL.GetStringG(7000783);
                break;
            case COMMANDERPOPUPSTATE.SUCCESS_RECHARTER:
                AppointmentInfo.text = string.Format(BCommonStringTBL.GetStringG(7000799), BCommonStringTBL.GetStringG(staffInfo.m_NameString));
                Title.text = BCommonStringTBL.GetStringG(7000851);
                break;
            case COMMANDERPOPUPSTATE.DISMISSAL:
                DismissalInfo.text = string.Format(BCommonStringTBL.GetStringG(7001475), BCommonStringTBL.GetStringG(staffInfo.m_NameString));
                Title.text = BCommonStringTBL.GetStringG(7001473);
                break;
            default:
                break;
        }
    }
    public void OnClickClose()
    {
        GoldCost = 0;
        StarCost = 0;
        gameObject.SetActive(false);
    }
    public void OnclickTryRecharter()
    {
        // Costs are read again from the card table, so the request uses table amounts even after
        // OnClickClose has zeroed the fields.
        StarCost = BStaffCardTBL.GetCostStar(mStaff.GetCardID());
        GoldCost = BStaffCardTBL.GetCostGold(mStaff.GetCardID());
        // If either the star (cash) check or the gold check fails, the method returns without
        // sending anything; star is checked first.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash((int)StarCost) == false) //- 성급이 부족할
            return;
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold((int)GoldCost) == false) //- 골드가 부족할
            return;

        // The request is only sent from TeamManagementScene, where the game manager is cast to
        // TeamManagementSceneManager; in any other scene the click does nothing after the checks.
        if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
        {
            TeamManagementSceneManager scene = (TeamManagementSceneManager)GlobalData.GetGameManager();
            scene.R_TEAM_COACHCARD_REUP((int)mStaff.GetUniqueID(), mStaff.GetRealTryCount(), (int)GoldCost, (int)StarCost);
        }
    }
}
