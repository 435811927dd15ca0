using System;
using UnityEngine;
using Xunit;

// The menu tutorials of the team management scene (job 54), started from the main menu's tutorial hall as a player
// reaches them.
[Collection("Game")]
public class TutorialTests
{
	readonly Game m_Game;

	public TutorialTests(Game game)
	{
		m_Game = game;
	}

	// Job 54: the hall's trade tutorial, confirmed, opens the trade page with its first step; a player taps each step
	// the tutorial shows (an explain step twice: the first tap finishes its text) through the cards, the options, the
	// trade and its re-trade; at the end the reward popup shows, the server has taken the tutorial as done, and OK
	// goes back to the main menu.
	[Fact]
	public void TradeTutorialIsPlayedStepByStepToItsReward()
	{
		// The hall shows once a day unless ticked off: as on another day (another test may have ticked it off today).
		GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDay = DateTime.Now.Day % 28 + 1;
		GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDB.WriteData();
		string tree = m_Game.Home();
		if (tree.Contains("CommonDlg_Icon(Clone)/Icon_Frame/Icon_ConfirmBtn [button]"))
		{
			m_Game.Play("click Anchor/CommonDlg_Icon(Clone)/Icon_Frame/Icon_ConfirmBtn");
		}
		tree = m_Game.Play("click Anchor/TutorialPopUp/TutorialGroup/Tutorial_Trade/Button", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 3");
		Assert.Contains("Anchor/Tutorial_Trade/0_Tutorial_Explain/Explain/Label \"Welcome to trades!", tree);
		int taps = 0;
		for (GameObject step = Shown(); step != null && taps < 60; step = Shown(), taps++)
		{
			tree = m_Game.Play("click Anchor/Tutorial_Trade/" + step.name, "wait 0.3");
		}
		tree = m_Game.Play("wait 2");
		Assert.Equal(31, taps);
		Assert.Contains("Anchor/RewardInfoPopUp/Title \"Tutorial Reward\"", tree);
		Assert.True(Singlton<TutoManager>.I.m_Reward[3]);
		tree = m_Game.Play("click Anchor/RewardInfoPopUp/OkBtn", "wait 3");
		Assert.False(Singlton<TutoManager>.I.GetActive());
		Assert.Contains("Anchor/TutorialPopUp/TutorialGroup/Tutorial_Trade/Button [button]", tree);
	}

	// The step of the trade tutorial that shows now.
	static GameObject Shown()
	{
		GameObject steps = GameObject.Find("Anchor/Tutorial_Trade");
		if (steps == null)
		{
			return null;
		}
		foreach (Transform step in steps.transform)
		{
			if (step.gameObject.activeSelf)
			{
				return step.gameObject;
			}
		}
		return null;
	}
}
