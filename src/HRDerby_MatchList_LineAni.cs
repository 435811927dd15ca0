/*
 * Draws the bracket's progress lines for up to three rounds from the derby manager's match
 * results. Start looks up the line objects once by their path under the Left and Right halves, and
 * OnEnter and Setup call it if it has not run yet. Setup hides every line, then replays each
 * reached round in order through SetUpRoundInfo, with later rounds switching off the earlier
 * winner line. It also hurries earlier rounds' animations through StopAni. SetupRound remembers
 * which round was last drawn, so repeated calls within the same round do nothing.
 */
using UnityEngine;

public class HRDerby_MatchList_LineAni : MonoBehaviour {

	private bool m_bInit = false;

	public UILabel Round;
	public UILabel Result;

	public GameObject No1Eff;
	public GameObject No2Eff;

	/// <summary>
	/// All five arrays are indexed by seed, so a match's WinnerSeed, LoserSeed, Seed_A and Seed_B
	/// pick the line object directly.
	/// </summary>
	public GameObject[] Round1_Lose = new GameObject[HRDerby_Define.Participant_Count];
	public GameObject[] Round1 = new GameObject[HRDerby_Define.Participant_Count];
	public GameObject[] Round2_Lose = new GameObject[HRDerby_Define.Participant_Count];
	public GameObject[] Round2 = new GameObject[HRDerby_Define.Participant_Count];
	public GameObject[] Round3 = new GameObject[HRDerby_Define.Participant_Count];

	private int SetupRound = -1;


	public void Start () {

		if (m_bInit) return;

		// This fixes the seed layout. Seeds 0, 3, 4 and 7 sit on the Left half and 1, 2, 5 and 6
		// on the Right, in slots A, C, D and B. Renaming objects in the hierarchy must keep this
		// mapping in step with the seeds.
		Round1_Lose[0] = gameObject.transform.FindChild ("Left").FindChild ("Round_000").FindChild ("A").gameObject;
		Round1_Lose[1] = gameObject.transform.FindChild ("Right").FindChild ("Round_000").FindChild ("A").gameObject;
		Round1_Lose[2] = gameObject.transform.FindChild ("Right").FindChild ("Round_000").FindChild ("C").gameObject;
		Round1_Lose[3] = gameObject.transform.FindChild ("Left").FindChild ("Round_000").FindChild ("C").gameObject;
		Round1_Lose[4] = gameObject.transform.FindChild ("Left").FindChild ("Round_000").FindChild ("D").gameObject;
		Round1_Lose[5] = gameObject.transform.FindChild ("Right").FindChild ("Round_000").FindChild ("D").gameObject;
		Round1_Lose[6] = gameObject.transform.FindChild ("Right").FindChild ("Round_000").FindChild ("B").gameObject;
		Round1_Lose[7] = gameObject.transform.FindChild ("Left").FindChild ("Round_000").FindChild ("B").gameObject;

		Round1[0] = gameObject.transform.FindChild ("Left").FindChild ("Round_001").FindChild ("A").gameObject;
		Round1[1] = gameObject.transform.FindChild ("Right").FindChild ("Round_001").FindChild ("A").gameObject;
		Round1[2] = gameObject.transform.FindChild ("Right").FindChild ("Round_001").FindChild ("C").gameObject;
		Round1[3] = gameObject.transform.FindChild ("Left").FindChild ("Round_001").FindChild ("C").gameObject;
		Round1[4] = gameObject.transform.FindChild ("Left").FindChild ("Round_001").FindChild ("D").gameObject;
		Round1[5] = gameObject.transform.FindChild ("Right").FindChild ("Round_001").FindChild ("D").gameObject;
		Round1[6] = gameObject.transform.FindChild ("Right").FindChild ("Round_001").FindChild ("B").gameObject;
		Round1[7] = gameObject.transform.FindChild ("Left").FindChild ("Round_001").FindChild ("B").gameObject;

		// Two seeds share each round-2 loser line: seeds in slots A and B use AB_Lose on their
		// half and those in C and D use CD_Lose. So the same object appears at two indexes, for
		// example Left AB_Lose at 0 and 7.
		Round2_Lose[0] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("AB_Lose").gameObject;
		Round2_Lose[1] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("AB_Lose").gameObject;
		Round2_Lose[2] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("CD_Lose").gameObject;
		Round2_Lose[3] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("CD_Lose").gameObject;
		Round2_Lose[4] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("CD_Lose").gameObject;
		Round2_Lose[5] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("CD_Lose").gameObject;
		Round2_Lose[6] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("AB_Lose").gameObject;
		Round2_Lose[7] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("Round002_Lose_Group").FindChild ("AB_Lose").gameObject;

		Round2[0] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("A").gameObject;
		Round2[1] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("A").gameObject;
		Round2[2] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("C").gameObject;
		Round2[3] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("C").gameObject;
		Round2[4] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("D").gameObject;
		Round2[5] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("D").gameObject;
		Round2[6] = gameObject.transform.FindChild ("Right").FindChild ("Round_002").FindChild ("B").gameObject;
		Round2[7] = gameObject.transform.FindChild ("Left").FindChild ("Round_002").FindChild ("B").gameObject;

		Round3[0] = gameObject.transform.FindChild ("Left").FindChild ("Round_003").FindChild ("A").gameObject;
		Round3[1] = gameObject.transform.FindChild ("Right").FindChild ("Round_003").FindChild ("A").gameObject;
		Round3[2] = gameObject.transform.FindChild ("Right").FindChild ("Round_003").FindChild ("C").gameObject;
		Round3[3] = gameObject.transform.FindChild ("Left").FindChild ("Round_003").FindChild ("C").gameObject;
		Round3[4] = gameObject.transform.FindChild ("Left").FindChild ("Round_003").FindChild ("D").gameObject;
		Round3[5] = gameObject.transform.FindChild ("Right").FindChild ("Round_003").FindChild ("D").gameObject;
		Round3[6] = gameObject.transform.FindChild ("Right").FindChild ("Round_003").FindChild ("B").gameObject;
		Round3[7] = gameObject.transform.FindChild ("Left").FindChild ("Round_003").FindChild ("B").gameObject;

		// The flag stops the lookups from running twice when Unity's own Start call comes after
		// OnEnter or Setup has already run them.
		m_bInit = true;
	}

	public void OnEnter() {

		if (!m_bInit) 
			Start ();

		gameObject.SetActive (true);
		Setup ();
	}

	public void OnExit() {
		gameObject.SetActive(false);
	}

	public void StopAllAni() {
		StopAni (1);
		StopAni (2);
		StopAni (3);
	}

	/// <summary>
	/// Raising the Animator speed to 1000 lets every line animation under the round's objects,
	/// including inactive ones, reach its end almost at once. Rounds already finished then show
	/// their final state instead of replaying. Index 1 covers both round-1 arrays, 2 covers both
	/// round-2 arrays and 3 covers only Round3; other values do nothing.
	/// </summary>
	public void StopAni(int index) {

		switch (index) {
		case 1:
			for (int i = 0; i < HRDerby_Define.Participant_Count; i++) {
				Animator[] temp = Round1_Lose [i].transform.GetComponentsInChildren<Animator> (true);

				for (int j = 0; j < temp.Length; j++) {
					temp [j].speed = 1000;
				}
			}

			for (int i = 0; i < HRDerby_Define.Participant_Count; i++) {
				Animator[] temp = Round1 [i].transform.GetComponentsInChildren<Animator> (true);
				
				for (int j = 0; j < temp.Length; j++) {
					temp [j].speed = 1000;
				}
			}
			break;
		case 2:
			for (int i = 0; i < HRDerby_Define.Participant_Count; i++) {
				Animator[] temp = Round2_Lose [i].transform.GetComponentsInChildren<Animator> (true);
				
				for (int j = 0; j < temp.Length; j++) {
					temp [j].speed = 1000;
				}
			}
			
			for (int i = 0; i < HRDerby_Define.Participant_Count; i++) {
				Animator[] temp = Round2 [i].transform.GetComponentsInChildren<Animator> (true);
				
				for (int j = 0; j < temp.Length; j++) {
					temp [j].speed = 1000;
				}
			}
			break;
		case 3:
			for (int i = 0; i < HRDerby_Define.Participant_Count; i++) {
				Animator[] temp = Round3 [i].transform.GetComponentsInChildren<Animator> (true);
				
				for (int j = 0; j < temp.Length; j++) {
					temp [j].speed = 1000;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Index is the round number counted from 1 and reads round Index-1 from the manager. It only
	/// switches lines on (from round 2 it also switches off the earlier winner line). So it relies
	/// on Setup having hidden everything first and on rounds being applied in ascending order.
	/// </summary>
	public void SetUpRoundInfo(int Index) {

		switch (Index) {
		case 1:
			for(int i =0; i<Singlton<HRDerbyManager>.I.GetRound(0).GetMatchCount(); i++) {
				if(Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).IsWinnerDecide) {
					Round1[Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).WinnerSeed].SetActive(true);
					Round1_Lose[Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).LoserSeed].SetActive(true);
				} else {
					// For an undecided match, a side whose record is no longer -1 gets its round-1
					// loser line, while a side still at -1 is left blank.
					if(Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).Record_A != -1) {
						Round1_Lose[Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).Seed_A].SetActive(true);
					}

					if(Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).Record_B != -1) {
						Round1_Lose[Singlton<HRDerbyManager>.I.GetRound(0).GetMatch(i).Seed_B].SetActive(true);
					}
				}

				// The round label is set inside the loop, so it is rewritten once per match with
				// the same text and stays hidden if the round has no matches.
				Round.gameObject.SetActive(true);
				Round.text = BCommonStringTBL.GetStringG(7001615);
			}
			break;

		case 2:
			for(int i =0; i<Singlton<HRDerbyManager>.I.GetRound(1).GetMatchCount(); i++) {
				if(Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).IsWinnerDecide) {
					// The round-2 winner line replaces that seed's round-1 winner line, so only
					// the furthest line stays lit.
					Round1[Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).WinnerSeed].SetActive(false);
					Round2[Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).WinnerSeed].SetActive(true);
					Round2_Lose[Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).LoserSeed].SetActive(true);
				} else {
					if(Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).Record_A != -1) {
						Round2_Lose[Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).Seed_A].SetActive(true);
					}

					if(Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).Record_B != -1) {
						Round2_Lose[Singlton<HRDerbyManager>.I.GetRound(1).GetMatch(i).Seed_B].SetActive(true);
					}
				}

				Round.gameObject.SetActive(true);
				Round.text = BCommonStringTBL.GetStringG(7001616);
			}
			break;

		case 3:
			// Round 3 holds a single match, the final, read at index 0.
			if(Singlton<HRDerbyManager>.I.GetRound(2).GetMatch(0).IsWinnerDecide) {
				Round1[Singlton<HRDerbyManager>.I.GetRound(2).GetMatch(0).WinnerSeed].SetActive(false);
				Round2[Singlton<HRDerbyManager>.I.GetRound(2).GetMatch(0).WinnerSeed].SetActive(false);
				Round3[Singlton<HRDerbyManager>.I.GetRound(2).GetMatch(0).WinnerSeed].SetActive(true);
			
				Round.gameObject.SetActive(false);
				Result.gameObject.SetActive(true);

				// Outcome text and effect depend on the manager's Result. Going out in round 1 or
				// 2 shares one text with no effect, round 3 shows No2Eff and champion shows
				// No1Eff. Any other value keeps the label's previous text and leaves both effects
				// off, as Setup hid them.
				switch(Singlton<HRDerbyManager>.I.Result) {
				case HRDerby_Result.Round1:
				case HRDerby_Result.Round2:		
					Result.text = string.Format("[ffab00]{0}", BCommonStringTBL.GetStringG(7000195));
					No1Eff.SetActive(false);
					No2Eff.SetActive(false);
					break;
				case HRDerby_Result.Round3:		
					Result.text = string.Format("[09da44]{0}", BCommonStringTBL.GetStringG(7000196));
					No1Eff.SetActive(false);
					No2Eff.SetActive(true);
					break;
				case HRDerby_Result.Champion:	
					Result.text = string.Format("[09da44]{0}", BCommonStringTBL.GetStringG(1190049));
					No1Eff.SetActive(true);
					No2Eff.SetActive(false);
					break;
				}
			} else {
				// Setting SetupRound to 1 while the current round is 2 stops Setup's early-return
				// check from matching. The next Setup call therefore redraws the bracket and can
				// pick up the final's winner once it is decided.
				SetupRound = 1;
				Round.gameObject.SetActive(true);
				Round.text = BCommonStringTBL.GetStringG(7001617);
			}
			break;
		}
	}

	public void Setup() {

		if (!m_bInit) 	Start ();

		// Skips the full rebuild when this round is already drawn, so reopening the panel within a
		// round leaves the lines as they are.
		if (SetupRound == Singlton<HRDerbyManager>.I.m_CurRound)
			return;

		Round.gameObject.SetActive(false);
		Result.gameObject.SetActive(false);
		No1Eff.SetActive (false);
		No2Eff.SetActive (false);

		SetupRound = Singlton<HRDerbyManager>.I.m_CurRound;

		for(int i=0; i<HRDerby_Define.Participant_Count; i++) {
			Round1_Lose[i].SetActive(false);
			Round1[i].SetActive(false);
			Round2_Lose[i].SetActive(false);
			Round2[i].SetActive(false);
			Round3[i].SetActive(false);
		}

		// Each round redraws every round up to it in order, because SetUpRoundInfo only adds
		// lines, and earlier rounds' animations are hurried to their end. A round outside 0 to 2
		// leaves everything hidden.
		switch (Singlton<HRDerbyManager>.I.m_CurRound) {
		case 0:
			SetUpRoundInfo(1);
			break;
		case 1:
			SetUpRoundInfo(1);
			SetUpRoundInfo(2);
			StopAni(1);
			break;
		case 2:
			SetUpRoundInfo(1);
			SetUpRoundInfo(2);
			SetUpRoundInfo(3);
			StopAni(1);
			StopAni(2);
			break;
		}
	}
}
