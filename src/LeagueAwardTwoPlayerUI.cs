/*
 * Shows an award for both leagues at once, holding one AwardPlayer per league bound to the scene
 * objects ALPlayer and NLPlayer. SetDoublePlayerAward shows both roots and fills each from its own
 * record.
 */
using UnityEngine;

public class LeagueAwardTwoPlayerUI : MonoBehaviour 
{
	public UILabel m_AwardPlayerTitle;

	AwardPlayer	m_ALPlayer	= new AwardPlayer();
	AwardPlayer m_NLPlayer	= new AwardPlayer();

	public void AttachUI() 
	{
		m_ALPlayer.AttachUI("ALPlayer");
		m_NLPlayer.AttachUI("NLPlayer");
	}

	public void OnEnter(string text) 
	{
		gameObject.SetActive(true);
		m_AwardPlayerTitle.text = text;
	}

	public void OnExit() 
	{
		gameObject.SetActive(false);
	}
	
	// Two Player
	public void SetDoublePlayerAward(PlayerAwardRecord al, PlayerAwardRecord nl  ) 
	{
		m_ALPlayer.m_Root.SetActive(true);
		m_NLPlayer.m_Root.SetActive(true);
		
		m_ALPlayer.SetPlayerAwardInfo(m_ALPlayer,al);
		m_NLPlayer.SetPlayerAwardInfo(m_NLPlayer,nl);
	}
}
