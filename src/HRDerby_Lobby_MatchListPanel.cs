/*
 * Fills the bracket's player slots from the derby manager's participants. Each time the panel is
 * shown, it lights only the versus marker for the current-round match that involves the local
 * player. Initialize runs once from Start, while OnEnter and OnExit toggle the panel and re-read
 * the manager's current round on every call.
 */
using UnityEngine;

public class HRDerby_Lobby_MatchListPanel : MonoBehaviour {

	public GameObject PlayerBallBtn;
	public GameObject VSRound3;
	public HRDerby_MatchList_Player[] Player = new HRDerby_MatchList_Player[HRDerby_Define.Participant_Count];
	public GameObject[] VSRound1 = new GameObject[4];
	public GameObject[] VSRound2 = new GameObject[2];

	public void Start () {
		Initialize ();
	}

	/// <summary>
	/// Index i goes straight into Player, so the manager must report no more participants than
	/// Player has slots.
	/// </summary>
	void Initialize() {
		for (int i = 0; i < Singlton<HRDerbyManager>.I.GetParticipantCount(); i++) {
			HRDerby_Participant _participant = Singlton<HRDerbyManager>.I.GetParticipant(i);
			Player[i].OnEnter(_participant.Card);
		}
	}

	public void SetPlayerEliminated(int playerIdx) {
		Player [playerIdx].SetPlayerEliminated ();
	}

	public void OnEnter() {
		gameObject.SetActive (true);

		for(int i = 0; i < VSRound1.Length; i++) VSRound1[i].SetActive (false);
		for(int i = 0; i < VSRound2.Length; i++) VSRound2[i].SetActive (false);
		VSRound3.SetActive (false);

		// Match index i is also the marker index, so round 0 can use at most four matches and
		// round 1 at most two. A current round outside 0 to 2 leaves every marker hidden.
		for(int i = 0; i < Singlton<HRDerbyManager>.I.GetRound (Singlton<HRDerbyManager>.I.m_CurRound ).GetMatchCount(); i++) {
			HRDerby_Match _match = Singlton<HRDerbyManager>.I.GetRound (Singlton<HRDerbyManager>.I.m_CurRound ).GetMatch(i);
			HRDerby_Participant _participant_A = Singlton<HRDerbyManager>.I.GetParticipant(_match.Seed_A);
			HRDerby_Participant _participant_B = Singlton<HRDerbyManager>.I.GetParticipant(_match.Seed_B);

			if(_participant_A.IsMyPlayer || _participant_B.IsMyPlayer) {
				switch(Singlton<HRDerbyManager>.I.m_CurRound) {
				case 0: VSRound1[i].SetActive (true); break;
				case 1: VSRound2[i].SetActive (true); break;
				// In the final, the marker stays hidden once a winner is decided.
				case 2: if(!_match.IsWinnerDecide) 	VSRound3.SetActive (true); break;
				}
			}
		}
	}

	public void OnExit() {
		gameObject.SetActive (false);
	}
}
