/*
 * Runs the reveal of one drawn card. A player, coach or staff card is loaded into one of three
 * large card views built once in Awake. A click, or a delayed call through OnOpenCard, starts the
 * reveal: it swaps the begin animation for the back and result objects and shows the matching card
 * view 0.3 seconds later. It also plays a sound chosen by card kind, turns on the flip effect for
 * higher kinds and then calls openCall. SetData must run before the reveal so m_EffectType matches
 * the displayed card, and OnEnter resets the objects for the next reveal.
 */
using UnityEngine;

public class CardEffectItem : MonoBehaviour
{
    public PlayerCardDisplay m_PlayerCard;
    public StaffCardDisplay m_CommanderCard;
    public CoachCardDisplay m_CoachCard;

    public GameObject AnimBegin;
    public GameObject AnimBack;
    public GameObject AnimResult;
    public GameObject AnimFlip;

    /// <summary>
    /// Set once a reveal has started; _OnOpenCard returns early while it is true, and each SetData
    /// overload clears it for the next card.
    /// </summary>
    public bool bOpen = false;

    /// <summary>
    /// Called at the end of each reveal, after the sound and flip choice; when null nothing is
    /// called.
    /// </summary>
    public System.Action openCall;

    /// <summary>
    /// Picks which card view OnShowCard turns on and which sound rule _OnOpenCard applies; set by
    /// whichever SetData overload ran last.
    /// </summary>
    private EFFECT_TYPE m_EffectType;
    // Use this for initialization
    void Awake()
    {
        GameObject SmellPlayerCard = NGUITools.AddChild(AnimResult.gameObject, 
                                                        Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
        m_PlayerCard = SmellPlayerCard.GetComponent<PlayerCardDisplay>();
        m_PlayerCard.SetActive(false);
        // The result animation can call OnShowCard itself as well as the timed Invoke in
        // _OnOpenCard; either way the view for the current effect type is turned on.
        AnimResult.GetComponent<AnimationCallBack>().onShowCard = new AnimationCallBack.ShowCarddelegate(OnShowCard);

        GameObject CoachCard = NGUITools.AddChild(AnimResult.gameObject, Resources.Load("UI/MLB/TeamManagement/CoachCard_L") as GameObject);
        m_CoachCard = CoachCard.GetComponent<CoachCardDisplay>();
        m_CoachCard.SetActive(false);

        GameObject CommanderCard = NGUITools.AddChild(AnimResult.gameObject, Resources.Load("UI/MLB/TeamManagement/StaffCard_L") as GameObject);
        m_CommanderCard = CommanderCard.GetComponent<StaffCardDisplay>();
        m_CommanderCard.SetActive(false);

    }

    /// <summary>
    /// Each overload fills its card view, records the effect type, clears bOpen and re-enables the
    /// collider so the card can be opened again.
    /// </summary>
    public void SetData(PlayerCard card)
    {
        m_EffectType = EFFECT_TYPE.PLAYER;
        m_PlayerCard.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);      
        bOpen = false;
        collider.enabled = true;
    }

    public void SetData(ItemInfo card)
    {
        m_EffectType = EFFECT_TYPE.COACH;
        m_CoachCard.DisplayCoachCard(card);
        bOpen = false;
        collider.enabled = true;
    }

    public void SetData(StaffCard card)
    {
        m_EffectType = EFFECT_TYPE.COMMANDER;
        m_CommanderCard.SettingStaffCard(card);
        bOpen = false;
        collider.enabled = true;
    }

    public void OnEnter()
    {
        AnimBegin.SetActive(true);
        AnimBack.SetActive(false);
        AnimResult.SetActive(false);
        AnimFlip.SetActive(false);
        gameObject.SetActive(true);
        // The result panel is kept just above zero alpha until the reveal.
        AnimResult.GetComponent<UIPanel>().alpha = 0.001f;
        collider.enabled = true;
    }

    /// <summary>
    /// Schedules the reveal after Invoketime seconds and disables the collider at once, so no click
    /// can start it during the wait; bOpen still guards both paths.
    /// </summary>
    public void OnOpenCard(float Invoketime)
    {
        Invoke("_OnOpenCard", Invoketime);
        collider.enabled = false;
    }

    /// <summary>
    /// NGUI click handler: opens at once, with no delay.
    /// </summary>
    private void OnClick()
    {
        _OnOpenCard();
    }

    /// <summary>
    /// Any type other than PLAYER or COACH falls through to the staff view.
    /// </summary>
    private void OnShowCard()
    {
        if (m_EffectType == EFFECT_TYPE.PLAYER)
            m_PlayerCard.SetActive(true);
        else if (m_EffectType == EFFECT_TYPE.COACH)
            m_CoachCard.SetActive(true);
        else
            m_CommanderCard.SetActive(true);
    }

    private void _OnOpenCard()
    {
        // A second call after a reveal has started does nothing until SetData clears the flag.
        if (bOpen)
            return;

        AnimBegin.SetActive(false);
        AnimBack.SetActive(true);
        AnimResult.SetActive(true);
        // All three views are hidden first so only the one picked by OnShowCard appears 0.3
        // seconds later.
        m_CoachCard.SetActive(false);
        m_CommanderCard.SetActive(false);
        m_PlayerCard.SetActive(false);

        Invoke("OnShowCard", 0.3f);
        bOpen = true;
        collider.enabled = false;

        // For player cards, bronze, silver and golden play the low sound; platinum, signature,
        // black edition and elite play the high sound and turn on the flip. IsSeCard picks the SE
        // or RG pair. Kinds not listed play nothing. Example: a non-SE elite card plays the RG
        // high sound with AnimFlip.
        if (m_EffectType == EFFECT_TYPE.PLAYER)
        {
            PLAYERCARD_KIND kind = m_PlayerCard.m_PlayerCard_BaseInfo.GetKind();
            if (m_PlayerCard.m_PlayerCard_BaseInfo.IsSeCard())
            {
                switch (kind)
                {
                    case PLAYERCARD_KIND.BRONZE:
                    case PLAYERCARD_KIND.SILVER:
                    case PLAYERCARD_KIND.GOLDEN:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_LOW);
                        break;
                    case PLAYERCARD_KIND.PLATINUM:
                    case PLAYERCARD_KIND.SIGNATURE:
                    case PLAYERCARD_KIND.BLACKEDITION:
                    case PLAYERCARD_KIND.ELITE:                    
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_HIGH);
                        AnimFlip.SetActive(true);
                        break;
                }
            }
            else
            {
                switch (kind)
                {
                    case PLAYERCARD_KIND.BRONZE:
                    case PLAYERCARD_KIND.SILVER:
                    case PLAYERCARD_KIND.GOLDEN:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_RG_LOW);
                        break;
                    case PLAYERCARD_KIND.PLATINUM:
                    case PLAYERCARD_KIND.SIGNATURE:
                    case PLAYERCARD_KIND.BLACKEDITION:
                    case PLAYERCARD_KIND.ELITE:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_RG_HIGH);
                        AnimFlip.SetActive(true);
                        break;
                }
            }
        }
        else if (m_EffectType == EFFECT_TYPE.COACH)
        {
            // Coach cards always use the low sound and never the flip.
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_LOW);
        }
        else if (m_EffectType == EFFECT_TYPE.COMMANDER)
        {
            // Only a master staff card gets the high sound and the flip; any other staff kind
            // plays the low sound.
            if (m_CommanderCard.GetKind() == STAFFCARD_KIND.eBCCK_MASTER)
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_RG_HIGH);
                AnimFlip.SetActive(true);
            }
            else
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_LOW);
            }
        }
        
        // Runs last, after the sound and flip decision.
        if (openCall != null)
            openCall();
    }
}
