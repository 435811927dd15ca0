/*
 * Shows a player card before and after a stat reset. SetCard shows the old card and plays a sound;
 * when the animation's message callback fires, OnResult swaps in the new card and shows the OK
 * button and label, and OK just deactivates the object.
 */
using UnityEngine;

public class CardResetEffect : MonoBehaviour
{
	[HideInInspector]
	public PlayerCardDisplay m_BeforeCard;
	[HideInInspector]
	public PlayerCardDisplay m_AfterCard;
	public UIButton	m_OkButton;

	public GameObject m_BeforePosition;
	public GameObject m_AfterPosition;
	public Animation m_Animation;

	public UILabel m_label;
	public static CardResetEffect CreateThis(string resName)
	{
		// Instantiates the named prefab under "Anchor".
		return ICreate.Create<CardResetEffect>("Anchor", resName);
	}

    public void Awake()
	{
		m_Animation.GetComponent<animationMessage>().m_callback = OnResult;

		m_OkButton.gameObject.SetActive(false);
		m_label.gameObject.SetActive(false);
		m_BeforeCard = ICreate.Create<PlayerCardDisplay>(m_BeforePosition, "UI/CYVERA/TeamManagement/PlayerCard_L");
		m_AfterCard = ICreate.Create<PlayerCardDisplay>(m_AfterPosition, "UI/CYVERA/TeamManagement/PlayerCard_L");
	}

	public void SetCard(PlayerCard before, PlayerCard after)
	{
		gameObject.SetActive(true);

		m_BeforeCard.gameObject.SetActive(true);
		m_BeforeCard.DisplayPlayerCard(before, PLAYERCARD_L_BACKTYPE.POSITION);
		m_AfterCard.DisplayPlayerCard(after, PLAYERCARD_L_BACKTYPE.POSITION);
		// The new card is filled now but stays hidden until OnResult.
		m_AfterCard.gameObject.SetActive(false);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_STATRESET);
	}

	public void OnClickOkButton()
	{
		gameObject.SetActive(false);
	}

	void OnResult()
	{
		m_AfterCard.gameObject.SetActive(true);
		m_BeforeCard.gameObject.SetActive(false);

		m_OkButton.gameObject.SetActive(true);
		m_label.gameObject.SetActive(true);
	}

}
