/*
 * Shows a player card with a formatted hidden-stat message, and reveals the result group only when
 * the result animation's callback calls actionveButton. PlayEffect hides the result group and
 * clears the label before refilling it; Exit clears the label and deactivates the object.
 */
using UnityEngine;

public class EnchantHiddenStatEffect : MonoBehaviour {


	[HideInInspector]
	public PlayerCardDisplay CardDisplay;



	public GameObject Position;
	public UILabel StatInfoLabel;
	public GameObject AnimationResult;
	public GameObject ResultGroup;
	
	public static EnchantHiddenStatEffect CreateThis(string resName)
	{
		return ICreate.Create<EnchantHiddenStatEffect>("Anchor", resName);
	}
	
	// Use this for initialization
	public void Awake () {
		CardDisplay = ICreate.Create<PlayerCardDisplay>(Position, "UI/CYVERA/TeamManagement/PlayerCard_L");
		// Hidden until PlayEffect gives it a card.
		CardDisplay.SetActive(false);
		AnimationResult.GetComponent<AnimationCallBack>().m_callback = actionveButton;
	}
	
	public void PlayEffect(PlayerCard nInputCard, string nString)
	{
		gameObject.SetActive(true);
		ResultGroup.SetActive(false);
		clearResult();
		
		CardDisplay.SetActive(true);
		gameObject.SetActive(true);
		// nString is placed into string table entry 7000910.
		StatInfoLabel.text = string.Format(BCommonStringTBL.GetStringG(7000910), nString);

		CardDisplay.DisplayPlayerCard(nInputCard, PLAYERCARD_L_BACKTYPE.POSITION);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_STATUP);
	}

	void clearResult()
	{
		StatInfoLabel.text = string.Empty;
	}


	public void Exit()
	{
		clearResult();
		gameObject.SetActive(false);
	}


    private void actionveButton()
	{
		ResultGroup.gameObject.SetActive(true);
    }


}
