/*
 * Keeps an in-memory list of ball records (point arrays, timing, speeds and two ratios) read from
 * the "TBL/BallData" text table, and lets callers add, edit, delete, look up and step through
 * them. Initialize creates the list and calls LoadDataAndroid, which passes the asset bytes to
 * LoadDataFromStream. SaveData writes the list back in the same line order that the loader reads.
 * New records take IDs from m_LastID, which loading moves past the last loaded ID. The cursor
 * m_currIndex is shared by the current, previous and next getters, and DeleteData resets it to 0.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System;

public class BallDataReader
{
	[HideInInspector]
	public List<BALLDATA> m_BallList;
	/// <summary>
	/// Only DeleteData resets this cursor. Loading replaces the list without moving it, so
	/// GetCurrentBallData checks the bound before indexing.
	/// </summary>
	private int m_currIndex;
	/// <summary>
	/// GetID returns this value and then increments it, so without a prior load the first new
	/// record gets 1000000.
	/// </summary>
	protected int m_LastID = 1000000;
	protected float m_zoneWidth = 1.0f;

	public float ZoneWidth { set { m_zoneWidth = value; } get { return m_zoneWidth; } }

	private int GetID() { return m_LastID++; }

	//시작
	public bool Initialize()
	{
		m_BallList = new List<BALLDATA>();

		ZoneWidth = 1;

		// LoadDataFromStream returns true or throws, so a malformed table surfaces as a parse
		// exception rather than as false.
		return LoadDataAndroid(); 
	}

	//추가
	public void InsertData(string name, int count, Vector3[] SPMax, Vector3[] SPMin,
							float fInTime, float fOutTime, float fMinSpeed, float fMaxSpeed,
							float fThrowViewThrowRatio, float fHitViewThrowRatio)
	{
		BALLDATA data = new BALLDATA();
		data.ID = GetID();
		data.dataname = name;
		data.count = count;
		// Only the first count entries of each argument are copied into new arrays, so both
		// arguments need at least count elements.
		data.SPMax = new Vector3[count];
		data.SPMin = new Vector3[count];

		data.fInTime = fInTime;
		data.fOutTime = fOutTime;
		data.fMinSpeed = fMinSpeed;
		data.fMaxSpeed = fMaxSpeed;
		data.fThrowViewThrowRatio = fThrowViewThrowRatio;
		data.fHitViewThrowRatio = fHitViewThrowRatio;
		//추가될때 좌하,우상 저장
		for (int i = 0; i < count; i++) {
			data.SPMax[i] = SPMax[i];
			data.SPMin[i] = SPMin[i];
		}
		
		m_BallList.Add( data );
	}

	/// <summary>
	/// Adds a record holding only a fresh ID and the name, and returns that same object so the
	/// caller can fill in the rest.
	/// </summary>
	public BALLDATA InsertData(string name)
	{
		BALLDATA data = new BALLDATA();
		data.ID = GetID();
		data.dataname = name;

		m_BallList.Add( data );

		return data;
	}

	//삭제
	public void DeleteData(string name)
	{
		// Only the first record with the matching name is removed. Returning right after Remove is
		// required, because continuing a foreach over a List that has been changed throws.
		foreach (BALLDATA ball in m_BallList)
		{
			if (ball.dataname == name)
			{
				m_BallList.Remove( ball );

				m_currIndex = 0;
				return;
			}
		}

		m_currIndex = 0;
	}

	//초기화
	private void Clear() { m_BallList.Clear(); }

	//로드
	private bool LoadDataFromStream(StreamReader reader)
	{
		Clear();

		string strLine;

		strLine = reader.ReadLine();
		// Layout shared with SaveData: zone width, record count, then for each record its ID,
		// name, point count, count x/y/z lines for SPMax, the same for SPMin, and six float lines.
		// For example, one record with count 2 takes 3+6+6+6 = 21 lines, so the table is 23 lines
		// long.
		ZoneWidth = int.Parse(strLine);

		//파일의 카운트를 가져온다
		strLine = reader.ReadLine();
		int fileCount = int.Parse(strLine);
		Vector3 inputData;
		BALLDATA data = null;

		for (int i = 0; i < fileCount; ++i)
		{
			data = new BALLDATA();

			strLine = reader.ReadLine();
			data.ID = int.Parse(strLine);
			// After the loop, m_LastID holds the last record's ID, which is not necessarily the
			// largest one. The increment after the loop makes the next new ID one above it, so a
			// last ID of 1000004 gives 1000005.
			m_LastID = data.ID;

			strLine = reader.ReadLine();
			data.dataname = strLine;

			strLine = reader.ReadLine();
			data.count = int.Parse(strLine);
			data.SPMax = new Vector3[data.count];
			for( int c = 0; c < data.count; c++ )
			{
				strLine = reader.ReadLine();
				inputData.x = float.Parse(strLine);
				strLine = reader.ReadLine();
				inputData.y = float.Parse(strLine);
				strLine = reader.ReadLine();
				inputData.z = float.Parse(strLine);
				data.SPMax[c] = inputData;
			}
			data.SPMin = new Vector3[data.count];
			for( int c = 0; c < data.count; c++ )
			{
				strLine = reader.ReadLine();
				inputData.x = float.Parse(strLine);
				strLine = reader.ReadLine();
				inputData.y = float.Parse(strLine);
				strLine = reader.ReadLine();
				inputData.z = float.Parse(strLine);
				data.SPMin[c] = inputData;
			}

			strLine = reader.ReadLine();
			data.fInTime = float.Parse(strLine);
			strLine = reader.ReadLine();
			data.fOutTime = float.Parse(strLine);
			strLine = reader.ReadLine();
			data.fMinSpeed = float.Parse(strLine);
			strLine = reader.ReadLine();
			data.fMaxSpeed = float.Parse(strLine);
			strLine = reader.ReadLine();
			data.fThrowViewThrowRatio = float.Parse(strLine);
			strLine = reader.ReadLine();
			data.fHitViewThrowRatio = float.Parse(strLine);

			m_BallList.Add( data );
		}
		m_LastID++;

		reader.Close();
		return true;
	}

	//안드로이드 전용 내부 파일 Load
	public bool LoadDataAndroid()
	{
		// Because of the as cast, a missing or non-text asset gives null here, and reading bytes
		// from null then throws.
		TextAsset textData = Singlton<AssetBundleManager>.I.LoadTBL( "TBL/BallData" ) as TextAsset;

		MemoryStream stream = new MemoryStream( textData.bytes );
		StreamReader streamReader = new StreamReader( stream );

		return LoadDataFromStream( streamReader );
	}

	//세이브
	public void SaveData()
	{
		// CreateText replaces any existing file at this path, which is relative to the working
		// directory.
		FileInfo t = new FileInfo( "./Assets/Resources/BallData.txt" );
		StreamWriter writer = t.CreateText ();

		writer.WriteLine ( ZoneWidth.ToString() );

		//데이터의 카운트를 저장한다.
		writer.WriteLine( m_BallList.Count.ToString() );

		foreach (BALLDATA ball in m_BallList)
		{
			writer.WriteLine( ball.ID.ToString() );
			writer.WriteLine( ball.dataname );

			//좌표의 갯수를 저장한다.
			writer.WriteLine( ball.count.ToString() );
			for( int i = 0; i < ball.count; i++ ) {
				writer.WriteLine( ball.SPMax[i].x.ToString() );
				writer.WriteLine( ball.SPMax[i].y.ToString() );
				writer.WriteLine( ball.SPMax[i].z.ToString() );
			}
			for( int i = 0; i < ball.count; i++ ) {
				writer.WriteLine( ball.SPMin[i].x.ToString() );
				writer.WriteLine( ball.SPMin[i].y.ToString() );
				writer.WriteLine( ball.SPMin[i].z.ToString() );
			}

			writer.WriteLine(ball.fInTime.ToString());
			writer.WriteLine(ball.fOutTime.ToString());
			writer.WriteLine(ball.fMinSpeed.ToString());
			writer.WriteLine(ball.fMaxSpeed.ToString());
			writer.WriteLine(ball.fThrowViewThrowRatio.ToString());
			writer.WriteLine(ball.fHitViewThrowRatio.ToString());
		}
		writer.Close ();
		
	}

	/// <summary>
	/// Linear search that returns the first match, or null when no record matches. The name
	/// overload below works the same way.
	/// </summary>
	public BALLDATA GetBallData(int ID)
	{
		for (int i = 0; i < m_BallList.Count; ++i)
		{
			if (m_BallList[i].ID == ID) {
				return m_BallList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The list must not be empty, or index 0 throws.
	/// </summary>
	public BALLDATA Get1stBallData(out int ID)
	{
		ID = m_BallList[0].ID;
		return m_BallList[0];
	}

	public BALLDATA GetRandomBallData()
	{
		// The int overload of Random.Range excludes its upper bound, so idx falls in 0..Count-1.
		// An empty list gives 0, and indexing with it throws.
		int idx = UnityEngine.Random.Range(0, m_BallList.Count );

		return m_BallList[idx];
	}

	public BALLDATA GetBallData(string ballDataName)
	{
		foreach (BALLDATA ball in m_BallList)
		{
			if (ball.dataname == ballDataName) {
				return ball;
			}
		}
		return null;
	}

	public BALLDATA GetCurrentBallData()
	{
		if (m_currIndex >= m_BallList.Count)
			return null;

		return m_BallList[m_currIndex];
	}

	public BALLDATA GetPrevBallData()
	{
		// The cursor clamps at the first record here and at the last record in GetNextBallData. On
		// an empty list, both methods throw.
		m_currIndex--;
		if (m_currIndex < 0) {
			m_currIndex = 0;
		}
		return m_BallList[m_currIndex];
	}

	public BALLDATA GetNextBallData()
	{
		m_currIndex++;
		if (m_currIndex >= m_BallList.Count) {
			m_currIndex = m_BallList.Count - 1;
		}
		return m_BallList[m_currIndex];
	}

	/// <summary>
	/// Replaces the points and floats of the first record whose name matches, keeping its ID and
	/// name. If no name matches, nothing changes.
	/// </summary>
	public void EditBallData(string name, int count, Vector3[] SPMax, Vector3[] SPMin, float fInTime, float fOutTime,
							float fMinSpeed, float fMaxSpeed, float fThrowViewThrowRatio, float fHitViewThrowRatio )
	{
		foreach (BALLDATA ball in m_BallList)
		{
			if (ball.dataname == name)
			{
				ball.count = count;
				ball.SPMax = null;
				ball.SPMax = new Vector3[count];
				for (int i = 0; i < count; i++) {
					ball.SPMax[i] = SPMax[i];
				}
				ball.SPMin = new Vector3[count];
				for (int i = 0; i < count; i++) {
					ball.SPMin[i] = SPMin[i];
				}

				ball.fInTime = fInTime;
				ball.fOutTime = fOutTime;
				ball.fMinSpeed = fMinSpeed;
				ball.fMaxSpeed = fMaxSpeed;
				ball.fThrowViewThrowRatio = fThrowViewThrowRatio;
				ball.fHitViewThrowRatio = fHitViewThrowRatio;

				return;
			}
		}
	}


}
