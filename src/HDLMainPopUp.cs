/*
 * Pause menu popup for the HDL match scene. OnEnter shows it, sets the scene manager's m_pause
 * flag and stops background music. OnClose clears the flag and hides it, while OnOption and
 * OnPlayerChange hide it and ask the main UI for another popup. OnAIPlay decides whether the match
 * can be handed to the AI. For a league match that is not in broadcast mode it checks owned
 * tickets against the ticket table and asks for confirmation, and the confirm callback GoAIPlay
 * sends the request. OnMainScene likewise confirms before GoMainMenu shows the loading screen and
 * leaves.
 */
using UnityEngine;

public class HDLMainPopUp : MonoBehaviour
{
    void Awake()
    {
        GameObject goBtn = GameObject.Find("MainMenuClose_Btn");
        // GameObject.Find only finds active objects, so the close button must be active when Awake
        // runs. It is given the popup-cancel sound instead of the default click sound.
        goBtn.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
    }

    public void OnEnter()
    {
        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();

        gameObject.SetActive(true);

        // Pause stays set until OnClose clears it. OnOption, OnPlayerChange and OnAIPlay hide this
        // popup without clearing it.
        main.m_pause = true;


        CommonSoundManager.StopBGM();
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void OnAIPlay()
    {
        // League mode is the only mode that gates AI play. Every other mode goes straight to the
        // scene manager's GoAIPlay and closes the popup.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (LeagueManager.LeagueInfo.GetMatchInfo().IsBroadcastMode())
            {
                HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
                main.GoAIPlay();
                OnExit();
            }
            else
            {
                uint itemUID = 0;
                // Counts owned items in the league-ticket effect category. The required count
                // comes from the ticket table row keyed by the current game mode.
                int nCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_TICKET, out itemUID);
                // With too few tickets only an OK notice appears and the popup stays open, for
                // example a UseCount of 1 against 0 tickets.
                if (nCount < BTicketTBL.GetData((int)GlobalData.g_eGameMode).UseCount)
                {
                    GamePopupUI.OpenPopup_Ok(
                    new CPopupInfo_Ok(
                    BCommonStringTBL.GetStringG(220567),
                    BCommonStringTBL.GetStringG(1181318),
                    false,
                    null,
                    null,
                    string.Empty));
                }
                else
                {
                    // Enough tickets gives a confirmation whose OK runs GoAIPlay(GameObject).
                    // Cancel leaves this popup open.
                    GamePopupUI.OpenPopup_OkCancel(
                    new CPopupInfo_OkCancel(
                        BCommonStringTBL.GetStringG(220567),
                        BCommonStringTBL.GetStringG(1181319),
                        false,
                        new UIEventListener.VoidDelegate(GoAIPlay),
                        null,
                        null,
                        null,
                        null,
                        false,
                        false,
                        string.Empty));
                }
            }
        }
        else
        {
            HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
            main.GoAIPlay();
            OnExit();
        }
    }
    public void GoAIPlay(GameObject go)
    {
        // While the tutorial is active no request is sent, but the popup still closes.
        if (!Singlton<TutoManager>.I.GetActive())
        {
            HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
            main.REQ_GO_AIPLAY();
        }
        OnExit();
    }

    public void OnOption()
    {
        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
        OnExit();
        main.m_MainUI.ShowPopUp(HDL_POPUP.OPTION);
    }

    void OnMainScene(GameObject go)
    {
        // Declining leaves the pause menu as it was. Confirming runs GoMainMenu.
        GamePopupUI.OpenPopup_OkCancel(
        new CPopupInfo_OkCancel(
        BCommonStringTBL.GetStringG(220567),
        BCommonStringTBL.GetStringG(220911),
        false,
        new UIEventListener.VoidDelegate(GoMainMenu),
        null,
        null,
        null,
        null,
        false,
        false));

    }

    public void GoMainMenu(GameObject go)
    {
        // The loading UI is shown before the scene manager starts the switch back to the main
        // menu.
        GameUI.ActiveLoadingUI(true, string.Empty);
        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
        main.GoMainmenu();
    }

    public void OnPlayerChange()
    {
        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
        OnExit();
        LEAGUE_START_TYPE eType = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());


        main.m_MainUI.ShowPopUp(HDL_POPUP.CHANGEPLAYER);
    }

    public void OnClose()
    {
        HDLSceneManager main = (HDLSceneManager)GlobalData.GetGameManager();
        // Resuming the scene here is the only place the pause set in OnEnter is undone.
        main.m_pause = false;
        OnExit();
    }
}
