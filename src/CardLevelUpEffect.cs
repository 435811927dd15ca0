/*
 * Plays the result screen for a card level-up. Awake builds two large card views under CardPos and
 * MatPos and hooks the animation callback. PlayEffect loads the result and material cards, hides
 * the result, and plays a success or failure sound. When the animation reaches its callback,
 * OnShowCard reveals the result card, the outcome marker and its label, then schedules
 * OnAnimationEnd two seconds later to show the buttons. OnBack closes the screen only after those
 * buttons are up.
 */
using UnityEngine;

public class CardLevelUpEffect : MonoBehaviour
{
    PlayerCardDisplay m_Card;
    public PlayerCardDisplay m_MatCard;
    public UILabel m_Label;
    public Animation m_Effect;
    public GameObject m_BtnGroup;
    public GameObject m_Success;
    public GameObject m_Failed;

    public GameObject CardPos;
    public GameObject MatPos;

    /// <summary>
    /// Set by each PlayEffect call and read later in OnShowCard, so the outcome fixed at play time
    /// decides which marker and label appear.
    /// </summary>
    bool m_bSuccess = true;

    public static CardLevelUpEffect CreateThis(string resName)
    {
        return ICreate.Create<CardLevelUpEffect>("Anchor", resName);
    }

    public void Awake()
	{
        // The effect object must carry an AnimationCallBack component, or GetComponent returns
        // null and this line throws; that callback is what drives OnShowCard.
        m_Effect.gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard;
		m_BtnGroup.SetActive(false);

        m_Card = ICreate.Create<PlayerCardDisplay>(CardPos, "UI/MLB/TeamManagement/PlayerCard_L");
        m_MatCard = ICreate.Create<PlayerCardDisplay>(MatPos, "UI/MLB/TeamManagement/PlayerCard_L");
    }

    public void Start()
	{
        m_Card.SetActive(false);

        m_Label.gameObject.SetActive(false);
    }

    public void OnShowCard()
    {
        m_Success.SetActive(m_bSuccess);
        m_Failed.SetActive(!m_bSuccess);
        MatPos.SetActive(false);

        // Invoke works by method name, so renaming OnAnimationEnd silently stops the buttons from
        // appearing.
        Invoke("OnAnimationEnd", 2f);

        m_Card.SetActive(true);
        m_Card.ToggleTrun();
        m_Card.ToggleTrun();

        m_Label.gameObject.SetActive(true);

        if (m_bSuccess)
            m_Label.text = BCommonStringTBL.GetStringG(7000152);
        else
            m_Label.text = BCommonStringTBL.GetStringG(7000153);
    }

    public void PlayEffect(int UID, PlayerCard matCard1, bool bSuccess = false)
    {
        m_bSuccess = bSuccess;
        gameObject.SetActive(true);
        m_Card.SetActive(false);
        MatPos.SetActive(true);

        // A UID of -1 means there is no new card ID, so the result view shows the material card
        // itself. Otherwise, base info for the UID is loaded and shown as the player's card, with
        // the material card passed along.
        if (UID != -1)
        {
            BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
            cardInfo.initialize((uint)UID);
            m_Card.DisplayPlayerCard(cardInfo, 0, true, PLAYERCARD_DISPLAY_TYPE.MYCARD, matCard1);
        }
        else
        {
            m_Card.DisplayPlayerCard(matCard1, PLAYERCARD_L_BACKTYPE.POSITION);

        }
        m_MatCard.DisplayPlayerCard(matCard1, PLAYERCARD_L_BACKTYPE.POSITION);


        m_Success.SetActive(false);
        m_Failed.SetActive(false);

        if(bSuccess)
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_RANKUP_SUCCESS);
        else
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_RANKUP_FAIL);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);

        m_BtnGroup.SetActive(false);
    }

    public void OnAnimationEnd()
    {
        m_BtnGroup.SetActive(true);

        // While a tutorial is active and at scenario index 32 or 40, the end of the animation
        // advances the tutorial.
        if (Singlton<TutoManager>.I.GetActive())
        {
            if (Singlton<TutoManager>.I.GetSenarioIdx() == 32 || Singlton<TutoManager>.I.GetSenarioIdx() == 40)
            {
                Singlton<TutoManager>.I.NextScenario();
            }
        }
    }

    public bool OnBack()
    {
        // Returns true whenever the screen is open, so it consumes the back input even while the
        // buttons are still hidden; it only closes the screen once they are shown.
        if(gameObject.activeSelf)
        {
            if(m_BtnGroup.activeSelf)
            {
                OnClose();
            }

            return true;
        }

        return false;
    }
}
