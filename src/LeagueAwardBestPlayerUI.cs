/*
 * Shows one award card per defensive position for the league picked by the toggle, taking each
 * winner from SeasonAwardPlayer and marking winners from the player's own team. Awake builds the
 * slots from child objects named AwardPlayer0 to AwardPlayer9, puts a small player card under each
 * and hides the pitcher slot. OnEnter shows the panel with its title, and SelectLeague, called
 * directly or through OnChangeLeague, fills each slot through SetBestPlayer. Slot indices are the
 * integer values of BPLAYER_DEF_POSITION, so those values must match the child names.
 */
using UnityEngine;

public class LeagueAwardBestPlayerUI : MonoBehaviour
{
    
    public UILabel m_AwardPlayerTitle;
    public UIToggle ToggleAL;
	GameObject[] m_AwardPlayer;
    GameObject[] m_GetMark;
	PlayerCardDisPlay_s[] m_PlayerCard;

    /// <summary>
    /// League last passed to SelectLeague; it is handed to GetSlugger and compared with the own
    /// team's league, where league value 0 counts as true.
    /// </summary>
    bool m_bAL = false;

    void Awake()
    {
        // Ten slots: every BPLAYER_DEF_POSITION cast to int for indexing must be below 10, or
        // these arrays throw.
        m_AwardPlayer = new GameObject[10];
        m_GetMark = new GameObject[10];
        m_PlayerCard = new PlayerCardDisPlay_s[10];

        for (int i = 0; i < 10; ++i)
        {
            m_AwardPlayer[i] = this.transform.FindChild("AwardPlayer" + i).gameObject;
            m_GetMark[i] = m_AwardPlayer[i].transform.FindChild("GetMark").gameObject;

            // Each slot gets its own card instance. It is parented first so that the zero local
            // position and unit scale below are relative to the slot.
            m_PlayerCard[i] = ((GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_s"))).GetComponent<PlayerCardDisPlay_s>();
            m_PlayerCard[i].Initialize();
            m_PlayerCard[i].m_RootObj.transform.parent = m_AwardPlayer[i].transform;
            m_PlayerCard[i].m_RootObj.transform.localPosition = Vector3.zero;
            m_PlayerCard[i].m_RootObj.transform.localScale = Vector3.one;
        }

        m_AwardPlayer[(int)BPLAYER_DEF_POSITION.eBPDP_PITCHER].SetActive(false); // 투수 출력하지 않음
    }

    public void OnEnter(string title)
    {
        gameObject.SetActive(true);
        m_AwardPlayerTitle.text = title;
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void SelectLeague(bool bAL)
    {
        m_bAL = bAL;

        BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();

        // Walks positions from eBPDP_DH up to eBPDP_BEST_MAX and skips the pitcher, whose slot stays
        // hidden from Awake.
        for (BPLAYER_DEF_POSITION pos = BPLAYER_DEF_POSITION.eBPDP_DH; pos < BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; ++pos)
        {
            if (pos == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                continue;

            PlayerCard card = SeasonAwardPlayer.GetSlugger(pos, m_bAL);

            // One BPlayerCardBaseInfo is re-initialized on each pass and handed to SetBestPlayer
            // before the next pass overwrites it.
            player.initialize(card.GetCardID());

			// 내팀인지 체크한다.
            bool bMyTeam = (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) ? true : false;
            if (bMyTeam && card.GetUniqueID() <= 0) // 내팀이면서 DB에 카드가 없는 경우 다른 리그 카드일 수 있으므로 리그 검사를 추가로 한다.
            {
                TeamID myTeam = TeamIDTBL.GetDataByID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

                bool bMyTeamAL = false;
                // Example: viewing with m_bAL true while the own team has m_League 1 gives
                // bMyTeamAL false, which differs from m_bAL, so the mark is cleared.
                if (myTeam.m_League == 0)
                    bMyTeamAL = true;

                if (bMyTeamAL != m_bAL)
                    bMyTeam = false;
            }

            SetBestPlayer(pos, player, bMyTeam);
        }
    }

    void SetBestPlayer(BPLAYER_DEF_POSITION pos, BPlayerCardBaseInfo player, bool bMyTeam)
    {
        // The slot is shown before the team check. On a missing team the method returns here, and
        // the mark and card keep their earlier state.
        m_AwardPlayer[(int)pos].SetActive(true);

        TeamIDTBL _IDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
        TeamID team;

        if (!_IDTBL.FindFromTBL((byte)player.GetTeamNo(), out team))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + player.GetTeamNo());
            return;
        }

        m_GetMark[(int)pos].SetActive(bMyTeam);
        m_PlayerCard[(int)pos].m_RootObj.SetActive(true);

        m_PlayerCard[(int)pos].DisplayPlayerCard(player);
    }

    public void OnChangeLeague()
    {
        // The toggle's current value becomes the league flag, so switching it refills every slot.
        SelectLeague(ToggleAL.value);
    }
}
