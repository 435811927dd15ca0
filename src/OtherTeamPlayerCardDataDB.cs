/*
 * Serialises the full card roster of one league team into its own SQLite table, one table per team
 * slot named with the slot index. WriteData(qr, row) writes the team UID and then, for each card
 * type, every card's scalar fields, its per-record values and four variable-length record lists,
 * all as length-prefixed strings. ReadData(qr) reads the UID, finds or creates that team's
 * TeamPlayerData in the league player list, and overwrites its existing cards field by field in
 * the same order. Card counts are not stored, so a read only lines up when each card type holds as
 * many cards as it did when the blob was written. The parameterless methods route through
 * SQLManager on row 1 and are skipped while the tutorial is active.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class OtherTeamPlayerCardDataDB : SQLInterface 
{
    public int m_Version;
    public bool m_Read;
    public string m_TableName;
    /// <summary>
    /// This is the team whose cards WriteData serialises, and it must be set before WriteData is
    /// called; the manager assigns it per slot.
    /// </summary>
    public TeamPlayerData m_TeamPlayerData;

    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public OtherTeamPlayerCardDataDB(int nIdx)
    {
        // Example: slot 7 gives the table name OtherTeamPlayerCardDataDB_7, so each slot gets its
        // own table and its own schema entry.
        m_TableName = "OtherTeamPlayerCardDataDB_" + nIdx.ToString();
    }

    public string GetTableName()
    {
        return m_TableName;
    }

    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();

        nSQLSchema.m_TableName = GetTableName();
        nSQLSchema.AddColumn("Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        MemoryStream m_stMemoryStream = new MemoryStream();
        BinaryWriter m_Writer = new BinaryWriter(m_stMemoryStream);

        qr.Bind(m_Version);

        // The team UID comes first, and the reader uses it to pick which team in the league list
        // receives the cards.
        m_Writer.Write(m_TeamPlayerData.m_teamUID.ToString());

        // Walks card-type indices from 0 through ePT_SUB_PITCHER. Any index equal to none of the
        // first three named types is handled as ePT_SUB_PITCHER. ReadData runs the same loop, so
        // both sides visit the types in the same order.
        for (int i = 0; i < (int)BPLAYER_CARD_TYPE.ePT_SUB_PITCHER + 1; i++)
        {
            BPLAYER_CARD_TYPE ePLAYER_CARD_TYPE;
            if (i == (int)BPLAYER_CARD_TYPE.ePT_STARTING_BATTER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;
            }
            else if (i == (int)BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER;
            }
            else if (i == (int)BPLAYER_CARD_TYPE.ePT_SUB_BATTER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_SUB_BATTER;
            }
            else
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_SUB_PITCHER;
            }

            // The number of cards is taken from the team but never written, which is why the
            // reader depends on the receiving team having the same counts.
            int nMaxCount = m_TeamPlayerData.GetPlayerCardCount(ePLAYER_CARD_TYPE);
            for (int j = 0; j < nMaxCount; j++)
            {
                PlayerCard playerCard = m_TeamPlayerData.GetPlayerCard(ePLAYER_CARD_TYPE, j);
                // Ten scalar fields are written per card in this exact order, and ReadData parses
                // them back in the same order with matching types.
                m_Writer.Write(playerCard.GetUniqueID().ToString());
                m_Writer.Write(playerCard.GetCardID().ToString());
                m_Writer.Write(playerCard.GetTeamID().ToString());
                m_Writer.Write(playerCard.GetDefensePosition().ToString());
                m_Writer.Write(playerCard.GetBattingOrder().ToString());
                m_Writer.Write(playerCard.GetCurrentLeagueStamina().ToString());
                m_Writer.Write(playerCard.GetCurrentLeagueBeforeStamina().ToString());
                m_Writer.Write(playerCard.GetCondition().ToString());
                m_Writer.Write(playerCard.GetBeforeCondition().ToString());
                m_Writer.Write(playerCard.GetCurrentExp().ToString());
                // Three values per record kind: total, month, today. GONG_POINT is the first one
                // saved.
                for (int k = (int)PLAYERCARD_RECORD.GONG_POINT; k < (int)PLAYERCARD_RECORD.MAX; k++)
                {
                    m_Writer.Write(playerCard.GetTotalRecordValue((PLAYERCARD_RECORD)k).ToString());
                    m_Writer.Write(playerCard.GetMonthRecordValue((PLAYERCARD_RECORD)k).ToString());
                    m_Writer.Write(playerCard.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
                }

                // Each record list is written as its count followed by its entries, so the reader
                // knows how many strings to consume.
                m_Writer.Write(playerCard.m_LastHitterRecord.Count.ToString());
                for (int k = 0; k < playerCard.m_LastHitterRecord.Count; k++)
                {
                    m_Writer.Write(playerCard.m_LastHitterRecord[k].ToString());
                }

                // Each entry of this list takes two strings, bat and then record.
                m_Writer.Write(playerCard.m_LastHitterRecordEx.Count.ToString());
                for (int k = 0; k < playerCard.m_LastHitterRecordEx.Count; k++)
                {
                    m_Writer.Write(playerCard.m_LastHitterRecordEx[k].bat.ToString());
                    m_Writer.Write(playerCard.m_LastHitterRecordEx[k].record.ToString());
                }

                m_Writer.Write(playerCard.m_LastHitterRecordMatch.Count.ToString());
                for (int k = 0; k < playerCard.m_LastHitterRecordMatch.Count; k++)
                {
                    m_Writer.Write(playerCard.m_LastHitterRecordMatch[k].ToString());
                }

                m_Writer.Write(playerCard.m_LastHitterRecordBattle.Count.ToString());
                for (int k = 0; k < playerCard.m_LastHitterRecordBattle.Count; k++)
                {
                    m_Writer.Write(playerCard.m_LastHitterRecordBattle[k].ToString());
                }
            }
        }
        qr.Bind(m_stMemoryStream.ToArray());
        qr.Bind(nRowID);

        m_stMemoryStream.Close();
        m_Writer.Close();
        m_stMemoryStream = null;
        m_Writer = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        int nVersion = qr.GetInteger("Version");
        byte[] byTemp = qr.GetBlob("SaveData");
        MemoryStream m_stMemoryStream = new MemoryStream(byTemp);
        m_stMemoryStream.Seek(0, SeekOrigin.Begin);
        BinaryReader m_Reader = new BinaryReader(m_stMemoryStream);

        PlayerCard playerCard;
        int nMaxCount;
        byte uid;
        BPLAYER_CARD_TYPE ePLAYER_CARD_TYPE;

        // The league player list maps team UID to TeamPlayerData, and the team decoded here is
        // looked up or added in it.
        Dictionary<byte, TeamPlayerData> tempLeague = LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList();
        TeamPlayerData receiveData = null;

        // The UID is parsed as a byte, so the stored value must fit in 0..255.
        uid = byte.Parse(m_Reader.ReadString());
        for (int i = 0; i < (int)BPLAYER_CARD_TYPE.ePT_SUB_PITCHER + 1; i++)
        {
            // receiveData is assigned only on the ePT_STARTING_BATTER pass, so that pass must come
            // before any other type reads its cards.
            if (i == (int)BPLAYER_CARD_TYPE.ePT_STARTING_BATTER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;

                if (tempLeague.ContainsKey(uid))
                {
                    receiveData = tempLeague[uid];
                }
                else
                {
                    // A team not yet in the list gets a fresh TeamPlayerData, which the next lines
                    // store under the decoded UID.
                    receiveData = new TeamPlayerData();
                }
                
                receiveData.m_teamUID = uid;
                tempLeague[receiveData.m_teamUID] = receiveData;
            }
            else if (i == (int)BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER;
            }
            else if (i == (int)BPLAYER_CARD_TYPE.ePT_SUB_BATTER)
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_SUB_BATTER;
            }
            else
            {
                ePLAYER_CARD_TYPE = BPLAYER_CARD_TYPE.ePT_SUB_PITCHER;
            }

            // The card count comes from the receiving team, not from the blob. Cards are fetched
            // in place through GetPlayerCard, so existing PlayerCard objects are updated rather
            // than replaced.
            nMaxCount = receiveData.GetPlayerCardCount(ePLAYER_CARD_TYPE);
            // The card table restores maximum stamina below, because that value is not part of the
            // saved data.
            BPlayerCardTBL pBPlayerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

            for (int j = 0; j < nMaxCount; j++)
            {
                playerCard = receiveData.GetPlayerCard(ePLAYER_CARD_TYPE, j);
                playerCard.SetUniqueID(uint.Parse(m_Reader.ReadString()));
                playerCard.SetCardID(uint.Parse(m_Reader.ReadString()));
                playerCard.SetTeamID(byte.Parse(m_Reader.ReadString()));
                playerCard.SetDefensePosition(int.Parse(m_Reader.ReadString()));
                playerCard.SetBattingOrder(int.Parse(m_Reader.ReadString()));
                playerCard.SetLeagueStamina(float.Parse(m_Reader.ReadString()));
                playerCard.SetLeagueBeforeStamina(float.Parse(m_Reader.ReadString()));
                playerCard.SetCondition(int.Parse(m_Reader.ReadString()));
                playerCard.SetBeforeCondition(int.Parse(m_Reader.ReadString()));
                playerCard.SetCurrentExp(float.Parse(m_Reader.ReadString()));

                BPlayerCard playerCardTbl = null;
                // When the card ID is missing from the table, the maximum stamina is left
                // unchanged.
                if (pBPlayerCardTBL.FindFromTBL(playerCard.GetCardID(), out playerCardTbl))
                {
                    playerCard.SetMaxLeagueStamina(playerCardTbl.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                }


               // Uses the same record range and the same total, month, today order as the writer,
               // three strings per record kind.
               for (int k = (int)PLAYERCARD_RECORD.GONG_POINT; k < (int)PLAYERCARD_RECORD.MAX; k++)
                {
                    playerCard.SetTotalRecordValue((PLAYERCARD_RECORD)k, int.Parse(m_Reader.ReadString()));
                    playerCard.SetMonthRecordValue((PLAYERCARD_RECORD)k, int.Parse(m_Reader.ReadString()));
                    playerCard.SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(m_Reader.ReadString()), false);
                }

                // Entries are appended to whatever the card's list already holds.
                int SubCount = int.Parse(m_Reader.ReadString());
                for (int k = 0; k < SubCount; k++)
                {
                    playerCard.m_LastHitterRecord.Add((uint)int.Parse(m_Reader.ReadString()));
                }
                SubCount = int.Parse(m_Reader.ReadString());
                for (int k = 0; k < SubCount; k++)
                {
                    // C# evaluates arguments left to right, so the first string read becomes the
                    // bat value and the second the record, matching the writer.
                    playerCard.m_LastHitterRecordEx.Add(new LastHItterRecord(int.Parse(m_Reader.ReadString()), int.Parse(m_Reader.ReadString())));
                }
                SubCount = int.Parse(m_Reader.ReadString());
                for (int k = 0; k < SubCount; k++)
                {
                    playerCard.m_LastHitterRecordMatch.Add((uint)int.Parse(m_Reader.ReadString()));
                }
                SubCount = int.Parse(m_Reader.ReadString());
                for (int k = 0; k < SubCount; k++)
                {
                    playerCard.m_LastHitterRecordBattle.Add((uint)int.Parse(m_Reader.ReadString()));
                }




            }
        }
        m_stMemoryStream.Close();
        m_Reader.Close();
        m_stMemoryStream = null;
        m_Reader = null;
    }

    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this) == true)
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
            Debug.LogError(m_TableName + " :: WriteData Errer Table" + GetTableName());
        }
        return bResult;
    }

    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        // Once a read or a write has succeeded on this instance, later calls return true without
        // querying the database.
        if (m_Read)
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.ReadDB(this) == true)
        {
            m_Read = true;
        }
        else
        {
            // A failure is not logged here, unlike in WriteData; a missing row simply returns
            // false.
            bResult = false;
        }
        return bResult;
    }

    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.DeleteDB(this) == true)
        {
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
}
