/*
 * Loads season buff rows (ID, season level, season step, minimum and maximum) from a
 * comma-separated text asset into a list, then works out the current buff value from the league's
 * state. CalcSeasonBuffValue maps the league level and the postseason round to a level and a step,
 * and finds the first row that matches both. In the regular season it interpolates between minimum
 * and maximum by rounds played; in a matched postseason step it returns the maximum.
 * CalcSeasonBuffValue_G fetches the loaded table from the level manager's table manager, so
 * callers need no instance.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

class SeasonBuffTBL : ClassObject
{
	/// <summary>
	/// Rows keep their file order, and lookups scan them in a line, so the first matching row wins.
	/// </summary>
	List<SeasonBuffInfo> m_TBL;

	public SeasonBuffTBL()
	{
		m_TBL = new  List<SeasonBuffInfo>();
	}
	~SeasonBuffTBL() { }
	
	public override int GetClassType()
	{
		return 0;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	//default table loader
	bool LoadData(string tblName)
	{
		TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (textAsset == null)
		{
			Debug.LogError(" SeasonBuffTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		string stringReader = null;
		
		while (!sr.EndOfStream)
		{
			stringReader = sr.ReadLine();
			//                                      구분자
			string[] splitWord = stringReader.Split(new char[] { ',' });
			
			int count = 0;
			
			SeasonBuffInfo tableInfo = new SeasonBuffInfo();
			
			//                                                  Parsing
			tableInfo.BuffID = int.Parse(splitWord[count++]);
			tableInfo.Buff_SeasonLevel = int.Parse(splitWord[count++]);
			tableInfo.Buff_SeasonStep = int.Parse(splitWord[count++]);
			tableInfo.Buff_MIN = int.Parse(splitWord[count++]);
			tableInfo.Buff_MAX = int.Parse(splitWord[count++]);
			
			m_TBL.Add(tableInfo);
		}
		
		Debug.LogWarning("-Load " + tblName + " Loaded!!");
		sr.Close();
		memoryStream.Close();
		
		return true;
	}
	/// <summary>
	/// 시즌 버프수치 계산(전역에서 사용)
	/// </summary>
	/// <returns>리턴받음</returns>
	public static float CalcSeasonBuffValue_G()
	{
		SeasonBuffTBL tableManager = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SEASON_BUFF_TBL) as SeasonBuffTBL;
		if (tableManager != null)
		{
			return tableManager.CalcSeasonBuffValue();
		}

		// This returns 0 when the table is not registered or is not a SeasonBuffTBL.
		return 0f;
	}
	/// <summary>
	/// 시즌에 따라 버프값을 계산하기
	/// </summary>
	/// <returns></returns>
	public float CalcSeasonBuffValue()
	{
		//1 = 루키 ~ 9 = 레전드   (시즌 레벨)
		int SeasonLevel = (int)LeagueManager.LeagueInfo.GetLeagueLevel() + 1;
		//1 = 정규 2 = 와일드 3 = 챔피언 4 = 월드
		int SeasonStep = 1;  
		int TotalGameNum = 162;   // 최대 게임수
		if(LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
		{
			SeasonStep = 1;
		}
		else
		{			
			// A postseason state not listed below leaves SeasonStep at 1, so the regular-season
			// formula applies.
			switch( LeagueManager.LeagueInfo.GetLeagueState())
			{
			case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
				SeasonStep = 2;
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
				SeasonStep = 3;
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
				SeasonStep = 4;
				break;
			}
		}
		
		//배열의 길이만큼 돌며 해당 조건을 찾는다
		for(int i = 0; i < m_TBL.Count; i++)
		{
			if(m_TBL[i].Buff_SeasonLevel == SeasonLevel && m_TBL[i].Buff_SeasonStep == SeasonStep)
			{
				//정규시즌일때
				if( m_TBL[i].Buff_SeasonStep == 1)
				{
					// The range is spread over 162 games and scaled by rounds played plus one. For
					// example, with MIN 0, MAX 5 and round 9: 5 / 162 × 10 ≈ 0.3086, ceiling to
					// hundredths gives 0.31. Nothing caps the result at MAX.
					float calc = (((float)m_TBL[i].Buff_MAX - (float)m_TBL[i].Buff_MIN) / TotalGameNum) * (LeagueManager.LeagueInfo.GetLeaguePlayRound() + 1f);

					//버프 최소값을 더해줍니다. 
					calc += m_TBL[i].Buff_MIN;

					//결과값 소숫점 2째자리 까지만 남기고 올림처리
					calc = Mathf.Ceil(calc * 100f) / 100f;

					return calc;
				}
				else
				{
					//포스트시즌일때는 무조건 최대값
					return m_TBL[i].Buff_MAX;
				}
			}
		}
		// This returns 0 when no row matches the current level and step.
		return 0f;
	}
}
