/*
 * Three save records each keep one value of the shared GameDataStorage in its own SQLite table,
 * and plain holders carry team, currency, trade and season history state. Each record gives a
 * table name and a two-column schema (Version integer, SaveData blob). Its query-level
 * WriteData/ReadData bind or parse one row, and its parameterless WriteData/ReadData/DeleteData
 * send the record to m_SQLManager under save group eSQ_SAVEDATA_1_DATA. Values are stored as their
 * decimal text through BinaryWriter and read back with int.Parse, so the write and read sides must
 * stay matched. PersonalData's Check methods compare a cost with a held balance and, when it is
 * short, open a popup and return false.
 */
using UnityEngine;
using System.IO;
using System;
using System.Linq;

/// <summary>
/// Save record for m_GameDataStorage.m_StarPackageDay, kept as one row in the "StarPackageDB"
/// table.
/// </summary>
public class StarPackageDB : SQLInterface
{
	public int m_Version = 0;
	public bool m_Read = false;

	/// <summary>
	/// The field initializer runs on every construction, so GlobalData.GetLevelManager() must
	/// already return a level manager whenever an instance is created. The storage reference is
	/// captured once and is not refreshed later.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	public StarPackageDB()
	{
	}
	
	public string GetTableName()
	{
		return "StarPackageDB";
	}
	
	/// <summary>
	/// WriteData binds values in this column order (Version, then SaveData) and then the row id.
	/// Adding or reordering a column here means changing the Bind calls to match.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		
		nSQLSchema.m_TableName = GetTableName();
		
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}
	
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		// Bind order matters: version first, blob second, row id last.
		qr.Bind(m_Version);
		
		// BinaryWriter.Write(string) writes a length prefix and then UTF-8 bytes. For example, day
		// 12 becomes the text "12" and is stored as 3 bytes: length 2, then '1' and '2'.
		writer.Write(m_GameDataStorage.m_StarPackageDay.ToString());
		
		// ToArray returns the bytes written so far as a separate array, so closing the stream
		// afterwards does not touch the bound blob.
		qr.Bind(stream.ToArray());			
		qr.Bind(nRowID);
		
		stream.Close();
		writer.Close();
		
		stream = null;
		writer = null;
	}
	
	public void ReadData(SQLiteQuery qr)
	{
		int nVersion = qr.GetInteger("Version");
		byte[] StoryData = qr.GetBlob("SaveData");
		
		MemoryStream stream = new MemoryStream(StoryData);
		stream.Seek(0, SeekOrigin.Begin);
		BinaryReader reader = new BinaryReader(stream);
		
		// ReadString reads the length prefix and then the text, which mirrors WriteData. An empty
		// blob makes ReadString throw EndOfStreamException, and non-numeric text makes int.Parse
		// throw FormatException. Nothing here catches either exception, so it leaves ReadData.
		m_GameDataStorage.m_StarPackageDay = int.Parse(reader.ReadString());

		stream.Close();
		reader.Close();
		
		stream = null;
		reader = null;
	}
	
	/// <summary>
	/// While the tutorial manager reports active, this returns true without touching the database,
	/// so callers see success and nothing is saved.
	/// </summary>
	public bool WriteData()
	{		
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		// On success m_Read is also set, the same as after a read, which marks this record as
		// matching the stored row.
		if(m_GameDataStorage.m_SQLManager.UpdateDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
			Debug.LogError("m_StarPackageDay :: WriteData Errer Table" + GetTableName());
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Loads the row through ReadDB, which is expected to call back into ReadData(SQLiteQuery). It
	/// returns false only when ReadDB fails, and in that case m_Read keeps its previous value.
	/// </summary>
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.ReadDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Returns false only when DeleteDB reports failure. m_Read is not cleared, so it can stay true
	/// after the row is removed.
	/// </summary>
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.DeleteDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == false)
		{
			bResult = false;
		}
		
		return bResult;
	}	
}

/// <summary>
/// Save record for m_GameDataStorage.m_TutorialDay in the "TutorialDayDB" table. Its flow is the
/// same as StarPackageDB's, including the tutorial-active skip in its public save, load and delete
/// methods.
/// </summary>
public class TutorialDB : SQLInterface
{
	public int m_Version = 0;
	public bool m_Read = false;
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	public TutorialDB()
	{
	}
	
	public string GetTableName()
	{
		return "TutorialDayDB";
	}
	
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		
		nSQLSchema.m_TableName = GetTableName();
		
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}
	
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		qr.Bind(m_Version);		
		// Stored as length-prefixed decimal text, for example day 3 becomes "3"; ReadData parses
		// it back with int.Parse.
		writer.Write(m_GameDataStorage.m_TutorialDay.ToString());
		qr.Bind(stream.ToArray());			
		qr.Bind(nRowID);
		
		stream.Close();
		writer.Close();
		
		stream = null;
		writer = null;
	}
	
	public void ReadData(SQLiteQuery qr)
	{
		int nVersion = qr.GetInteger("Version");
		byte[] StoryData = qr.GetBlob("SaveData");
		
		MemoryStream stream = new MemoryStream(StoryData);
		stream.Seek(0, SeekOrigin.Begin);
		BinaryReader reader = new BinaryReader(stream);
		
		// A blob that does not hold numeric text throws here rather than leaving m_TutorialDay
		// unchanged.
		m_GameDataStorage.m_TutorialDay = int.Parse(reader.ReadString());
	
		stream.Close();
		reader.Close();
		
		stream = null;
		reader = null;
	}
	
	public bool WriteData()
	{		
		// During an active tutorial the tutorial day itself is not saved; the method still reports
		// success.
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.UpdateDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
			Debug.LogError("TutorialDB :: WriteData Errer Table" + GetTableName());
		}
		
		return bResult;
	}
	
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.ReadDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
		}
		
		return bResult;
	}
	
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.DeleteDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == false)
		{
			bResult = false;
		}
		
		return bResult;
	}	
}

/// <summary>
/// Save record for the m_GameDataStorage.m_WebPopup flag, stored as the text "1" or "0" in the
/// "WebPopupDB" table.
/// </summary>
public class WebPopupDB : SQLInterface
{
	public int m_Version = 0;
	public bool m_Read = false;

	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	public WebPopupDB()
	{
	}
	
	public string GetTableName()
	{
		return "WebPopupDB";
	}
	
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		
		nSQLSchema.m_TableName = GetTableName();
		
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}
	
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		
		qr.Bind(m_Version);
		// The bool is turned into 1 or 0 and then into text, so the blob layout is the same as the
		// other two records.
		writer.Write(((m_GameDataStorage.m_WebPopup == true)? 1 : 0).ToString());
		qr.Bind(stream.ToArray());			
		qr.Bind(nRowID);
		
		stream.Close();
		writer.Close();
		
		stream = null;
		writer = null;
	}
	
	public void ReadData(SQLiteQuery qr)
	{
		int nVersion = qr.GetInteger("Version");
		byte[] StoryData = qr.GetBlob("SaveData");
		
		MemoryStream stream = new MemoryStream(StoryData);
		stream.Seek(0, SeekOrigin.Begin);
		BinaryReader reader = new BinaryReader(stream);
		
		// Only a parsed value of exactly 1 reads back as true. "0", or any other number such as
		// "2", gives false, and non-numeric text throws.
		m_GameDataStorage.m_WebPopup = (int.Parse(reader.ReadString()) == 1)? true : false;

		stream.Close();
		reader.Close();
		
		stream = null;
		reader = null;
	}
	
	public bool WriteData()
	{		
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.UpdateDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
			Debug.LogError("StarPointDB :: WriteData Errer Table" + GetTableName());
		}
		
		return bResult;
	}
	
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.ReadDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == true)
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
		}
		
		return bResult;
	}
	
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive()) return true;
		
		bool bResult = true;
		
		if(m_GameDataStorage.m_SQLManager.DeleteDB(this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA) == false)
		{
			bResult = false;
		}
		
		return bResult;
	}	
}

/// <summary>
/// Holds the player's team identity, server rate and deck.
/// </summary>
public class MyTeamData
{
	public byte m_teamUID = 0;
	public string m_teamName = string.Empty;
	public short m_sServerTeamRate = 0;
	public int m_nTeamDeck = 0;

	/// <summary>
	/// Resets every field to the same defaults as its initializer.
	/// </summary>
	public void ResetMyTeamData()
	{
		m_teamUID = 0;
		m_teamName = string.Empty;
		m_sServerTeamRate = 0;
		m_nTeamDeck = 0;
	}
}

/// <summary>
/// Holds the player's balances (point, cash, mileage, friend point), attendance, VIP and
/// inventory-count state, plus checks that compare a cost with those balances.
/// </summary>
public class PersonalData
{
	public int		m_nGameIndex;
	public int		m_nPoint;
	public int		m_nCash;
	public int		m_nMileage;
	public int		m_FriendPoint;
	public int		m_nCountry;

	public int		AttendanceMonth = 0;
	public int		AttendanceDay = 0;
    public bool bAttendance = false;

	public byte     btVipGrade = 0;
	public int		nTotalVipPoint = 0;
	public int      nExtinctionVipPoint = 0;
	public int      nExtinctionRemainTime = 0;

    public ushort	m_NewMailCount = 0;

	public byte		m_btPitcherInvenCount = 0;
	public byte		m_btBatterInvenCount = 0;
	public byte		m_btUniformInvenCount = 0;
	public byte		m_btCouponInvenCount = 0;
	public byte		m_btNormalInvenCount = 0;
	public byte		m_btCoachInvenCount = 0;

	public int m_nTeamPoint;

	/// <summary>
	/// The constructor zeroes the core balances, mail count and team point; the other fields get
	/// their defaults from their initializers.
	/// </summary>
	public PersonalData()
	{
		m_nGameIndex = 0;
		m_nPoint = 0;
		m_nCash = 0;
		m_nMileage = 0;
		m_FriendPoint = 0;
		m_nCountry = 0;
		m_NewMailCount = 0;
		m_nTeamPoint = 0;
	}

	/// <summary>
	/// Compares the gold cost with m_nPoint. A cost equal to the balance passes: with 500 held, 500
	/// returns true and 501 returns false. When short, an OK/Cancel popup offers the gold charge
	/// screen, and its message depends on the scene and the team-management sub-screen.
	/// </summary>
	public bool CheckGold(int nGold)
	{
		if(nGold > m_nPoint)
		{
			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
			{
				// The direct cast throws if the game manager is another type. If it is null, no
				// popup opens but the method still returns false.
				TeamManagementSceneManager scene = (TeamManagementSceneManager)GlobalData.GetGameManager();
				if(scene != null)
				{
					if( scene.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_TRADE)
					{
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(220488u), false,
																			 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(false, true, false);},
																			 null, null, null, null,
																			 false));
					}
					else if( scene.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_RANKUP)
					{
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(1019131u), false,
																			 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(false, true, false);},
																			 null, null, null, null,
																			 false));
					}
					else
					{
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(220509u), false,
																			 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(false, true, false);},
																			 null, null, null, null,
																			 false));
					}
				}
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																	 BCommonStringTBL.GetStringG(220509u), false,
																	 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(false, true, false);},
																	 null, null, null, null,
																	 false));				
			}

			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Same scene-based message choice as CheckGold, but checked against m_nCash. When the
	/// eGCOM_INAPP_CHARGE setting is 1, the popup offers the cash charge screen; with any other
	/// value, a plain OK popup with a fixed message opens instead.
	/// </summary>
	public bool CheckCash(int nCash)
	{
		if(nCash > m_nCash)
		{
			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
			{
				TeamManagementSceneManager scene = (TeamManagementSceneManager)GlobalData.GetGameManager();
				
				if(scene != null)
				{
					if( scene.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_TRADE)
					{
						if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
						{
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																				 BCommonStringTBL.GetStringG(220396u), false,
																				 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeCash(false, true, false);},
																				 null, null, null, null,
																				 false));
						}
						else
						{
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
																					 BCommonStringTBL.GetStringG(1006012u), false,
																					 null, null, ""));
						}
					}
					else if( scene.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_RANKUP)
					{
						if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
						{
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																				 BCommonStringTBL.GetStringG(1019132u), false,
																				 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeCash(false, true, false);},
																				 null, null, null, null,
																				 false));
						}
						else
						{
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
																					 BCommonStringTBL.GetStringG(1006012u), false,
																					 null, null, ""));
						}
					}
					else
					{
						if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
						{
							GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																				 BCommonStringTBL.GetStringG(220510u), false,
																				 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeCash(false, true, false);},
																				 null, null, null, null,
																				 false));
						}
						else
						{
							GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
																					 BCommonStringTBL.GetStringG(1006012u), false,
																					 null, null, ""));
						}
					}
				}
			}
			else
			{
				if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
				{
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																		 BCommonStringTBL.GetStringG(220510u), false,
																		 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeCash(false, true, false);},
																		 null, null, null, null,
																		 false));
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(1006012u), false,
																			 null, null, ""));
				}
			}

			return false;
		}
		
		return true;
	}

	/// <summary>
	/// A mileage shortfall only opens an OK popup; unlike gold and cash, there is no charge option.
	/// </summary>
	public bool CheckMileage(int nMileage)
	{
		if(nMileage > m_nMileage)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
													   BCommonStringTBL.GetStringG(220945u), false,
													   null, null, ""));
			
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Overload with caller-supplied string ids for the popup title and message. nOneMore picks the
	/// charge arguments (true, false, true) in place of the default (false, true, false).
	/// </summary>
	public bool CheckGold(int nGold, uint title, uint desc, bool nOneMore = false)
	{
		if(nGold > m_nPoint)
		{
			if(nOneMore)
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(title),
																	 BCommonStringTBL.GetStringG(desc), false,
																	 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(true, false, true);},
																	 null, null, null, null,
																	 false));
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(title),
																	 BCommonStringTBL.GetStringG(desc), false,
																	 (GameObject go)=>{ GlobalUIManager.Instance.OnChargeGold(false, true, false);},
																	 null, null, null, null,
																	 false));
			}

			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// A shortfall opens an OK popup with the given string ids and returns false. A cost equal to
	/// the balance passes.
	/// </summary>
	public bool CheckMileage(int nMileage, uint title, uint desc)
	{
		if(nMileage > m_nMileage)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(title),
													   BCommonStringTBL.GetStringG(desc), false,
													   null, null, ""));
			
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Friend-point version of the check: the same popup and return rules as the titled
	/// CheckMileage.
	/// </summary>
	public bool CheckFriendPoint(int nFriendPoint, uint title, uint desc)
	{
		if(nFriendPoint > m_FriendPoint)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(title),
													   BCommonStringTBL.GetStringG(desc), false,
													   null, null, ""));
			
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Method-group callbacks used by CheckData's popups. They pass the same argument sets as the
	/// lambdas in the other checks.
	/// </summary>
	public void OnCashCharge(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeCash(false, true, false);
	}

	public void OnGoldCharge(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(false, true, false);
	}

	public void OnCashChargeOneMore(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeCash(true, false, true);
	}
	
	public void OnGoldChargeOneMore(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeGold(true, false, true);
	}

	/// <summary>
	/// Sends the check to the right balance by buy method. STAR is checked inline against m_nCash,
	/// GOLD and MILEAGE go to the titled overloads with fixed string ids, and any other method
	/// falls through to the friend-point check.
	/// </summary>
	public bool CheckData(eShopTBL_BuyMethod nBuyMethod, int nMoney, bool nOneMore = false)
	{
		if(nBuyMethod == eShopTBL_BuyMethod.STAR)
		{
			 if(nMoney > m_nCash)
			{
				// The charge popup is offered only when the in-app charge setting is exactly 1;
				// otherwise a plain OK popup opens, whatever nOneMore is.
				if(BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
				{
					if(nOneMore)
					{
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(220510u), false,
																			 OnCashChargeOneMore,
																			 null, null, null, null,
																			 false));
					}
					else
					{
						GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(220510u), false,
																			 OnCashCharge,
																			 null, null, null, null,
																			 false));
					}
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u),
																			 BCommonStringTBL.GetStringG(1006012u), false,
																			 null, null, ""));
				}

				return false;
			}
			return true;
		}
		else if(nBuyMethod == eShopTBL_BuyMethod.GOLD)
		{
			// nOneMore is passed through, so gold purchases get the same choice of charge
			// arguments.
			return CheckGold(nMoney, 220567u, 220509u, nOneMore);
		}
		else if(nBuyMethod == eShopTBL_BuyMethod.MILEAGE)
		{
			return CheckMileage(nMoney, 220567u, 220945u);
		}
		else
		{
			return CheckFriendPoint(nMoney, 220567u, 7000389u);
		}
	}

	/// <summary>
	/// True once m_nTeamPoint reaches or passes the table maximum; for example, with a maximum of
	/// 100, values 100 and 120 return true and 99 returns false.
	/// </summary>
	public bool CheckTeamPoint()
	{
		int maxValue = BGameCommonTBL.GetTeamPointMax();

		if(m_nTeamPoint >= maxValue)
			return true;

		return false;
	}
}

public class TradeData
{
	public byte		m_btReTrade;
	/// <summary>
	/// Has four trade slots; Init's loop bound of 4 must match this length.
	/// </summary>
	public int[]	m_TradePlayer = new int[4];
	public int		m_nTradeValue;
	public int		m_PAACondition;
	public int		m_SECondition;

	public TradeData()
	{
		Init();
	}

	/// <summary>
	/// Clears the trade slots, the retrade count and the trade value. m_PAACondition and
	/// m_SECondition are left unchanged, so they keep their earlier values across calls.
	/// </summary>
	public void Init()
	{
		for(int i = 0;i < 4;i++)
		{
			m_TradePlayer[i] = 0;
		}
		
		m_btReTrade = 0;
		m_nTradeValue = 0;
	}
};

/// <summary>
/// One season's record: season number, league type, how far the season went and the final rank.
/// </summary>
public class SeasonHistoryData
{
	public int				m_Season;
	public LEAGUE_TYPE		m_SeasonType = LEAGUE_TYPE.eLT_FULL_TIME;
	public SERIES_TYPE		m_SeasonResult = SERIES_TYPE.eST_PENNANT_RACE;
	public int				m_SeasonRank;

	/// <summary>
	/// Restores the same defaults the field initializers set.
	/// </summary>
	public void Init()
	{
		m_Season = 0;
		m_SeasonType = LEAGUE_TYPE.eLT_FULL_TIME;
		m_SeasonResult = SERIES_TYPE.eST_PENNANT_RACE;
		m_SeasonRank = 0;
	}
}
