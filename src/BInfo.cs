/*
 * Holds the baseball game's player data: card stats, field positions, equipment parts, scouting
 * reports and hit parameters. Two table classes read comma-separated text assets from the asset
 * bundle manager line by line, one record per line, into dictionaries keyed by each record's UID.
 * Initialize must run before any lookup, because the dictionaries stay empty until then. A card's
 * effective stats are its base values plus a monthly bonus, and the static GetCard helpers reach
 * the loaded card table through the global level manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPlayerPosition(플레이어).txt
public class BPlayerPositionId
{
	public byte m_UID;
	public String m_FullPosition;		//투수   원바운드
	public String m_InitialPosition;	//P  쓰로우 볼
}

public class BPlayerPosition
{
	public UInt32    m_UID;
	/// <summary>
	/// One slot per BPLAYER_POSITION value, indexed by that enum.
	/// </summary>
	public Int16[] m_Position = new Int16[(int)BPLAYER_POSITION.eBPP_MAX];		
}


////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPlayerCard.txt
public class BPlayerCard
{
	public  UInt32 m_UID;
	public  PLAYERCARD_KIND m_Kind;
	public  UInt32 m_Grade;
	public  UInt32 m_PlayerUID;
	public  String m_PhotoFileName = String.Empty;
	public  UInt32    m_HitParamUID         = 0;
	
	/// <summary>
	/// Base ratings indexed by the stat enums, filled from the table in enum order; the monthly
	/// arrays below are added on top by the GetStat getters.
	/// </summary>
	public  int[]   m_StatCommon    = new int[(int)BPLAYER_STATCOMMON.eBPS_MAX];
	public  int[]   m_StatBatter    = new int[(int)BPLAYER_STATBATTER.eBPSB_MAX];
	public  uint    m_PitcherControl = 0;
	public  uint    m_PitcherSpeed = 0;
	/// <summary>
	/// One slot per BPLAYER_PITCH value, indexed by that enum.
	/// </summary>
	public  int[]   m_PitcherPitch   = new int[(int)BPLAYER_PITCH.eBP_MAX];
	/// <summary>
	/// Per-pitch rating, read as the second column of each pitch pair; GetOveroll uses its largest
	/// entry as the pitcher's best-pitch term.
	/// </summary>
	public  int[]   m_PitchValue = new int[(int)BPLAYER_PITCH.eBP_MAX];
	public  int     m_MixTryCount = 0;
	

	/// <summary>
	/// Monthly bonus, stored apart from the base so the combined getters can add the two and
	/// GetMonthStatAVG can total the bonus alone.
	/// </summary>
	public int[]   m_StatCommonByMonth	= new int[(int)BPLAYER_STATCOMMON.eBPS_MAX];				//월간성적
	public int[]   m_StatBatterByMonth	= new int[(int)BPLAYER_STATBATTER.eBPSB_MAX];				//월간성적
	public int     m_PitcherControlByMonth = 0;
	public int     m_PitcherSpeedByMonth = 0;

	public int GetCommonMonth(BPLAYER_STATCOMMON eType)
	{
		return m_StatCommonByMonth[(int)eType];
	}

	public int GetBatterMonth(BPLAYER_STATBATTER eType)
	{
		return m_StatBatterByMonth[(int)eType];
	}

	public int GetPitcherControlMonth()
	{
		return m_PitcherControlByMonth;
	}
	public int GetPitcherSpeedMonth()
	{
		return m_PitcherSpeedByMonth;
	}

	/// <summary>
	/// Effective value is base plus monthly, e.g. base 60 with bonus 5 gives 65.
	/// </summary>
	public int GetStatCommon(BPLAYER_STATCOMMON eType)
	{
		return m_StatCommon[(int)eType]+m_StatCommonByMonth[(int)eType];
	}

	public int GetStatBatter(BPLAYER_STATBATTER eType)
	{
		return m_StatBatter[(int)eType] + m_StatBatterByMonth[(int)eType];
	}

	public UInt32 GetStatPitcherControl()
	{
		// A uint plus an int is computed as a long, then cast back, e.g. 50 + 3 gives 53.
		return (uint)(m_PitcherControl + m_PitcherControlByMonth);
	}

	public UInt32 GetStatPitcherSpeed()
	{
		return (uint)(m_PitcherSpeed + m_PitcherSpeedByMonth);
	}

	/// <summary>
	/// Returns a plain sum of monthly bonuses, not divided by the term count. Batters count five
	/// terms and pitchers four. Example batter: contact 4 and 6 average to 5, then power 2, throw
	/// 1, speed 0 and defense 3 give 11. The contact average uses integer division, so 4 and 5 give
	/// 4.
	/// </summary>
	public int GetMonthStatAVG(bool bBatter)
	{
		int nAvg = 0;
		if (bBatter)
		{
			nAvg += (m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_VSL_CONTACT] + m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_VSR_CONTACT]) / 2; //(내야안타+안타)/2
			nAvg += m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_BATTER_POWER];		//장타력
			nAvg += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_THROW];				//송구력
			nAvg += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_SPEED];				//주루력
			nAvg += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_DEFENSE];			//수비력
		}
		else
		{
			nAvg += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_RECOVERY];			//회복력
			nAvg += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_SPRITS];			//연투능력
			nAvg += m_PitcherControlByMonth;						//제구
			nAvg += m_PitcherSpeedByMonth;						//구속
			// For pitchers the fifth term, the best pitch, adds nothing here, since pitch values
			// have no monthly bonus.
			nAvg += 0;				//최고 구질

		}
		return nAvg;
	}

	/// <summary>
	/// Same formula as GetMonthStatAVG but on effective stats. Pitchers add the highest
	/// m_PitchValue, e.g. values {30, 55, 0} add 55. Because nMaxPitch starts at 0, negative pitch
	/// values add nothing.
	/// </summary>
	public int GetOveroll(bool bBatter)
	{
		int nAvg = 0;
		if (bBatter)
		{
			nAvg += (GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) + GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT)) / 2; //(내야안타+안타)/2
			nAvg += GetStatBatter(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);		//장타력
			nAvg += GetStatCommon(BPLAYER_STATCOMMON.eBPS_THROW);				//송구력
			nAvg += GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPEED);				//주루력
			nAvg += GetStatCommon(BPLAYER_STATCOMMON.eBPS_DEFENSE);			//수비력
		}
		else
		{
			nAvg += GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY);			//회복력
			nAvg += GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPRITS);			//연투능력
			nAvg += (int)GetStatPitcherControl();						//제구
			nAvg += (int)GetStatPitcherSpeed();						//구속

			int nMaxPitch = 0;
			for (int i = 0; i < m_PitchValue.Length; i++)
			{
				if (m_PitchValue[i] > nMaxPitch)
				{
					nMaxPitch = m_PitchValue[i];
				}
			}
			nAvg += nMaxPitch;	//최고 구질
		}
		return nAvg;
	}
}

/// <summary>
/// Card table keyed by card UID, registered under eTN_PLAYERCARD_TBL.
/// </summary>
public class BPlayerCardTBL : ClassObject
{
	Dictionary<UInt32,BPlayerCard>	m_PlayerCardTBL;
	
	public BPlayerCardTBL() {m_PlayerCardTBL = new Dictionary<UInt32,BPlayerCard>();}
	~BPlayerCardTBL() { m_PlayerCardTBL = null; }
	override public int GetClassType(){ return (int)TBL_NAME.eTN_PLAYERCARD_TBL;}
	
	/// <summary>
	/// Each line is one card, with columns read in a fixed order by nIndex. A line that is empty,
	/// too short or has a non-numeric field throws from Parse or the array index, and nothing here
	/// catches it, so the load stops there. A duplicate UID throws from Add.
	/// </summary>
	bool LoadData( string tblName )
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL( tblName) as TextAsset;
		if( tFile == null )
		{
			Debug.LogError(" BPlayerCardTBL LoadData Resource Error!!" );
			return false;
		}
		
		MemoryStream	msStream		= new MemoryStream( tFile.bytes );
		StreamReader	sr			= new StreamReader( msStream, System.Text.Encoding.UTF8 );
		
		string  szLine		= null;
		while( !sr.EndOfStream )
		{
			szLine = sr.ReadLine();
			string[] split = szLine.Split(',');
			BPlayerCard tData		= new BPlayerCard();
			int nIndex = 0;
			tData.m_UID				= UInt32.Parse( split[nIndex++] );
			tData.m_Kind 			= (PLAYERCARD_KIND)UInt32.Parse( split[nIndex++] );
			tData.m_Grade			= UInt32.Parse( split[nIndex++] );
			tData.m_PlayerUID 		= UInt32.Parse( split[nIndex++] );
			// The column after the player UID is stepped over and not stored.
			nIndex++;
			tData.m_PhotoFileName	= split[nIndex++];
			// Four columns after the photo name are stepped over unread, so the common stats start
			// after them.
			nIndex++;
			nIndex++;
			nIndex++;
			nIndex++;
			for( int i = 0 ; i < (int)BPLAYER_STATCOMMON.eBPS_MAX ; i++ )
			{
				tData.m_StatCommon[i] = int.Parse( split[nIndex++] );
			}
			for( int i = 0 ; i < (int)BPLAYER_STATBATTER.eBPSB_MAX ; i++ )
			{
				tData.m_StatBatter[i] = int.Parse( split[nIndex++] );	
			}
			// The hit-parameter UID sits between the batter stats and the pitcher columns.
			tData.m_HitParamUID 	= UInt32.Parse( split[nIndex++] );

			tData.m_PitcherControl	= UInt32.Parse( split[nIndex++] );
			tData.m_PitcherSpeed 	= UInt32.Parse( split[nIndex++] );
			// Each pitch takes two consecutive columns, kind then value, so this loop consumes 2 *
			// eBP_MAX fields.
			for( int i = 0 ; i < (int)BPLAYER_PITCH.eBP_MAX ; i++ )
			{
				tData.m_PitcherPitch[i] 	= int.Parse( split[nIndex++] );
				tData.m_PitchValue[i] 	= int.Parse( split[nIndex++] );
			}

			// The mix try count follows the pitch pairs; the monthly columns come after it in the
			// same enum order as the base stats.
			tData.m_MixTryCount		= int.Parse( split[nIndex++] );


			for( int i = 0 ; i < (int)BPLAYER_STATCOMMON.eBPS_MAX ; i++ )
			{
				tData.m_StatCommonByMonth[i] = int.Parse( split[nIndex++] );
			}
			for( int i = 0 ; i < (int)BPLAYER_STATBATTER.eBPSB_MAX ; i++ )
			{
				tData.m_StatBatterByMonth[i] = int.Parse( split[nIndex++] );	
			}
			tData.m_PitcherControlByMonth		= int.Parse( split[nIndex++] );
			tData.m_PitcherSpeedByMonth   		= int.Parse( split[nIndex++] );
			// The last column of the line is stepped over without being stored.
			nIndex++;

			m_PlayerCardTBL.Add(tData.m_UID, tData );
		}
		
		Debug.LogWarning( "-Player Data " + m_PlayerCardTBL.Count + " Loaded!!" );
		
		sr.Close();
		msStream.Close();
		return true;
	}
	
	public bool Initialize( string tblName )
	{
		return LoadData(tblName);
	}
	
	/// <summary>
	/// pData is null when the key is absent, and the method returns false.
	/// </summary>
	public bool FindFromTBL( UInt32 playerID, out BPlayerCard pData )
	{
		if(m_PlayerCardTBL.TryGetValue( playerID, out pData ) )
		{
			return true;
		}
		return false;
	}

	public BPlayerCard GetRandomPlayer()
	{
		// Random.Range with int arguments excludes the upper bound, so the index falls in
		// 0..Count-1. The loop then walks the dictionary's enumeration order to that position.
		// With an empty table the loop never runs and null comes back.
		int randomIndex = UnityEngine.Random.Range(0, m_PlayerCardTBL.Count);
		int i = 0;
		foreach (KeyValuePair<uint, BPlayerCard> data in m_PlayerCardTBL)
		{
			if(i == randomIndex)
			{
				return data.Value;
			}
			i++;
		}
		return null;
	}
	
	/// <summary>
	/// Selects cards whose m_Grade equals usKind and pairs each with its player record from
	/// pPlayerTBL. Cards whose player UID is not found are left out. Keys are the card objects
	/// themselves.
	/// </summary>
	public Dictionary<BPlayerCard,BPlayer> FindItemRule( BPlayerTBL pPlayerTBL, ushort usKind )
	{
		Dictionary<BPlayerCard,BPlayer>	mList = new Dictionary<BPlayerCard,BPlayer>();
		foreach (KeyValuePair<uint, BPlayerCard> data in m_PlayerCardTBL)
		{
			if (data.Value.m_Grade == usKind)
			{
				BPlayer pPlayer = null;
				if (pPlayerTBL.FindFromTBL(data.Value.m_PlayerUID, out pPlayer))
				{
					mList.Add(data.Value, pPlayer);
				}
			}
		}
		
		
		return mList;
	}

	/// <summary>
	/// Linear scan that returns the first card in enumeration order matching both the player UID
	/// and the kind, or null.
	/// </summary>
	public BPlayerCard _GetCard(UInt32 PlayerUID, PLAYERCARD_KIND Kind)
	{
		foreach (KeyValuePair<uint, BPlayerCard> data in m_PlayerCardTBL)
		{
			if (data.Value.m_Kind == Kind && data.Value.m_PlayerUID == PlayerUID)
			{
				return data.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Fetches the table from the level manager's table manager. If that entry is not a
	/// BPlayerCardTBL, the cast gives null and the next call throws.
	/// </summary>
	static public BPlayerCard GetCard(UInt32 PlayerUID, PLAYERCARD_KIND Kind)
	{
		BPlayerCardTBL pTBLCard = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
		return pTBLCard._GetCard(PlayerUID, Kind);
	}

	/// <summary>
	/// Returns null when no card has this UID.
	/// </summary>
	static public BPlayerCard GetCard(UInt32 ID)
	{
		BPlayerCardTBL pTBLCard = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard Data = null;
		pTBLCard.FindFromTBL(ID, out Data);
		return Data;
	}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPartsParts.txt

public class BPartsFormPitch
{
	public uint	FormPitchID;
	/// <summary>
	/// One pitch motion ID per BPLAYER_PITCH slot.
	/// </summary>
	public uint[]	PitchmotionList	= new uint[(int)BPLAYER_PITCH.eBP_MAX];
}


////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPartsIteml.txt

public class BPartsItem
{
	public UInt32	m_UID;
	public String	m_Name;
	public ITEM_EQUIP m_EquipType;
	public String m_MeshName;
	public String m_textureName;
}

public class BPlayerPartsItem
{
	public UInt32	m_UID;
	public String	m_Name;
	public ITEM_EQUIP m_EquipType;
	public String m_MeshName;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
//CItemParts.txt
public class BPlayerParts
{
	public UInt32	m_UID;
	public UInt32	m_BodyType;
	public String   m_MotionFileNmae;
	public int      m_FormHit = 0;
	public int      m_FormHit2 = 0;
	public int      m_FormThrow = 0;
	public int      m_FormDefence = 0;
	public String	m_PartsNameTexture;

	/// <summary>
	/// Attack and defence equipment entries, one slot per ITEM_EQUIP value.
	/// </summary>
	public int[] m_AtkEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
	public int[] m_defEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
	public byte  m_bShirtsStyle = 0;
	public byte  m_bPantsStyle = 0;
	public byte  m_bCapStyle = 0;

	
	public BPlayerParts() {}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPlayerReportBatter.txt 투수보고서
public class BPlayerReportPitcher
{
	public UInt32		m_UID;
	public byte[]		m_PitcherCourse;
	public sbyte[]		m_PitcherPitch;

	/// <summary>
	/// Arrays are sized here from the enums, so the index getters below accept any value below the
	/// MAX entry.
	/// </summary>
	public BPlayerReportPitcher()
	{
		m_PitcherCourse = new byte[(int)BPLAYER_COURSE.eBPC_MAX];
		m_PitcherPitch = new sbyte[(int)BPLAYER_PITCH.eBP_MAX];
	}

	public byte GetCourseData(BPLAYER_COURSE bCourse)
	{
		return m_PitcherCourse[(int)bCourse];
	}

	public sbyte GetPitchData(BPLAYER_PITCH bPitch)
	{
		return m_PitcherPitch[(int)bPitch];
	}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPlayerReportBatter.txt 타자보고서
public class BPlayerReportBatter
{
	public UInt32		m_UID;
	public float[]		m_BatterCourse;
	public byte[]		m_BatterPitch;

	public BPlayerReportBatter()
	{
		m_BatterCourse = new float[(int)BPLAYER_COURSE.eBPC_MAX];
		m_BatterPitch = new byte[(int)BPLAYER_PITCH.eBP_MAX];
	}

	public float GetCourse(BPLAYER_COURSE bCourse)
	{
		return m_BatterCourse[(int)bCourse];
	}

	public byte GetPitch(BPLAYER_PITCH bPitch)
	{
		return m_BatterPitch[(int)bPitch];
	}
}

/// <summary>
/// Batter report table keyed by UID, registered under eTN_PLAYER_REPORTBATTER_TBL.
/// </summary>
public class BPlayerReportBatterTBL : ClassObject
{
	Dictionary<UInt32,BPlayerReportBatter>	m_PlayerReportBatterTBL;

	public BPlayerReportBatterTBL(){m_PlayerReportBatterTBL = new Dictionary<UInt32,BPlayerReportBatter>();}
	~BPlayerReportBatterTBL(){m_PlayerReportBatterTBL = null;}
	override public int GetClassType(){ return (int)TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL;}
	
	/// <summary>
	/// Each line holds a UID, one unread column, one float per course and one byte per pitch. Bad
	/// or short lines throw, and a duplicate UID throws from Add.
	/// </summary>
	bool LoadData( string tblName )
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL( tblName) as TextAsset;
		if( tFile == null )
		{
			Debug.LogError(" BPlayerReportBatterTBL LoadData Resource Error!!" );
			return false;
		}

		MemoryStream msStream = new MemoryStream( tFile.bytes );
		StreamReader sr = new StreamReader( msStream, System.Text.Encoding.UTF8 );
		
		string szLine = null;
		while (!sr.EndOfStream)
		{
			szLine = sr.ReadLine();
			string[] split = szLine.Split(',');
			BPlayerReportBatter tData = new BPlayerReportBatter();
			int nIndex = 0;
			tData.m_UID = UInt32.Parse(split[nIndex++]);
			// The second column is stepped over and not stored.
			nIndex++;

			for (BPLAYER_COURSE i = BPLAYER_COURSE.eBPC_LU; i < BPLAYER_COURSE.eBPC_MAX; i++)
			{
				// Parsed with the invariant culture, so a locale with comma decimals does not
				// misread these values; the comma split already forbids commas inside a field.
				tData.m_BatterCourse[(int)i] = System.Convert.ToSingle(split[nIndex++], System.Globalization.CultureInfo.InvariantCulture);
			}

			// Loop bound is eBP_MAX to match the array size set in the constructor.
			for (BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; i < BPLAYER_PITCH.eBP_MAX; i++)
			{
					// Byte.Parse throws for values outside 0 to 255.
					tData.m_BatterPitch[(int)i] = Byte.Parse(split[nIndex++]);
			}

			m_PlayerReportBatterTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PlayerReportBatterTBL Data " + m_PlayerReportBatterTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}
	public bool Initialize( string tblName )
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL( UInt32 playerID, out BPlayerReportBatter pData )
	{
		if(m_PlayerReportBatterTBL.TryGetValue( playerID, out pData ) )
		{
			return true;
		}
		return false;
	}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
//CBPlayerHitParam.txt
public class BPlayerHitParam
{
	public UInt32		m_UID;
	public float[] 		m_afParam;

	public BPlayerHitParam()
	{
		// One tuning value per HIT_PARAM entry, read back by GetParam through the enum index.
		m_afParam = new float[(int)HIT_PARAM.eHP_MAX];
	}
	~BPlayerHitParam()
	{
		m_afParam = null;
	}
	
	public float GetParam( HIT_PARAM hitParam )
	{
		return m_afParam[(int)hitParam];
	}
}
