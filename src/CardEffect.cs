/*
 * Plays the stat-up reveal for a player, coach or staff card. Awake creates one display of each
 * kind under CardPos, all hidden, and hides the OK button. Each PlayEffect overload hides all
 * three displays through clearResult, then shows and fills only the matching one. It also
 * registers OnStart again as the background animation's callback, hides the button and plays the
 * stat-up sound. When the animation reports, OnStart reveals the button and may advance the
 * tutorial.
 */
using UnityEngine;


public class CardEffect : Mono_UI
{
    [HideInInspector]
    public PlayerCardDisplay m_PlayerCard;
    [HideInInspector]
    public CoachCardDisplay m_CoachCard;
    [HideInInspector]
    public StaffCardDisplay m_StaffCard;

    public GameObject CardPos;

    public Animation m_BgEffect;

    public GameObject m_Button;

    /// <summary>
    /// Records which card kind the last PlayEffect showed; the staff overload stores COMMANDER.
    /// </summary>
    private EFFECT_TYPE m_EffectType;

    public static CardEffect CreateThis(string resName)
    {
        return ICreate.Create<CardEffect>("Anchor", resName);
    }

    public override void Init()
    {
		
    }

    public void Awake()
    {
        m_BgEffect.GetComponent<animationMessage>().m_callback = OnStart;
        m_Button.SetActive(false);
        m_PlayerCard = ICreate.Create<PlayerCardDisplay>(CardPos, "UI/MLB/TeamManagement/PlayerCard_L");
        m_PlayerCard.SetActive(false);
        m_StaffCard = ICreate.Create<StaffCardDisplay>(CardPos, "UI/MLB/TeamManagement/StaffCard_L");
        m_StaffCard.SetActive(false);
        m_CoachCard = ICreate.Create<CoachCardDisplay>(CardPos, "UI/MLB/TeamManagement/CoachCard_L");
        m_CoachCard.SetActive(false);
    }

    public void Start()
    {
    }

    public void PlayEffect(PlayerCard Card)
    {
        // Clearing first means a display from an earlier play never stays visible beside the new
        // one.
        clearResult();
        m_EffectType = EFFECT_TYPE.PLAYER;
        m_PlayerCard.SetActive(true);
        gameObject.SetActive(true);
        m_PlayerCard.DisplayPlayerCard(Card, PLAYERCARD_L_BACKTYPE.POSITION);
        // The callback is set on every play, not only in Awake, so each run of the effect reports
        // back to OnStart.
        m_BgEffect.GetComponent<animationMessage>().m_callback = OnStart;
        m_Button.SetActive(false);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_STATUP);
    }

    public void PlayEffect(InvenData Card)
    {
        clearResult();
        m_EffectType = EFFECT_TYPE.COACH;
        m_CoachCard.SetActive(true);
        gameObject.SetActive(true);
        m_CoachCard.DisplayCoachCard(Card);
        m_BgEffect.GetComponent<animationMessage>().m_callback = OnStart;
        m_Button.SetActive(false);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_STATUP);
    }
    public void PlayEffect(StaffCard Card)
    {
        clearResult();
        m_EffectType = EFFECT_TYPE.COMMANDER;
        m_StaffCard.SetActive(true);
        gameObject.SetActive(true);
        m_StaffCard.SettingStaffCard(Card);
        m_BgEffect.GetComponent<animationMessage>().m_callback = OnStart;
        m_Button.SetActive(false);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_STATUP);
    }

    void clearResult()
    {
        m_StaffCard.SetActive(false);
        m_PlayerCard.SetActive(false);
        m_CoachCard.SetActive(false);
    }
    /// <summary>
    /// 확인 버튼 활성
    /// </summary>
    void OnStart()
    {
        m_Button.SetActive(true);
		
		// The tutorial moves on only while it is active and its scenario index equals 17; in any
		// other case only the button appears.
		if(Singlton<TutoManager>.I.GetActive() && Singlton<TutoManager>.I.GetSenarioIdx() == 17) {
			Singlton<TutoManager>.I.NextScenario();
		}
    }
}
