/*
 * Writes the bracket's score labels for each match side across three rounds. Start finds the
 * labels once by name under the three round groups, and SetScore then writes one label per call.
 * The label arrays are filled only in Start, so Start must run before SetScore.
 */
using UnityEngine;

public class HRDerby_MatchList_ScoreGroup : MonoBehaviour {

	private bool m_bInit = false;

	public Transform ScoreGroup_Round1;
	public Transform ScoreGroup_Round2;
	public Transform ScoreGroup_Round3;

	UILabel[,] ScoreLabel_Round1 = new UILabel[4, 2];
	UILabel[,] ScoreLabel_Round2 = new UILabel[2, 2];
	UILabel[] ScoreLabel_Round3 = new UILabel[2];

	public void Start () {

		if (m_bInit) return;

		for(int i = 0; i < 4; i++) {
			// Game number i+1 and suffix _1 or _2 in the label name map to row i and column 0 or
			// 1. So seedIdx is 0 for the first side and 1 for the second.
			ScoreLabel_Round1 [i, 0] = ScoreGroup_Round1.FindChild ("ScoreRound1Game" + (i+1).ToString () + "_1").GetComponent<UILabel>();
			ScoreLabel_Round1 [i, 1] = ScoreGroup_Round1.FindChild ("ScoreRound1Game" + (i+1).ToString () + "_2").GetComponent<UILabel>();
		}

		for(int i = 0; i < 2; i++) {
			ScoreLabel_Round2 [i, 0] = ScoreGroup_Round2.FindChild ("ScoreRound2Game" + (i+1).ToString () + "_1").GetComponent<UILabel>();
			ScoreLabel_Round2 [i, 1] = ScoreGroup_Round2.FindChild ("ScoreRound2Game" + (i+1).ToString () + "_2").GetComponent<UILabel>();
		}

		ScoreLabel_Round3 [0] = ScoreGroup_Round3.FindChild ("ScoreRound3_1").GetComponent<UILabel>();
		ScoreLabel_Round3 [1] = ScoreGroup_Round3.FindChild ("ScoreRound3_2").GetComponent<UILabel>();

		m_bInit = true;
	}


	public void SetScore(int roundIdx, int gameIdx, int seedIdx, int score) {

		switch (roundIdx) {
		case 0:
			// A negative score clears the label instead of printing the number.
			if (score < 0) 	ScoreLabel_Round1 [gameIdx, seedIdx].text = string.Empty;
			else ScoreLabel_Round1 [gameIdx, seedIdx].text = score.ToString ();
			break;

		case 1:
			if (score < 0) 	ScoreLabel_Round2 [gameIdx, seedIdx].text = string.Empty;
			else ScoreLabel_Round2 [gameIdx, seedIdx].text = score.ToString ();
			break;

		case 2:
			// The final's score is written only once the manager's step is END; before that the
			// label keeps its previous text. gameIdx is ignored for this round.
			if(Singlton<HRDerbyManager>.I.GetStep() == HRDerby_Basic_Step.END) {
				if (score < 0) 	ScoreLabel_Round3 [seedIdx].text = string.Empty;
				else ScoreLabel_Round3 [seedIdx].text = score.ToString ();
			}
			break;
		}
	}
}
