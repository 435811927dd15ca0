/*
 * Shows the name and home run count of a derby participant. SetName looks up the card's base info
 * and writes FIRST LAST in upper case. OnEnter and OnExit toggle visibility.
 */
using UnityEngine;

public class HRDerby_AI_TL : MonoBehaviour
{
	public UILabel Name;
	public UILabel HRCount;

	public void Start()
	{
	}

	public void SetName(PlayerCard card)
	{
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(card.GetCardID());
		Name.text = info.GetFirstName().ToUpper() + " " + info.GetLastName().ToUpper();
	}

	public void SetHRCount(int count)
	{
		HRCount.text = count.ToString();
	}

	public void OnEnter() 
	{		
		gameObject.SetActive(true);
	}
	
	
	public void OnExit()
	{
		gameObject.SetActive(false);
	}
}
