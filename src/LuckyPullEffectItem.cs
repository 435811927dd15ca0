/*
 * Handles one card slot of the lucky-pull panel. It shows an offered player card, hides it during
 * the shuffle, forwards taps to the panel's selection callback and plays the reveal. Its Shuffle
 * and OnClick steps check the owning LuckyPullEffect's state, so a tap counts only in
 * SELECT_START.
 */
using UnityEngine;
using System;

public class LuckyPullEffectItem : MonoBehaviour
{
	private PlayerCardDisplay m_PlayerCard;
	public GameObject m_AniCritical;
	public Animation AniResult;
	public GameObject m_AniBegin;
	public GameObject m_AniCardBack;
	public GameObject m_AniChange;
	public GameObject m_Choice;
	public GameObject m_Other;
		
	//UI콜백용 델리게이트
	public Action<uint> SelectCard;	
	private uint PlayerUID;

	public LuckyPullEffect parent;
	
	void Awake()
	{
		// The card display is built once under the result animation and reused for every card this
		// slot shows.
		GameObject PlayerCard_L_Prefab = NGUITools.AddChild( AniResult.gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
		m_PlayerCard = PlayerCard_L_Prefab.GetComponent<PlayerCardDisplay>();
		m_PlayerCard.SetActive (true);

		AniResult.GetComponent<AnimationCallBack> ().m_callback = ActionCallBack;
		AniResult.gameObject.SetActive (false);
		
	}
	
	public void Control_PlayerCard(uint nPlayerUID, Action<uint> selectcard, bool bIsRefresh, GameObject nP)
	{
		m_AniCritical.SetActive(false);
		m_AniBegin.SetActive(false);
		// The change marker is shown only for cards drawn by a refresh.
		m_AniChange.SetActive(bIsRefresh);
		m_Choice.SetActive (false);
		m_Other.SetActive (false);
		AniResult.gameObject.SetActive (true);
		PlayerUID = nPlayerUID;
		
		BPlayerCardBaseInfo tempPlayerCard = new BPlayerCardBaseInfo();
		tempPlayerCard.initialize( nPlayerUID);
		
		m_PlayerCard.DisplayPlayerCard( tempPlayerCard, 0, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY );
		m_PlayerCard.SetActive(true);
		AniResult.Play ();
		
		SelectCard = selectcard;	
	}
	
	public void Shuffle()
	{
		if(parent.state != LUCKYPULLSTATE.SHUFFLE)	{return;}

		HideCard();
	}

	private void HideCard()
	{
		m_PlayerCard.SetActive (false);
		AniResult.gameObject.SetActive (false);
		AniResult.GetComponent<UIPanel>().Invalidate (true);
	}
	
	void OnClick()
	{	
		if(parent.state != LUCKYPULLSTATE.SELECT_START) {return;}

		// There is no callback until Control_PlayerCard has run.
		if(SelectCard == null)	{return;}
		
		SelectCard(PlayerUID);
	}		
		
	public void ShowResult(bool bChoice)
	{
		// Unchosen slots start their reveal 0.5 seconds later than the chosen one, and in both
		// cases the card face returns 1.2 seconds after the animation starts.
		if(bChoice == false)
		{
			Invoke("ResultPlayOther", 0.5f);
			return;
		}

		AniResult.gameObject.SetActive (true);
		AniResult.Play ();
		m_Choice.SetActive (true);

		Invoke ("ShowCard", 1.2f);
	}

	void ResultPlayOther()
	{
		AniResult.gameObject.SetActive (true);
		AniResult.Play ();
		m_Other.SetActive (true);

		Invoke ("ShowCard", 1.2f);
    }

	void ShowCard()
	{
		m_PlayerCard.SetActive (true);
		AniResult.GetComponent<UIPanel>().Invalidate (true);
	}

	public void ActionCallBack()
	{

	}
}
