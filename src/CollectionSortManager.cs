using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player dictionary's filters: Init reads the player book with each player's team,
/// division and position from the tables; DecordingList gives the book's player UIDs, in table
/// order, that pass the special edition, division, team, position and name filters.
/// </summary>
public class CollectionSortManager
{
	class BookEntry
	{
		public PlayerBookInfomation m_Book;
		public BPlayer m_Player;
		public int m_Division;
	}

	List<BookEntry> m_BookList = new List<BookEntry>();
	Dictionary<byte, TeamID> m_TeamList;

	public void Init()
	{
		TBLManager tblManager = GlobalData.GetLevelManager().m_TBLManager;
		BCollection_PlayerBookTBL bookTBL = tblManager.GetTable(TBL_NAME.eTN_PLAYERBOOK_TBL) as BCollection_PlayerBookTBL;
		BPlayerTBL playerTBL = tblManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		m_TeamList = (tblManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL).GetTBL();

		m_BookList.Clear();
		foreach (PlayerBookInfomation book in bookTBL.GetTBL().Values)
		{
			BookEntry entry = new BookEntry();
			entry.m_Book = book;
			// A book entry without its player in the player table can't be shown or filtered.
			if (!playerTBL.FindFromTBL(book.uID, out entry.m_Player))
			{
				Debug.LogWarning("CollectionSortManager: no player " + book.uID);
				continue;
			}
			TeamID team;
			if (m_TeamList.TryGetValue((byte)entry.m_Player.m_TeamNo, out team))
				entry.m_Division = team.m_Division;
			m_BookList.Add(entry);
		}
	}

	/// <summary>
	/// A new list each call. A team of 0 is every team of the division; eLD_NONE every division.
	/// </summary>
	public List<uint> DecordingList(HAVESECARD eSE, LEAGUE_DIVISION eDivision, int nTeam, SELECTPLAYERPOSITION ePosition, SELECTNAMEALPHABET eAlphabet)
	{
		List<uint> result = new List<uint>();
		foreach (BookEntry entry in m_BookList)
		{
			if (eSE != HAVESECARD.ALL && entry.m_Book.HaveSE != (eSE == HAVESECARD.HAVE))
				continue;
			if (eDivision != LEAGUE_DIVISION.eLD_NONE && entry.m_Division != (int)eDivision)
				continue;
			if (nTeam != 0 && entry.m_Player.m_TeamNo != nTeam)
				continue;
			if (!IsPosition(entry.m_Player, ePosition))
				continue;
			if (!IsAlphabet(entry.m_Book.Name, eAlphabet))
				continue;
			result.Add(entry.m_Book.uID);
		}
		return result;
	}

	/// <summary>
	/// The division's team UIDs in UID order, or null when it has none (eLD_NONE).
	/// </summary>
	public List<int> GetDivisionTeamList(LEAGUE_DIVISION eDivision)
	{
		List<int> teams = new List<int>();
		foreach (TeamID team in m_TeamList.Values)
		{
			if (team.m_Division == (int)eDivision)
				teams.Add(team.m_UID);
		}
		if (teams.Count == 0)
			return null;
		teams.Sort();
		return teams;
	}

	static bool IsPosition(BPlayer player, SELECTPLAYERPOSITION ePosition)
	{
		bool bPitcher = player.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER;
		switch (ePosition)
		{
		case SELECTPLAYERPOSITION.BATTER: return !bPitcher;
		case SELECTPLAYERPOSITION.PITCHER: return bPitcher;
		case SELECTPLAYERPOSITION.STARTER_PITCHER: return bPitcher && player.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SPITCHER;
		case SELECTPLAYERPOSITION.RELIEVERPITCHER:
			return bPitcher && (player.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_RPITCHER
				|| player.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_LRPITCHER
				|| player.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SUPITCHER);
		case SELECTPLAYERPOSITION.CLOSER: return bPitcher && player.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_CPITCHER;
		case SELECTPLAYERPOSITION.OUTFIELDER:
			return player.m_MainPosition >= BPLAYER_DEF_POSITION.eBPDP_LFMAN && player.m_MainPosition <= BPLAYER_DEF_POSITION.eBPDP_RFMAN;
		case SELECTPLAYERPOSITION.INFIELDER:
			// The catcher counts as an infielder, as the book's position icons have it.
			return player.m_MainPosition >= BPLAYER_DEF_POSITION.eBPDP_CATCHER && player.m_MainPosition <= BPLAYER_DEF_POSITION.eBPDP_SSMAN;
		}
		return true;
	}

	/// <summary>
	/// By the first letter of the book name.
	/// </summary>
	static bool IsAlphabet(string strName, SELECTNAMEALPHABET eAlphabet)
	{
		if (eAlphabet == SELECTNAMEALPHABET.ALL)
			return true;
		if (string.IsNullOrEmpty(strName))
			return false;
		char c = char.ToUpperInvariant(strName[0]);
		switch (eAlphabet)
		{
		case SELECTNAMEALPHABET.AtoE: return c >= 'A' && c <= 'E';
		case SELECTNAMEALPHABET.FtoJ: return c >= 'F' && c <= 'J';
		case SELECTNAMEALPHABET.KtoO: return c >= 'K' && c <= 'O';
		case SELECTNAMEALPHABET.PtoT: return c >= 'P' && c <= 'T';
		case SELECTNAMEALPHABET.UtoZ: return c >= 'U' && c <= 'Z';
		}
		return false;
	}
}
