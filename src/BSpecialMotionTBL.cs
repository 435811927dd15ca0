/*
 * Maps uint ids to motion name strings read from a two-column comma-separated table. Initialize
 * loads it; a repeated id stops the load and returns false, keeping rows added before it.
 * GetMotion turns each "^&" marker into a newline and returns an empty string for unknown ids. The
 * static helpers find the registered instance through the global table manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BSpecialMotionTBL : ClassObject {
	Dictionary< uint, string	>	m_SpecialMotionTBL;
	
	public BSpecialMotionTBL() {
		m_SpecialMotionTBL = new Dictionary< uint, string	>();
	}
	~BSpecialMotionTBL() {
	}
	
	
	
	
	public override int GetClassType() {
		return 71;
	}
	
	private bool LoadData( string tblName ) {
		TextAsset asset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( asset == null) {
			Debug.LogError(" BCommonStringTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream tables = new MemoryStream(asset.bytes);
		StreamReader sr = new StreamReader(tables, Encoding.UTF8);
		string line	= null;
		while(sr.EndOfStream == false) {
			line = sr.ReadLine();
			string[] buffer = line.Split(',');
			int nCount = 0;
			// A non-numeric first column makes uint.Parse throw; columns after the second are
			// ignored, so a comma inside a name cuts it short.
			uint uid = uint.Parse(buffer[nCount++]);
			string motionName = buffer[nCount++];
			string name;
			// Stops at the first duplicate id instead of overwriting the earlier entry.
			if (m_SpecialMotionTBL.TryGetValue(uid, out name)) {
				Debug.LogError("SpecialMotionTBL Same Key = " + uid.ToString());
				return false;
			}
			m_SpecialMotionTBL.Add(uid, motionName);
		}

		Debug.LogWarning("-Player m_SpecialMotionTBL Data " + m_SpecialMotionTBL.Count + " Loaded!!");	
		sr.Close();
		tables.Close();
		return true;
	}
	
	public bool Initialize(string tblName) {
		return LoadData(tblName);
	}
	
	public string GetMotion(uint stringUID) {
		string output;
		if (m_SpecialMotionTBL.TryGetValue(stringUID, out output)) {
			// Stored names mark line breaks with "^&", expanded here to the platform newline.
			return output.Replace("^&", System.Environment.NewLine);
		}

		return string.Empty;
	}
	public bool IsMotionExist(uint uid) {
		return m_SpecialMotionTBL.ContainsKey(uid);
	}
	public static string GetMotionName(uint uid) {
		BSpecialMotionTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_SPECIALMOTION_TBL ) as BSpecialMotionTBL;
		return table.GetMotion(uid);
	}

	public static bool IsExist(uint uid) {
		BSpecialMotionTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SPECIALMOTION_TBL) as BSpecialMotionTBL;
		return table.IsMotionExist(uid);
	}


	

}
