/// <summary>
/// 데이터 SQL 용
/// </summary>


public delegate void TableLoadDone();

/// <summary>
/// 각 SQL 테이블 인터페이스
/// </summary>
public interface SQLInterface
{
	/// <summary>
	/// 각 clss의 table 이름 리턴
	/// </summary>	
	string GetTableName();
	/// <summary>
	/// 데이터 읽기 쓰기를 위해 SQLiteQuery에 Schema데이터 셋.
	/// </summary>	
    void SetSchema( out SQLSchema nSQLSchema);

	/// <summary>
	/// SQLTblMgr 데이터를 SQLiteQuery에 저장 할 때 호출됨
	/// </summary>
	/// <param name="qr">SQLiteQuery.</param>
	/// <param name="nRowID">Row ID.</param>
	void WriteData(SQLiteQuery qr, int nRowID);
	/// <summary>
	/// SQL으로 부터 각각의 Data클래스로 데이터 읽어 들일 때 호출됨.
	/// 위 WriteData과 반대로 생각하면 됨.
	/// </summary>
	/// <param name="qr">SQLiteQuery.</param>
	void ReadData(SQLiteQuery qr);
}
