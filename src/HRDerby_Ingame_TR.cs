/*
 * Shows the top-right in-game HUD with a player name and home run count. Both setters re-show the
 * IngameUI child, which JustMenu hides so that only the menu button remains.
 */
using System;
using UnityEngine;

public class HRDerby_Ingame_TR : MonoBehaviour {
    public UILabel Name;
    public UILabel HRCount;

    public GameObject IngameUI;
    public GameObject MenuButton;

	public void Start(){
	}

	public void SetName(PlayerCard card)
	{
        if (!IngameUI.activeSelf)
            IngameUI.SetActive(true);

        BPlayerCardBaseInfo bPlayer = new BPlayerCardBaseInfo();
        bPlayer.initialize(card.GetCardID());

        Name.text = bPlayer.GetFirstName().ToUpper() + " " + bPlayer.GetLastName().ToUpper();
	}

    public void SetHRCount(int count)
    {
        // This reverses a prior JustMenu call, which left IngameUI hidden.
        if (!IngameUI.activeSelf)
            IngameUI.SetActive(true);

        HRCount.text = count.ToString();
    }

    public void OnEnter()
    {
        gameObject.SetActive(true);
        if (!IngameUI.activeSelf)
            IngameUI.SetActive(true);
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    // MENU가 떠있어야 할때
    public void JustMenu()
    {
        gameObject.SetActive(true);
        IngameUI.SetActive(false);
        MenuButton.SetActive(true);
    }
}
