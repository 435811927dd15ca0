/*
 * Lists derby participants as player cards, split into AL and NL scroll views. Each
 * HRDerby_CardListItem creates a large player card as its child and keeps it hidden until ShowCard
 * or a first click; later clicks are passed on to the card. The panel fills both grids once on
 * Start, and OnEnter shows the league selected by the toggle.
 */
using System.IO;
using UnityEngine;

public class HRDerby_CardListItem : MonoBehaviour {
    public PlayerCardDisplay m_Card;
    public UISprite myTeam;

    private void Awake()
    {
        GameObject goPlayerCard_L = NGUITools.AddChild(gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
        this.m_Card = goPlayerCard_L.GetComponent<PlayerCardDisplay>();
        // The card starts hidden; the first OnClick reveals it instead of forwarding the click.
        this.m_Card.SetActive(false);
        this.m_Card.SetCol(false);
    }

    public void OnEnter(PlayerCard card, int subpositionindex)
    {
        this.m_Card.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);

        // The team marker is shown only when the card's unique id belongs to the user's own team.
        myTeam.gameObject.SetActive(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(card.GetUniqueID()));
    }

    public void ShowCard()
    {
        this.m_Card.SetActive(true);
    }

    private void OnClick()
    {
        if (!this.m_Card.IsActive())
        {
            this.m_Card.SetActive(true);
        }
        else
        {
            this.m_Card.OnClick();
        }
    }
}

public class HRDerby_Intro_ParticipantPanel : MonoBehaviour {
    public UIScrollView ALPanel;
    public UIScrollView NLPanel;
    public UIGrid ALGrid;
    public UIGrid NLGrid;
    public UIToggle ALToggle;

	public GameObject OkPanel;

    bool m_bInit = false;

    /// <summary>
    /// Both grids are laid out and scrolled back to the start after filling, whichever league is
    /// showing.
    /// </summary>
    public void Start()
    {
        Initialize();
        NLGrid.Reposition();
        NLPanel.ResetPosition();
        ALGrid.Reposition();
        ALPanel.ResetPosition();
    }

    void Initialize()
    {
        // The guard stops repeat calls from adding duplicate items.
        if (m_bInit)
            return;

        for (int i=0; i<Singlton<HRDerbyManager>.I.GetParticipantCount(); ++i)
        {
            HRDerby_Participant part = Singlton<HRDerbyManager>.I.GetParticipant(i);
            HRDerby_CardListItem item;
            // Teams whose division enum value is at or above eLD_AL_WEST go to the AL grid; all
            // others go to the NL grid.
            if ((int)Utility.GetDivision(part.Card.GetTeamID()) >= (int)LEAGUE_DIVISION.eLD_AL_WEST)
            {
                item = ICreate.Create<HRDerby_CardListItem>(ALGrid.gameObject, "UI/HomeRunDerby/HRDerby_CardListItem");
            }
            else
            {
                item = ICreate.Create<HRDerby_CardListItem>(NLGrid.gameObject, "UI/HomeRunDerby/HRDerby_CardListItem");
            }
            item.OnEnter(part.Card, 0);
            item.ShowCard();
        }

        m_bInit = true;
    }

    public void OnEnter()
    {
        gameObject.SetActive(true);

        // The toggle state decides which league's list opens.
        if(ALToggle.value)
            OnAL();
        else
            OnNL();
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void OnNL()
    {
        NLPanel.gameObject.SetActive(true);
        ALPanel.gameObject.SetActive(false);
        // Repositioning and then resetting the scroll view lays out the grid and moves the list
        // back to its start.
        NLGrid.Reposition();
        NLPanel.ResetPosition();
    }

    public void OnAL()
    {
        NLPanel.gameObject.SetActive(false);
        ALPanel.gameObject.SetActive(true);
        ALGrid.Reposition();
        ALPanel.ResetPosition();
    }

    public void OnCloseOkPanel()
    {
        OkPanel.SetActive( false );
    }
}
